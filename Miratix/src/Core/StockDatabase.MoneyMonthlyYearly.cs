/*
 * Stores deposits, withdrawals and fees in a local SQLite file, and reads and writes monthly and
 * yearly summary rows. Every method takes the shared lock, opens a fresh connection to the file
 * named by path, runs one parameterized command and closes the connection before it returns or
 * releases the lock. The save methods pick between UPDATE and INSERT by whether the item's ID is
 * non-zero, and they return the affected-row count from ExecuteNonQuery. Readers build a new
 * object per row through FromReaderMoney, FromReaderMonthly or FromReaderYearly. Single-row
 * lookups return a default-constructed object, not null, when nothing matches.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Miratix.Core
{
    public partial class StockDatabase
    {

        /// <summary>
        /// Writes a Money row and returns the number of rows affected: 1 for a successful insert,
        /// and 1 or 0 for an update depending on whether a row with that _id exists.
        /// </summary>
        public int SaveMoney(Money item)
        {
            // Holding the lock for the whole open-execute-close sequence stops two threads from
            // overwriting the shared connection field at once.
            lock (locker)
            {
                // A non-zero ID means the item already came from the table, so its row is updated
                // in place; ID 0 falls through to an insert that lets SQLite assign a new _id.
                if (item.ID != 0)
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    int written;
                    using (var command = connection.CreateCommand())
                    {
                        // The ? placeholders are positional, so the Parameters.Add calls below
                        // must stay in exactly the same order as the columns in this SET list,
                        // with the _id parameter last.
                        command.CommandText = @"UPDATE [MoneyTable] SET [Date] = ?, [DateYear] = ?,[DateMonth] = ?,[DateYearMonth] = ?, [DateStart] = ?, [DateEnd] = ?, [Amount] = ?, [Type] = ?, [Fees] = ?, [Net] = ?, [Notes] = ?, [StockCode] = ?, [DateDivA] = ?, [DateDivB] = ?, [DateDivC] = ?, [ExtraA] = ?, [ExtraB] = ? WHERE [_id] = ?;";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.Date });
                        // The year, month and year-month columns are text copies derived from
                        // Date, so summaries can group by them without parsing the stored
                        // DateTime; a date in March, for example, gives DateMonth "03" and
                        // DateYearMonth as the four-digit year followed by "03".
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Date.ToString("yyyy") });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Date.ToString("MM") });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Date.ToString("yyyyMM") });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateStart });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateEnd });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Amount });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Type });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Fees });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Net });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Notes });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.StockCode });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateDivA });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateDivB });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateDivC });
                        // Broker and Brokername are stored in the ExtraA and ExtraB columns, which
                        // is where anything reading MoneyTable has to look for them.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Broker });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Brokername });

                        // This final parameter binds to the WHERE [_id] = ? placeholder, so it has
                        // to be added after all seventeen SET values.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = item.ID });

                        // For an UPDATE, the returned count is 0 when no row has this _id, and
                        // that 0 is passed straight back to the caller.
                        written = command.ExecuteNonQuery();
                    }

                    connection.Close();

                    return written;
                }
                else
                {
                    // The insert path repeats the connection handling of the update path, so the
                    // same open, execute and close order applies.
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    int written;
                    using (var command = connection.CreateCommand())
                    {
                        // The column list and the seventeen ? placeholders must match the
                        // seventeen Parameters.Add calls below in both count and order; _id is
                        // left out so SQLite generates it.
                        command.CommandText = @"INSERT INTO [MoneyTable] ([Date], [DateYear], [DateMonth], [DateYearMonth], [DateStart], [DateEnd], [Amount], [Type], [Fees], [Net], [Notes], [StockCode], [DateDivA], [DateDivB], [DateDivC], [ExtraA], [ExtraB] ) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.Date });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Date.ToString("yyyy") });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Date.ToString("MM") });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Date.ToString("yyyyMM") });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateStart });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateEnd });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Amount });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Type });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Fees });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Net });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Notes });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.StockCode });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateDivA });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateDivB });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = item.DateDivC });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Broker });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Brokername });

                        written = command.ExecuteNonQuery();
                    }

                    connection.Close();

                    return written;
                }
            }
        }
        /// <summary>
        /// Deletes a single Money row by _id and returns 1 if a row was removed or 0 if none
        /// matched.
        /// </summary>
        public int DeleteMoney(int id)
        {
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                int deleted;
                using (var command = connection.CreateCommand())
                {
                    // The id is bound as a parameter rather than concatenated into the SQL text.
                    command.CommandText = "DELETE FROM [MoneyTable] WHERE [_id] = ?;";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    deleted = command.ExecuteNonQuery();
                }
                connection.Close();
                return deleted;
            }
        }
        /// <summary>
        /// Finds the deposit with the earliest Date by sorting ascending and taking one row.
        /// </summary>
        public Money GetFirstDeposit()
        {
            // Starting from a new Money means the caller gets an empty object rather than null
            // when the table holds no deposit, so callers must tell those two cases apart by the
            // object's contents.
            var item = new Money();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Only rows whose Type is exactly 'Deposit' count; SQLite matches the [TYPE]
                    // column name case-insensitively against the Type column written by SaveMoney.
                    command.CommandText = "SELECT * from [MoneyTable] WHERE [TYPE] = \'Deposit\' ORDER BY [Date] ASC LIMIT 1";
                    using var results = command.ExecuteReader();
                    // LIMIT 1 already caps the result, and the break makes sure only the first row
                    // is ever converted.
                    while (results.Read())
                    {
                        item = FromReaderMoney(results);
                        break;
                    }
                }
                connection.Close();
            }
            return item;
        }
        /// <summary>
        /// Looks up one MonthlyTable row by _id and returns a default Monthly when no row has that
        /// id.
        /// </summary>
        public Monthly GetMonthly(int id)
        {
            // Returned unchanged when the query finds no row, so a missing id never produces null.
            var item = new Monthly();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [MonthlyTable] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    using var results = command.ExecuteReader();
                    while (results.Read())
                    {
                        item = FromReaderMonthly(results);
                        break;
                    }
                }
                connection.Close();
            }
            return item;
        }
        /// <summary>
        /// Returns every monthly summary, newest Date first, as a fully built list rather than a
        /// lazy sequence, so the caller can use it after the connection has closed.
        /// </summary>
        public IEnumerable<Monthly> GetMonthlys()
        {
            var items = new List<Monthly>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Because SaveMonthly stores the moment of saving in Date, this order puts the
                    // most recently saved rows first, not the latest calendar month.
                    command.CommandText = "SELECT * from [MonthlyTable] ORDER BY [Date] DESC";
                    using var results = command.ExecuteReader();
                    while (results.Read())
                    {
                        items.Add(FromReaderMonthly(results));
                    }
                }
                connection.Close();
            }
            return items;
        }
        /// <summary>
        /// Inserts or updates a monthly summary row using the same ID rule and row-count result as
        /// SaveMoney.
        /// </summary>
        public int SaveMonthly(Monthly item)
        {
            lock (locker)
            {
                // ID 0 marks a summary that has not been stored yet, so it takes the INSERT
                // branch.
                if (item.ID != 0)
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    int written;
                    using (var command = connection.CreateCommand())
                    {
                        // Twelve SET placeholders plus the _id in the WHERE clause; the thirteen
                        // Parameters.Add calls must follow this order.
                        command.CommandText = @"UPDATE [MonthlyTable] SET [Date] = ?, [Year] = ?, [Month] = ?, [NetProfit] = ?, [NetGain] = ?, [NetLoss] = ?, [Wins] = ?, [Loss] = ?, [Trades] = ?, [Winrate] = ?, [ExtraA] = ?, [ExtraB] = ?  WHERE [_id] = ?;";
                        // Date receives the current time instead of a value from item, so every
                        // save moves the row's Date to the moment of saving, and that changes its
                        // position in GetMonthlys.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Year });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Month });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetProfit });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetGain });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetLoss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Wins });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Loss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Trades });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Winrate });
                        // MonthNum and Number are stored in the ExtraA and ExtraB columns of
                        // MonthlyTable.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.MonthNum });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Number });

                        // The last parameter binds to WHERE [_id] = ?, so the update only touches
                        // the row with this ID.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = item.ID });

                        written = command.ExecuteNonQuery();
                    }

                    connection.Close();

                    return written;
                }
                else
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    int written;
                    using (var command = connection.CreateCommand())
                    {
                        // Twelve columns and twelve placeholders, matched in order by the
                        // Parameters.Add calls below; _id is omitted so SQLite assigns it.
                        command.CommandText = @"INSERT INTO [MonthlyTable] ([Date], [Year], [Month], [NetProfit], [NetGain], [NetLoss], [Wins], [Loss], [Trades], [Winrate], [ExtraA], [ExtraB] ) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                        // As in the update path, Date is the time of saving, not a date taken from
                        // the summary.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Year });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Month });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetProfit });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetGain });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetLoss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Wins });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Loss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Trades });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Winrate });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.MonthNum });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Number });

                        written = command.ExecuteNonQuery();
                    }

                    connection.Close();

                    return written;
                }
            }
        }
        /// <summary>
        /// Removes every row in MonthlyTable and returns how many rows were deleted, which is 0 if
        /// the table was already empty.
        /// </summary>
        public int DeleteMonthlys()
        {
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                int deleted;
                using (var command = connection.CreateCommand())
                {
                    // Without a WHERE clause this clears the whole table, so any monthly summary
                    // still needed must be saved again afterwards with ID 0 so it is inserted.
                    command.CommandText = "DELETE FROM [MonthlyTable]";
                    deleted = command.ExecuteNonQuery();
                }
                connection.Close();
                return deleted;
            }
        }
        /// <summary>
        /// Looks up one YearlyTable row by _id and returns a default Yearly when no row has that
        /// id.
        /// </summary>
        public Yearly GetYearly(int id)
        {
            // Stays a default-constructed Yearly if the reader yields no row, so callers never
            // receive null.
            var item = new Yearly();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [YearlyTable] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    using var results = command.ExecuteReader();
                    while (results.Read())
                    {
                        item = FromReaderYearly(results);
                        break;
                    }
                }
                connection.Close();
            }
            return item;
        }
        /// <summary>
        /// Returns every yearly summary ordered by the Date column, newest first, collected into a
        /// list before the connection is closed.
        /// </summary>
        public IEnumerable<Yearly> GetYearlys()
        {
            var items = new List<Yearly>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Ordering relies only on the stored Date column, so the order is newest-first
                    // by that value rather than by any year number held in the row.
                    command.CommandText = "SELECT * from [YearlyTable] ORDER BY [Date] DESC";
                    using var results = command.ExecuteReader();
                    while (results.Read())
                    {
                        items.Add(FromReaderYearly(results));
                    }
                }
                connection.Close();
            }
            return items;
        }

    }
}
