/*
 * Reads and writes broker, watch-list and strategy rows in a SQLite file at path, with one public
 * method per operation. Every method takes the lock on locker, opens a fresh SqliteConnection
 * stored in the shared connection field, runs one parameterized command, and closes the connection
 * before releasing the lock, so calls never overlap on that field. Reads turn rows into objects
 * through FromReaderBroker, FromReaderType and FromReaderStrategy, and return a newly constructed
 * object when no row matches. Saves choose UPDATE or INSERT from the item's ID and return the
 * affected row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Text;
using Android.Content;
using Mono.Data.Sqlite;
using System.Data;

namespace Miratix.Core
{
    public partial class StockDatabase
    {


        #region Broker
        /// <summary>
        /// Loads the broker row whose _id equals id; if none matches, the fresh Broker created
        /// below is returned unchanged, so callers never receive null.
        /// </summary>
        public Broker GetBroker(int id)
        {
            Broker item = new Broker();

            // Holding the lock across open, query and close keeps two threads from swapping the
            // shared connection field in the middle of a query.
            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    //query the table for the record we want
                    command.CommandText = "SELECT * from [BrokerTable] WHERE [_id] = ?";
                    // Bound to the single ? placeholder; unnamed parameters are matched by
                    // position, so the order of Add calls decides which value lands where.
                    command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = id });

                    using var r = command.ExecuteReader();
                    // Only the first row is converted; the break stops reading even if more rows
                    // share the id.
                    while (r.Read())
                    {
                        item = FromReaderBroker(r);
                        break;
                    }
                }
                //close the connection
                connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returns the broker row with the newest Date. SaveBroker writes DateTime.Now into Date on
        /// both insert and update, so this is the broker most recently saved by either path; an
        /// empty table yields a new Broker.
        /// </summary>
        public Broker GetLatestBroker()
        {
            // Returned as is when the table has no rows.
            Broker returnitem = new Broker();

            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    //query the table for the record we want
                    command.CommandText = "SELECT * from [BrokerTable] ORDER BY [Date] DESC LIMIT 1";

                    // LIMIT 1 means at most one row comes back, so the loop body runs at most
                    // once.
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnitem = FromReaderBroker(r);
                        break;
                    }
                }
                //close the connection
                connection.Close();
            }

            return returnitem;
        }

        // save broker data
        public int SaveBroker(Broker item)
        {
            // The whole save, including the UPDATE-or-INSERT choice, runs under the lock so it
            // cannot interleave with another read or write on the shared connection.
            lock (locker)
            {
                int written = 0;

                // A nonzero ID selects UPDATE and zero selects INSERT. An update for an ID with no
                // row affects nothing and returns 0; it does not fall back to inserting.
                if (item.ID != 0)
                {
                    //create the database connection
                    connection = new SqliteConnection("Data Source=" + path);

                    //open the connection
                    connection.Open();

                    //update the existing info
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        // Fourteen placeholders: Date, BrokerA through BrokerL, then _id. The Add
                        // calls below follow the same order, with the ID last for the WHERE
                        // clause.
                        command.CommandText = "UPDATE [BrokerTable] SET [Date] = ?, [BrokerA] = ?, [BrokerB] = ?, [BrokerC] = ?, [BrokerD] = ?, [BrokerE] = ?, [BrokerF] = ?, [BrokerG] = ?, [BrokerH] = ?, [BrokerI] = ?, [BrokerJ] = ?, [BrokerK] = ?, [BrokerL] = ? WHERE [_id] = ?;";
                        // Stamping the current time on every update is what lets GetLatestBroker
                        // pick out the last edited broker, not only the last created one.
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerA });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerB });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerC });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerD });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerE });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerF });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerG });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerH });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerI });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerJ });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerK });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerL });
                        command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = item.ID });
                        written = command.ExecuteNonQuery();
                    }

                    //close the connection
                    connection.Close();

                    // Returning here keeps the insert path below from running after an update.
                    return written;
                }

                //else, insert new data
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    // Thirteen placeholders, one per listed column; _id is left out of the column
                    // list so SQLite assigns it.
                    command.CommandText = "INSERT INTO [BrokerTable] ([Date], [BrokerA], [BrokerB], [BrokerC], [BrokerD], [BrokerE], [BrokerF], [BrokerG], [BrokerH], [BrokerI], [BrokerJ], [BrokerK], [BrokerL] ) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                    command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = DateTime.Now });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerA });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerB });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerC });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerD });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerE });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerF });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerG });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerH });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerI });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerJ });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerK });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.BrokerL });

                    // The result is the row count, normally 1, not the new _id, so a caller cannot
                    // learn the assigned id from this method.
                    written = command.ExecuteNonQuery();
                }
                //close the connection
                connection.Close();

                return written;
            }
        }

        #endregion

        #region Watch
        // get a list of watches from the database
        public IEnumerable<Watch> GetWatches()
        {
            // Starts empty, so an empty table gives an empty list rather than null.
            List<Watch> returnItems = new List<Watch>();

            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    //query the table for the records we want
                    command.CommandText = "SELECT * from [TypeTable] ORDER BY [Date], [TypeA]";

                    // Every row is read; results come back in ascending Date order, with TypeA
                    // deciding ties.
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnItems.Add(FromReaderType(r));
                    }
                }
                //close the connection
                connection.Close();
            }

            return returnItems;
        }

        /// <summary>
        /// Same pattern as GetBroker on TypeTable: the first row with a matching _id, or a new
        /// Watch when none matches.
        /// </summary>
        public Watch GetWatch(int id)
        {
            Watch returnItem = new Watch();

            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    //query the table for the record we want
                    command.CommandText = "SELECT * from [TypeTable] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = id });

                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnItem = FromReaderType(r);
                        break;
                    }
                }
                //close the connection
                connection.Close();
            }

            return returnItem;
        }

        public int SaveWatch(Watch item)
        {
            lock (locker)
            {
                int written = 0;

                // Same rule as SaveBroker: a nonzero ID updates and zero inserts. No timestamp is
                // generated here; every bound value comes from the item.
                if (item.ID != 0)
                {
                    //create the database connection
                    connection = new SqliteConnection("Data Source=" + path);

                    //open the connection
                    connection.Open();

                    //update the existing info
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        // Twelve placeholders with positional binding: Priority fills [Date],
                        // Stockode fills [TypeA], and so on in order until Buyprice1 fills
                        // [TypeJ], with ID last for the WHERE clause.
                        command.CommandText = "UPDATE [TypeTable] SET [Date] = ?, [TypeA] = ?, [TypeB] = ?, [TypeC] = ?, [TypeD] = ?, [TypeE] = ?, [TypeF] = ?, [TypeG] = ?, [TypeH] = ?, [TypeI] = ?, [TypeJ] = ? WHERE [_id] = ?;";
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Priority });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Stockode });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategy });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategyname });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Notes });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetprice });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetperc });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutprice });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutperc });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare1 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice1 });
                        command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = item.ID });
                        written = command.ExecuteNonQuery();
                    }
                    //close the connection
                    connection.Close();

                    // Returns the number of updated rows, which is 0 when no row has this ID.
                    return written;
                }

                //else, insert new data
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    // Eleven placeholders matched by the eleven Add calls, in the same order as
                    // the update; _id is omitted so SQLite assigns it.
                    command.CommandText = "INSERT INTO [TypeTable] ([Date], [TypeA], [TypeB], [TypeC], [TypeD], [TypeE], [TypeF], [TypeG], [TypeH], [TypeI], [TypeJ] ) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Priority });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Stockode });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategy });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategyname });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Notes });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetprice });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetperc });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutprice });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutperc });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare1 });
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice1 });

                    // The count of inserted rows, not the new id.
                    written = command.ExecuteNonQuery();
                }
                //close the connection
                connection.Close();

                return written;
            }
        }

        // delete watch
        public int DeleteWatch(int id)
        {
            // Removes the TypeTable row with this _id. The returned count is 0 when no such row
            // exists, so callers can tell a miss from a deletion.
            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                int deleted;
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM [TypeTable] WHERE [_id] = ?;";
                    command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = id });
                    deleted = command.ExecuteNonQuery();
                }

                //close the connection
                connection.Close();

                return deleted;
            }
        }
        #endregion

        #region Strategy
        /// <summary>
        /// Same shape as GetBroker against StrategyTable; a missing id yields a new Strategy.
        /// </summary>
        public Strategy GetStrategy(int id)
        {
            Strategy item = new Strategy();

            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    //query the table for the record we want
                    command.CommandText = "SELECT * from [StrategyTable] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = id });

                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        item = FromReaderStrategy(r);
                        break;
                    }
                }
                //close the connection
                connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Picks the StrategyTable row with the greatest Date, or a new Strategy when the table is
        /// empty; which row counts as latest depends on how the stored Date values sort.
        /// </summary>
        public Strategy GetLatestStrategy()
        {
            Strategy returnitem = new Strategy();

            lock (locker)
            {
                //create the database connection
                connection = new SqliteConnection("Data Source=" + path);

                //open the connection
                connection.Open();

                using (SqliteCommand command = connection.CreateCommand())
                {
                    //query the table for the record we want
                    command.CommandText = "SELECT * from [StrategyTable] ORDER BY [Date] DESC LIMIT 1";

                    // With LIMIT 1, the loop converts at most one row before the break.
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnitem = FromReaderStrategy(r);
                        break;
                    }
                }
                //close the connection
                connection.Close();
            }

            return returnitem;
        }
        #endregion
    }
}
