/*
 * Holds a public SQLite connection and database file path for this partial class.
 */
using Android.Database;
using Mono.Data.Sqlite;
using Android.Content;

namespace Miratix.Core
{
    public partial class StockDatabase
    {
        /// <summary>
        /// Starts null; nothing here opens or assigns it.
        /// </summary>
        public SqliteConnection connection;
        public string path;

        /// <summary>
        /// Serialises every method, since each one swaps the shared connection field.
        /// </summary>
        static readonly object locker = new object();
    }
}
