// Stand-in for Android.Database.Sqlite.SQLiteException, which the app catches around its database copies.
namespace Android.Database.Sqlite
{
    public class SQLiteException : Java.Lang.Exception
    {
        public SQLiteException(string message) : base(message) { }
    }
}
