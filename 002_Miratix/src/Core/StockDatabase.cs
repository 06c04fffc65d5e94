/*
 * Holds a public SQLite connection and database file path for this partial class.
 */
using Android.Database;
using Mono.Data.Sqlite;
using Android.Content;
using Stocks_50;

namespace Miratix.Core
{
    public partial class StockDatabase
    {
        /// <summary>
        /// Starts null; nothing here opens or assigns it.
        /// </summary>
        public SqliteConnection connection;
        public string path;
    }
}
