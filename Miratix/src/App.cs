/*
 * Shared static Java File references that any code can read or replace.
 */
using Java.IO;

public static class App
{
    public static File _file;
    public static File _dir;
    public static File _dirr;
}
