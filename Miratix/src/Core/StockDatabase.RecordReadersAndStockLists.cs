/*
 * Reads the trading journal from the SQLite file at path. Row readers turn the reader's current
 * row into a Money, Monthly, Yearly, Extraa or Note object. The getters run fixed SELECT
 * statements on the StocksOne table and map each row through FromReaderStocklist or
 * FromReaderStock. Every getter takes locker, creates a fresh SqliteConnection in the shared
 * connection field, opens it, reads all rows into a List, then closes it before returning. Callers
 * therefore always get a fully filled list and never an open reader. Filtering is either literal
 * text in the SQL or one positional ? parameter, and all sorting is done by SQLite, not in C#.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;

namespace Miratix.Core
{
    public partial class StockDatabase
    {

        #region Readers

        /// <summary>
        /// Builds a Money from the reader's current row, so call it only after Read returned true.
        /// Columns are looked up by name, so the query must select every column used here. Text
        /// fields use ToString, so a NULL column becomes an empty string instead of throwing, while
        /// _id and Date go through Convert and throw on NULL.
        /// </summary>
        private Money FromReaderMoney(SqliteDataReader r)
        {
            Money money = new Money();

            money.ID = Convert.ToInt32(r["_id"]);
            money.Date = Convert.ToDateTime(r["Date"]);
            money.DateYear = r["DateYear"].ToString();
            money.DateMonth = r["DateMonth"].ToString();
            money.DateYearMonth = r["DateYearMonth"].ToString();
            // Each optional date is assigned only when its column is not NULL. Otherwise the
            // property keeps the value a new Money starts with, so a NULL column and an unset one
            // look the same to callers.
            if (r["DateStart"] != DBNull.Value)
            {
                money.DateStart = Convert.ToDateTime(r["DateStart"]);
            }
            if (r["DateEnd"] != DBNull.Value)
            {
                money.DateEnd = Convert.ToDateTime(r["DateEnd"]);
            }
            // Amount, Fees and Net stay as stored text: nothing is parsed here, so the stored
            // number format reaches the caller unchanged.
            money.Amount = r["Amount"].ToString();
            money.Type = r["Type"].ToString();
            money.Fees = r["Fees"].ToString();
            money.Net = r["Net"].ToString();
            money.Notes = r["Notes"].ToString();
            money.StockCode = r["StockCode"].ToString();
            // DateDivA, DateDivB and DateDivC use the same NULL check as DateStart and DateEnd.
            if (r["DateDivA"] != DBNull.Value)
            {
                money.DateDivA = Convert.ToDateTime(r["DateDivA"]);
            }
            if (r["DateDivB"] != DBNull.Value)
            {
                money.DateDivB = Convert.ToDateTime(r["DateDivB"]);
            }
            if (r["DateDivC"] != DBNull.Value)
            {
                money.DateDivC = Convert.ToDateTime(r["DateDivC"]);
            }
            // Generic columns carry named data here: ExtraA fills Broker and ExtraB fills
            // Brokername, while ExtraC to ExtraI keep their column names.
            money.Broker = r["ExtraA"].ToString();
            money.Brokername = r["ExtraB"].ToString();
            money.ExtraC = r["ExtraC"].ToString();
            money.ExtraD = r["ExtraD"].ToString();
            money.ExtraE = r["ExtraE"].ToString();
            money.ExtraF = r["ExtraF"].ToString();
            money.ExtraG = r["ExtraG"].ToString();
            money.ExtraH = r["ExtraH"].ToString();
            money.ExtraI = r["ExtraI"].ToString();

            return money;
        }

        /// <summary>
        /// Builds a Monthly summary from the current row. The totals and Winrate stay as stored
        /// text, so any rounding or formatting was fixed when the row was written.
        /// </summary>
        private Monthly FromReaderMonthly(SqliteDataReader r)
        {
            Monthly mon = new Monthly();

            mon.ID = Convert.ToInt32(r["_id"]);
            // Convert.ToDateTime accepts a stored DateTime or a parseable date string but throws
            // on NULL, so every Monthly row needs a Date.
            mon.Date = Convert.ToDateTime(r["Date"]);
            mon.Year = r["Year"].ToString();
            mon.Month = r["Month"].ToString();
            mon.NetProfit = r["NetProfit"].ToString();
            mon.NetGain = r["NetGain"].ToString();
            mon.NetLoss = r["NetLoss"].ToString();
            mon.Wins = r["Wins"].ToString();
            mon.Loss = r["Loss"].ToString();
            mon.Trades = r["Trades"].ToString();
            mon.Winrate = r["Winrate"].ToString();
            // ExtraA becomes the MonthNum text and ExtraB the integer Number. Convert.ToInt32
            // accepts a stored integer or a numeric string such as "7", but throws on NULL or
            // non-numeric text, so every Monthly row needs a usable ExtraB.
            mon.MonthNum = r["ExtraA"].ToString();
            mon.Number = Convert.ToInt32(r["ExtraB"]);

            return mon;
        }

        /// <summary>
        /// Builds a Yearly summary from the current row, with the same text handling as
        /// FromReaderMonthly.
        /// </summary>
        private Yearly FromReaderYearly(SqliteDataReader r)
        {
            Yearly yea = new Yearly();

            yea.ID = Convert.ToInt32(r["_id"]);
            yea.Date = Convert.ToDateTime(r["Date"]);
            yea.Year = r["Year"].ToString();
            yea.Month = r["Month"].ToString();
            yea.NetProfit = r["NetProfit"].ToString();
            yea.NetGain = r["NetGain"].ToString();
            yea.NetLoss = r["NetLoss"].ToString();
            yea.Wins = r["Wins"].ToString();
            yea.Loss = r["Loss"].ToString();
            yea.Trades = r["Trades"].ToString();
            yea.Winrate = r["Winrate"].ToString();

            // Number comes from ExtraA here, not ExtraB as in Monthly. It goes through
            // Convert.ToInt32, so NULL or non-numeric text in ExtraA throws.
            yea.Number = Convert.ToInt32(r["ExtraA"]);

            return yea;
        }

        /// <summary>
        /// Builds an Extraa from columns ExtraE to ExtraN of the current row. The first eight stay
        /// as text through ToString.
        /// </summary>
        private Extraa FromReaderExtraa(SqliteDataReader r)
        {
            Extraa ext = new Extraa();

            ext.ID = Convert.ToInt32(r["_id"]);
            ext.Date = Convert.ToDateTime(r["Date"]);
            ext.Otorenw = r["ExtraE"].ToString();
            ext.Konsampstayt = r["ExtraF"].ToString();
            ext.Urderaydi = r["ExtraG"].ToString();
            ext.Isaknolej = r["ExtraH"].ToString();
            ext.Pelowd = r["ExtraI"].ToString();
            ext.Pradakaydi = r["ExtraJ"].ToString();
            ext.Tuken = r["ExtraK"].ToString();
            ext.Isteyt = r["ExtraL"].ToString();
            // ExtraM and ExtraN are converted to DateTime with no NULL check, so a NULL in either
            // column makes this method throw.
            ext.Deytyutisi = Convert.ToDateTime(r["ExtraM"]);
            ext.Deytlokkal = Convert.ToDateTime(r["ExtraN"]);

            return ext;
        }

        /// <summary>
        /// Builds a Note from the current row: ExtraA holds the body, ExtraB the color and ExtraC
        /// the pin value, all as text. _id and Date must be non-NULL.
        /// </summary>
        private Note FromReaderNotepad(SqliteDataReader r)
        {
            Note note = new Note();
            note.ID = Convert.ToInt32(r["_id"]);
            note.Name = r["Name"].ToString();
            note.Body = r["ExtraA"].ToString();
            note.Date = Convert.ToDateTime(r["Date"]);
            note.Color = r["ExtraB"].ToString();
            note.Pin = r["ExtraC"].ToString();
            return note;
        }
        #endregion

        #region Getters
        /// <summary>
        /// Lists every StocksOne row, newest ModifiedDate first, each mapped through
        /// FromReaderStocklist.
        /// </summary>
        public IEnumerable<StockList> GetStocks()
        {
            var returnCollection = new List<StockList>();
            // Holding locker for the whole open, read and close sequence stops two getters from
            // replacing the shared connection field while the other is still using it.
            lock (locker)
            {
                // A new connection per call, so no state carries over between queries. The file at
                // path must already contain the StocksOne table, or ExecuteReader throws.
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Strategy], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] ORDER BY [ModifiedDate] DESC";
                    // The loop reads the reader to the end and turns each row into one list item.
                    // An empty table gives an empty list, not null.
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                // Closed before returning, so the returned list no longer depends on the database.
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Returns full Stock objects for PDF output, sorted by Filename. SELECT * brings every
        /// column, so FromReaderStock can read any of them.
        /// </summary>
        public IEnumerable<Stock> GetStocksPDFList()
        {
            var returnCollection = new List<Stock>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [StocksOne] ORDER BY [Filename]";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStock(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Lists trades whose ClosedDateYearMonth equals yearmonth, ordered by _id. The test is an
        /// exact match, so yearmonth must be written in the same format as the stored column, and
        /// no match gives an empty list.
        /// </summary>
        public IEnumerable<StockList> GetStocksMonthly(string yearmonth)
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Strategy], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] WHERE [ClosedDateYearMonth] = ? ORDER BY [_id] ";
                    // The single ? placeholder is bound by position, so this one parameter
                    // supplies the compared value.
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = yearmonth });
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Applies the same month filter as GetStocksMonthly but returns full Stock rows for a PDF,
        /// sorted by ClosedDateString instead of _id.
        /// </summary>
        public IEnumerable<Stock> GetStocksMonthlyPDF(string yearmonth)
        {
            var returnCollection = new List<Stock>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // The rows come out in close-date order only if the stored ClosedDateString
                    // values sort in date order.
                    command.CommandText = "SELECT * from [StocksOne] WHERE [ClosedDateYearMonth] = ? ORDER BY [ClosedDateString] ";
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = yearmonth });
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStock(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Returns the Stock rows whose ExtraC equals pagecode exactly, ordered by
        /// ModifiedDateString. No match gives an empty list.
        /// </summary>
        public IEnumerable<Stock> GetStocksMonthlyPDFPageCode(string pagecode)
        {
            var returnCollection = new List<Stock>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * from [StocksOne] WHERE [ExtraC] = ? ORDER BY [ModifiedDateString] ";
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = pagecode });
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStock(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Lists trades whose ClosedDateYear equals year, ordered by _id. As in the monthly
        /// variant, it is an exact match on the stored value.
        /// </summary>
        public IEnumerable<StockList> GetStocksYearly(string year)
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Strategy], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1]  from [StocksOne] WHERE [ClosedDateYear] = ? ORDER BY [_id] ";
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = year });
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Lists every trade sorted by Buydate1, latest first, not by CreateDate. SQLite treats
        /// NULL as smaller than any value, so rows with a NULL Buydate1 come last in this
        /// descending order.
        /// </summary>
        public IEnumerable<StockList> GetStocksCreateDate()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] ORDER BY [Buydate1] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Lists every trade sorted by Filename ascending, not by the Stockcode column.
        /// </summary>
        public IEnumerable<StockList> GetStocksStockCode()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] ORDER BY [Filename]";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Returns only rows whose Gainlossstatus equals the literal 'win', newest ModifiedDate
        /// first. A status stored with any other spelling is left out.
        /// </summary>
        public IEnumerable<StockList> GetStocksWin()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] WHERE [Gainlossstatus] = 'win' ORDER BY [ModifiedDate] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Same as GetStocksWin but for the literal 'loss', newest ModifiedDate first.
        /// </summary>
        public IEnumerable<StockList> GetStocksLoss()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] WHERE [Gainlossstatus] = 'loss' ORDER BY [ModifiedDate] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Same as GetStocksWin but for the literal 'open', newest ModifiedDate first.
        /// </summary>
        public IEnumerable<StockList> GetStocksOpen()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] WHERE [Gainlossstatus] = 'open' ORDER BY [ModifiedDate] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Lists every trade sorted by Broker ascending, so trades with the same Broker value come
        /// out next to each other.
        /// </summary>
        public IEnumerable<StockList> GetStocksBroker()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne]  ORDER BY [Broker]";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }

        /// <summary>
        /// Selects only _id and Stockcode, newest ModifiedDate first. Each row still goes through
        /// FromReaderStocklist.
        /// </summary>
        public IEnumerable<StockList> GetStocksSavedList()
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Stockcode]  from [StocksOne] ORDER BY [ModifiedDate] DESC";
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        /// <summary>
        /// Lists trades whose CreateDateString is at or after start, oldest first. Both &gt;= and
        /// ORDER BY follow SQLite's comparison of the stored values, which compares text character
        /// by character. So start acts as a date bound only when the stored strings sort like
        /// dates, with the largest unit first and fixed-width fields.
        /// </summary>
        public IEnumerable<StockList> GetStocksStartFrom(string start)
        {
            var returnCollection = new List<StockList>();
            lock (locker)
            {
                connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [_id], [Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], [ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Strategy], [Gainlossstatus], [Gainlossamount], [Gainlossperc], [Sharesonhand], [Totalbuyave], [Totalbuyamount], [Totalsellamount], [Fees], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [Buydate1] from [StocksOne] WHERE [CreateDateString] >= ? ORDER BY [CreateDateString] ASC";
                    // Bound to the single ?, so start is the lower bound. Because the test is >=,
                    // a row equal to start is included.
                    command.Parameters.Add(new SqliteParameter(DbType.String) { Value = start });
                    using var r = command.ExecuteReader();
                    while (r.Read())
                    {
                        returnCollection.Add(FromReaderStocklist(r));
                    }
                }
                connection.Close();
            }
            ;
            return returnCollection;
        }
        #endregion


    }
}
