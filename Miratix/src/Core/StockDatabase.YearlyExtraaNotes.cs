/*
 * Persists three kinds of rows in one SQLite file at path: yearly statistics in YearlyTable,
 * purchase records in JTable and notes in HTable. Every public method takes the lock on locker,
 * opens a fresh SqliteConnection into the shared connection field, runs one command and closes the
 * connection before returning its result, so calls are serialized and no connection stays open
 * between them. Save methods choose UPDATE when the item's ID is non-zero and INSERT otherwise,
 * and stamp Date with the current time either way. Readers turn each row into an object through
 * FromReaderExtraa or FromReaderNotepad, and return a freshly constructed object when nothing
 * matches.
 */
using Android.Content;
using Android.Database.Sqlite;
using Android.Graphics;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Miratix.Core
{
    public partial class StockDatabase
    {


        /// <summary>
        /// Writes item to YearlyTable and returns the row count from ExecuteNonQuery. A non-zero ID
        /// updates the row with that _id, returning 0 if no such row exists and 1 on a match; an ID
        /// of 0 inserts a new row and returns 1. Either way Date is set to the current time rather
        /// than taken from item, and item.Number is stored in the ExtraA column.
        /// </summary>
        public int SaveYearly(Yearly item)
        {
            // Holding the lock while the connection field is replaced and used keeps another
            // thread from swapping it out in the middle of a command.
            lock (locker)
            {
                if (item.ID != 0)
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // The ? placeholders are positional, so the Parameters.Add calls below
                        // must stay in the same order as the SET list, with ID last for the WHERE
                        // clause; reordering either one writes values into the wrong columns
                        // without any error.
                        command.CommandText = @"UPDATE [YearlyTable] SET [Date] = ?, [Year] = ?, [Month] = ?, [NetProfit] = ?, [NetGain] = ?, [NetLoss] = ?, [Wins] = ?, [Loss] = ?, [Trades] = ?, [Winrate] = ?, [ExtraA] = ?  WHERE [_id] = ?;";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                        // Everything from Year onward is bound with DbType.String, counts and
                        // rates included.
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Year });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Month });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetProfit });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetGain });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetLoss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Wins });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Loss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Trades });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Winrate });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Number });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = item.ID });
                        var written = command.ExecuteNonQuery();
                        connection.Close();
                        return written;
                    }
                }
                else
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // _id is not written here and item.ID is not updated after the insert, so
                        // the caller's item keeps ID 0 and saving it again adds a second row
                        // instead of updating this one.
                        command.CommandText = @"INSERT INTO [YearlyTable] ([Date], [Year], [Month], [NetProfit], [NetGain], [NetLoss], [Wins], [Loss], [Trades], [Winrate], [ExtraA] ) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Year });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Month });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetProfit });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetGain
                    });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.NetLoss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Wins });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Loss });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Trades });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Winrate });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Number });
                        var written = command.ExecuteNonQuery();
                        connection.Close();
                        return written;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every row from YearlyTable, as there is no WHERE clause, and returns how many
        /// were deleted; 0 on an already empty table.
        /// </summary>
        public int DeleteYearlys()
        {
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = @"DELETE FROM [YearlyTable]";
                    var number = command.ExecuteNonQuery();
                    connection.Close();
                    return number;
                }
            }
        }

        /// <summary>
        /// Returns the JTable row with the newest Date, or a new Extraa when the table is empty.
        /// Since SaveExtraa stamps Date with the current time on both insert and update, newest
        /// means most recently saved: with rows saved at 10:00 and 11:00, updating the 10:00 row at
        /// 12:00 makes it the latest and leaves the 11:00 row as the first.
        /// </summary>
        public Extraa GetLatestExtraa()
        {
            Extraa yus = new Extraa();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // LIMIT 1 yields at most one row; the break below stops after the first read
                    // in any case.
                    command.CommandText = "SELECT * from [JTable] ORDER BY [Date] DESC LIMIT 1";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        yus = FromReaderExtraa(r);
                        break;
                    }
                }
                connection.Close();
                return yus;
            }
        }

        /// <summary>
        /// Mirror of GetLatestExtraa with ascending order, so it returns the row whose Date is
        /// oldest, or a new Extraa when there are none.
        /// </summary>
        public Extraa GetFirstExtraa()
        {
            Extraa yus = new Extraa();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [JTable] ORDER BY [Date] ASC LIMIT 1";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        yus = FromReaderExtraa(r);
                        break;
                    }
                }
                connection.Close();
                return yus;
            }
        }

        /// <summary>
        /// Same UPDATE-or-INSERT choice on ID and same return values as SaveYearly, applied to
        /// JTable. Date is always set to now, so a saved record never keeps a date chosen by the
        /// caller.
        /// </summary>
        public int SaveExtraa(Extraa item)
        {
            lock (locker)
            {
                if (item.ID != 0)
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // Placeholder order must match the Add calls: Otorenw goes to ExtraE and
                        // so on through Deytlokkal to ExtraN, then ID for the WHERE clause.
                        command.CommandText = @"UPDATE [JTable] SET [Date] = ?, [ExtraE] = ?, [ExtraF] = ?, [ExtraG] = ?, [ExtraH] = ?, [ExtraI] = ?, [ExtraJ] = ?, [ExtraK] = ?, [ExtraL] = ?, [ExtraM] = ?, [ExtraN] = ?  WHERE [_id] = ?;";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Otorenw });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Konsampstayt });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Urderaydi });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Isaknolej });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Pelowd });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Pradakaydi });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Tuken });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Isteyt });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Deytyutisi });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Deytlokkal });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = item.ID });
                        var numberreowsupdated = command.ExecuteNonQuery();
                        connection.Close();
                        return numberreowsupdated;
                    }
                }
                else
                {
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // As in SaveYearly's insert, item.ID is not set from the new row, so
                        // saving the same item again adds a second row instead of updating.
                        command.CommandText = @"INSERT INTO [JTable] ([Date], [ExtraE], [ExtraF], [ExtraG], [ExtraH], [ExtraI], [ExtraJ], [ExtraK], [ExtraL], [ExtraM], [ExtraN] ) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?  )";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Otorenw });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Konsampstayt });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Urderaydi });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Isaknolej });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Pelowd });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Pradakaydi });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Tuken });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Isteyt });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Deytyutisi });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Deytlokkal });
                        var numberreowsupdated = command.ExecuteNonQuery();
                        connection.Close();
                        return numberreowsupdated;
                    }
                }
            }
        }

        /// <summary>
        /// Reads every note from HTable into a list that is filled completely before the connection
        /// closes, so the caller can enumerate it afterwards. Rows sort by ExtraC descending and,
        /// among equal ExtraC values, by Date descending: a row with ExtraC 1 dated last week comes
        /// before one with ExtraC 0 dated today. An empty table gives an empty list, not null.
        /// </summary>
        public IEnumerable<Note> NGetItems()
        {
            List<Note> items = new List<Note>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [HTable] ORDER BY [ExtraC] DESC, [Date] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        items.Add(FromReaderNotepad(r));
                    }
                }
                connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Same ordering as NGetItems, limited to rows whose ExtraB equals the literal 'Blue'; a
        /// row whose ExtraB is null or holds any other text is returned only by NGetItems. An empty
        /// list comes back when nothing matches.
        /// </summary>
        public IEnumerable<Note> NGetItemsBlue()
        {
            List<Note> items = new List<Note>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [HTable] WHERE [ExtraB] = 'Blue' ORDER BY [ExtraC] DESC, [Date] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        items.Add(FromReaderNotepad(r));
                    }
                }
                connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Green counterpart of NGetItemsBlue; only the literal in the WHERE clause differs, so a
        /// change to the ordering has to be made in all five colour methods and in NGetItems alike.
        /// </summary>
        public IEnumerable<Note> NGetItemsGreen()
        {
            List<Note> items = new List<Note>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [HTable] WHERE [ExtraB] = 'Green' ORDER BY [ExtraC] DESC, [Date] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        items.Add(FromReaderNotepad(r));
                    }
                }
                connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Orange counterpart of NGetItemsBlue, matching ExtraB exactly against 'Orange'.
        /// </summary>
        public IEnumerable<Note> NGetItemsOrange()
        {
            List<Note> items = new List<Note>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [HTable] WHERE [ExtraB] = 'Orange' ORDER BY [ExtraC] DESC, [Date] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        items.Add(FromReaderNotepad(r));
                    }
                }
                connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Purple counterpart of NGetItemsBlue, matching ExtraB exactly against 'Purple'.
        /// </summary>
        public IEnumerable<Note> NGetItemsPurple()
        {
            List<Note> items = new List<Note>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [HTable] WHERE [ExtraB] = 'Purple' ORDER BY [ExtraC] DESC, [Date] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        items.Add(FromReaderNotepad(r));
                    }
                }
                connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Red counterpart of NGetItemsBlue, matching ExtraB exactly against 'Red'.
        /// </summary>
        public IEnumerable<Note> NGetItemsRed()
        {
            List<Note> items = new List<Note>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [HTable] WHERE [ExtraB] = 'Red' ORDER BY [ExtraC] DESC, [Date] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        items.Add(FromReaderNotepad(r));
                    }
                }
                connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Looks up one note by _id and returns it, or a new Note when no row has that id, so a
        /// miss never yields null.
        /// </summary>
        public Note NGetItem(int id)
        {
            Note item = new Note();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Unlike the list queries, which pass full rows, this selects six named
                    // columns, so FromReaderNotepad receives a reader holding only these, in this
                    // order.
                    command.CommandText = "SELECT [_id], [Name], [ExtraA], [Date], [ExtraB], [ExtraC] from [HTable] WHERE [_id] = ?";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    using var r = command.ExecuteReader();
                    // Only the first matching row is converted; the loop ends after one read.
                    while (r.Read())
                    {
                        item = FromReaderNotepad(r);
                        break;
                    }
                }
                connection.Close();
                return item;
            }
        }

        /// <summary>
        /// Same UPDATE-or-INSERT choice on ID as SaveExtraa, applied to HTable; Date is set to now,
        /// so it is the note's last-modified time.
        /// </summary>
        public int NSaveItem(Note item)
        {
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = item.ID != 0
                        ? "UPDATE [HTable] SET [Date] = ?, [Name] = ?, [ExtraA] = ?, [ExtraB] = ?, [ExtraC] = ? WHERE [_id] = ?;"
                        : "INSERT INTO [HTable] ([Date], [Name], [ExtraA], [ExtraB], [ExtraC]) VALUES (?, ?, ?, ?, ?)";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.DateTime) { Value = DateTime.Now });
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Name });
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Body });
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Color });
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = item.Pin });
                    if (item.ID != 0)
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = item.ID });
                    var written = command.ExecuteNonQuery();
                    connection.Close();
                    return written;
                }
            }
        }

        /// <summary>
        /// Removes the HTable row with this _id; 0 when no such row exists.
        /// </summary>
        public int NDeleteItem(int id)
        {
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM [HTable] WHERE [_id] = ?;";
                    command.Parameters.Add(new SqliteParameter(System.Data.DbType.Int32) { Value = id });
                    var deleted = command.ExecuteNonQuery();
                    connection.Close();
                    return deleted;
                }
            }
        }
    }
}
