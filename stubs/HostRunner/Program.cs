// Host runner: plays the Android host; makes the data folder, starts the app's launcher activity and reads one command a line.
using System;
using System.Reflection;
using Android.App;

class Program
{
    static void Main(string[] args)
    {
        string dataDir = Host.PrepareHome(args.Length > 0 ? args[0] : "miratix-data");
        Host.Start(Assembly.Load("Miratix"), dataDir);
        Host.RunCommands(Console.In, Console.Out);
    }
}
