/*
 * Reads and deletes rows of the StocksOne table in a local SQLite file. Every method follows the
 * same pattern. Under the shared locker it opens a fresh connection to path and runs one command
 * with positional parameters. It then maps rows through FromReaderStocklist for lists or
 * FromReaderStock for single items, and closes the connection before returning. Methods returning
 * one Stock hand back a newly constructed Stock when no row matches, so callers get an empty
 * object rather than null. path must be set before any call.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Mono.Data.Sqlite;

namespace Miratix.Core
{
    public partial class StockDatabase
    {

        /// <summary>
        /// Returns rows whose Broker equals broker and whose CreateDateString is at or after start,
        /// earliest first.
        /// </summary>
        public IEnumerable<StockList> GetStocksStartFromBroker(string start, string broker)
        {
            List<StockList> list = new List<StockList>();
            // The lock serialises every method, which matters because each one overwrites the
            // shared connection field.
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // Both the filter and the ordering use CreateDateString, so start must be
                    // written in the same form as the stored values for >= to select the intended
                    // range.
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] WHERE [CreateDateString] >= ? AND [Broker] = ? ORDER BY [CreateDateString] ASC";
                    // The ? placeholders are bound by position: the first parameter added fills
                    // the date test and the second the broker test, so the Add order must match
                    // the SQL.
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = start });
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = broker });
                    using SqliteDataReader results = command.ExecuteReader();
                    while (results.Read())
                    {
                        list.Add(FromReaderStocklist(results));
                    }
                }
                connection.Close();
            }
            return list;
        }

        /// <summary>
        /// Lists the positions whose Broker column equals number, most recently modified first.
        /// </summary>
        public IEnumerable<StockList> GetStocksBrokerFilter(string number)
        {
            List<StockList> list = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // ORDER BY ModifiedDate DESC puts the row changed last at the head of the
                    // returned list.
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Strategy], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] where [Broker] = ? ORDER BY [ModifiedDate] DESC";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = number });
                    using SqliteDataReader results = command.ExecuteReader();
                    while (results.Read())
                    {
                        list.Add(FromReaderStocklist(results));
                    }
                }
                connection.Close();
            }
            return list;
        }

        /// <summary>
        /// Same as GetStocksBrokerFilter, but matches number against the Strategy column instead of
        /// Broker.
        /// </summary>
        public IEnumerable<StockList> GetStocksStrategyFilter(string number)
        {
            List<StockList> list = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Strategy], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] where [Strategy] = ? ORDER BY [ModifiedDate] DESC";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = number });
                    using SqliteDataReader results = command.ExecuteReader();
                    while (results.Read())
                    {
                        list.Add(FromReaderStocklist(results));
                    }
                }
                connection.Close();
            }
            return list;
        }

        /// <summary>
        /// Fetches the position with the given _id, or a blank Stock when no row has that id.
        /// </summary>
        public Stock GetStock(int id)
        {
            // Starts as a blank Stock so that a missing id yields an empty object instead of null.
            var item = new Stock();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [StocksOne] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    using var results = command.ExecuteReader();
                    // Only the first row is mapped; the break ends the loop after it even if more
                    // rows matched.
                    while (results.Read())
                    {
                        item = FromReaderStock(results);
                        break;
                    }
                }

                connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returns the most recently modified position; on an empty table the blank Stock is
        /// returned.
        /// </summary>
        public Stock GetLatest()
        {
            var item = new Stock();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    // ORDER BY ModifiedDate DESC with LIMIT 1 makes the database return just the
                    // newest row.
                    command.CommandText = "SELECT * from [StocksOne] ORDER BY [ModifiedDate] DESC LIMIT 1";
                    using var results = command.ExecuteReader();
                    while (results.Read())
                    {
                        item = FromReaderStock(results);
                        break;
                    }
                }

                connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returns the position with the earliest close date, or a blank Stock if none has been
        /// closed.
        /// </summary>
        public Stock GetFirstClosed()
        {
            var item = new Stock();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    // Rows whose ClosedDateString is NULL or empty are excluded, so only rows with
                    // a recorded close date are considered; ascending order plus LIMIT 1 picks the
                    // earliest of them.
                    command.CommandText = "SELECT * from [StocksOne] WHERE [ClosedDateString] IS NOT NULL AND [ClosedDateString] != '' ORDER BY [ClosedDateString] ASC LIMIT 1";
                    using var results = command.ExecuteReader();
                    while (results.Read())
                    {
                        item = FromReaderStock(results);
                        break;
                    }
                }

                connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Deletes the position with the given _id and returns the affected-row count: 1 when the
        /// row existed, 0 when no row had that id.
        /// </summary>
        public int DeleteItem(int id)
        {
            lock (locker)
            {

                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                // This starting value is always replaced by the ExecuteNonQuery result once the
                // command runs.
                var numberOfRows = -1;
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM [StocksOne] WHERE [_id] = ?;";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    numberOfRows = command.ExecuteNonQuery();
                }
                // The connection is closed before the count is returned, and the lock is released
                // as the method exits.
                connection.Close();

                return numberOfRows;
            }
        }
    }
}
