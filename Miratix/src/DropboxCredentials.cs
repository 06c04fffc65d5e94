/*
 * Holds the Dropbox key, secret, preferences name and folder path as public, reassignable static
 * fields.
 */
namespace Miratix
{
    public static class DropboxCredentials
    {
        public static string AppKey = "YOUR_DROPBOX_APP_KEY";
        public static string AppSecret = "YOUR_DROPBOX_APP_SECRET";
        public static string PreferencesName = "prefs";
        public static string FolderPath = "/MiratixDB/";
    }
}
