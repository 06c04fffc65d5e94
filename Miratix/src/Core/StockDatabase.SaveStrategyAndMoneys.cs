/*
 * Saves strategy settings and reads money records in the SQLite database file named by path. Every
 * method takes the shared locker and opens a fresh connection on that file. It then runs one
 * parameterized command and closes the connection before it releases the lock, so calls from
 * different threads run one at a time. SaveStrategy uses the item's ID to choose between updating
 * an existing row and inserting a new one, and it stamps the current time either way. GetMoneys
 * and GetMoney turn MoneyTable rows into Money objects through FromReaderMoney.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Miratix.Core
{
    public partial class StockDatabase
    {


        /// <summary>
        /// Saves the strategy.
        /// </summary>
        /// <returns>The number of affected rows.</returns>
        public int SaveStrategy(Strategy item)
        {
            // The lock is held for the whole open, execute and close sequence, so two threads
            // never swap the shared connection field under each other.
            lock (locker)
            {
                int res;
                // A nonzero ID means the row already exists and is updated in place, while zero
                // takes the insert path below. For example, an item with ID 7 rewrites row 7, and
                // an item with ID 0 adds a row.
                if (item.ID != 0)
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // The placeholders are positional, so the parameters must be added in
                        // exactly this order: Date, the twenty strategy values A to T, then the ID
                        // for the WHERE clause, for 22 in all.
                        command.CommandText = @"UPDATE [StrategyTable] SET [Date] = ?, [StrategyA] = ?, [StrategyB] = ?, [StrategyC] = ?, [StrategyD] = ?, [StrategyE] = ?, [StrategyF] = ?, [StrategyG] = ?, [StrategyH] = ?, [StrategyI] = ?, [StrategyJ] = ?, [StrategyK] = ?, [StrategyL] = ?, [StrategyM] = ?, [StrategyN] = ?, [StrategyO] = ?, [StrategyP] = ?, [StrategyQ] = ?, [StrategyR] = ?, [StrategyS] = ?, [StrategyT] = ? WHERE [_id] = ?;";
                        // Date is always the save time rather than a value taken from the item, so
                        // every update refreshes it.
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyA });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyB });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyC });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyD });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyE });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyF });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyG });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyH });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyI });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyJ });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyK });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyL });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyM });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyN });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyO });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyP });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyQ });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyR });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyS });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyT });
                        command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = item.ID });
                        // This returns 1 when a row with this ID was found and 0 when none was. In
                        // the second case nothing is written and no insert is tried.
                        res = command.ExecuteNonQuery();
                    }
                    connection.Close();
                    return res;
                }
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // The twenty-one placeholders match the listed columns in order. The ID column
                    // is left out, so the database assigns it.
                    command.CommandText = "INSERT INTO [StrategyTable] ([Date], [StrategyA], [StrategyB], [StrategyC], [StrategyD], [StrategyE], [StrategyF], [StrategyG], [StrategyH], [StrategyI], [StrategyJ], [StrategyK], [StrategyL], [StrategyM], [StrategyN], [StrategyO], [StrategyP], [StrategyQ], [StrategyR], [StrategyS], [StrategyT]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                    command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = DateTime.Now });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyA });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyB });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyC });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyD });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyE });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyF });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyG });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyH });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyI });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyJ });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyK });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyL });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyM });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyN });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyO });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyP });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyQ });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyR });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyS });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.StrategyT });

                    // This returns the number of rows inserted, which is 1 on success. item.ID is
                    // not set here, so saving the same object again while its ID is still 0
                    // inserts another row.
                    res = command.ExecuteNonQuery();
                }
                connection.Close();
                return res;
            }
        }

        /// <summary>
        /// Gets the moneys.
        /// </summary>
        /// <returns>The moneys.</returns>
        public IEnumerable<Money> GetMoneys()
        {
            // The list is created before the lock, so an empty table yields an empty list and
            // never null.
            var moneys = new List<Money>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Sorting by Date in descending order puts the newest entry first.
                    command.CommandText = "SELECT * from [MoneyTable] ORDER BY [Date] DESC";

                    using var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        moneys.Add(FromReaderMoney(reader));
                    }

                }
                connection.Close();
            }
            return moneys;
        }

        /// <summary>
        /// Gets the money.
        /// </summary>
        /// <returns>The money.</returns>
        /// <param name="id">Identifier.</param>
        public Money GetMoney(int id)
        {
            // The result starts as a default Money, so an ID with no matching row returns this
            // empty object rather than null.
            Money item = new Money();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [MoneyTable] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = id });
                    using var reader = command.ExecuteReader();
                    // Only the first row read is kept, because the break stops the loop after it.
                    while (reader.Read())
                    {
                        item = FromReaderMoney(reader);
                        break;
                    }
                }
                connection.Close();
            }
            return item;
        }
    }
}
