using System;
using System.Collections.Generic;
using System.IO;

namespace Miratix.Core
{
    /// <summary>
    /// Static facade over one StockDatabase; every public method forwards to the single shared
    /// instance built in the static constructor.
    /// </summary>
    public class StockRepository
    {
        StockDatabase db;

        protected static string dbLocation;

        protected static StockRepository me;


        /// <summary>
        /// Runs once, on first use of any member, so the database file is opened lazily and only
        /// once per process.
        /// </summary>
        static StockRepository()
        {
            me = new StockRepository();
        }

        /// <summary>
        /// Protected so the only instance is the one the static constructor creates; dbLocation
        /// must be set before the database is built from it.
        /// </summary>
        protected StockRepository()
        {
            //// set the db location
            dbLocation = DatabaseFilePath;

            ////instantiate the database	
            db = new StockDatabase(dbLocation);
        }

        /// <summary>
        /// Recomputed on each read; renaming the file makes the app open a fresh, empty database
        /// instead of the existing records.
        /// </summary>
        public static string DatabaseFilePath
        {
            get
            {
                var sqliteFilename = "StockDbTelteZo.db3";

                // SpecialFolder.Personal maps to the app's private files folder on Android, so the
                // database is removed when the app is uninstalled.
                var personalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                var path = System.IO.Path.Combine(personalFolder, sqliteFilename);

                return path;
            }
        }


        ///<summary>
        /// Records.
        ///</summary>
        public static Stock GetStock(int id)
        {
            return me.db.GetStock(id);
        }

        public static Stock GetLatest()
        {
            return me.db.GetLatest();
        }

        public static Stock GetFirstClosed()
        {
            return me.db.GetFirstClosed();
        }

        public static IEnumerable<StockList> GetStocks()
        {
            return me.db.GetStocks();
        }

        public static IEnumerable<Stock> GetStocksPDFList()
        {
            return me.db.GetStocksPDFList();
        }

        /// <summary>
        /// The argument is matched against the stored year-month text, so it must use the same
        /// format as CreateDateYearMonth or the list comes back empty.
        /// </summary>
        public static IEnumerable<StockList> GetStocksMonthly(String yearmonth)
        {
            return me.db.GetStocksMonthly(yearmonth);
        }

        public static IEnumerable<Stock> GetStocksMonthlyPDF(String yearmonth)
        {
            return me.db.GetStocksMonthlyPDF(yearmonth);
        }

        /// <summary>
        /// Selects by the Pagecode field rather than by date, giving the rows for one saved report.
        /// </summary>
        public static IEnumerable<Stock> GetStocksMonthlyPDFPageCode(String pagecode)
        {
            return me.db.GetStocksMonthlyPDFPageCode(pagecode);
        }

        public static IEnumerable<StockList> GetStocksYearly(String year)
        {
            return me.db.GetStocksYearly(year);
        }

        public static IEnumerable<StockList> GetStocksCreateDate()
        {
            return me.db.GetStocksCreateDate();
        }

        public static IEnumerable<StockList> GetStocksStockCode()
        {
            return me.db.GetStocksStockCode();
        }

        public static IEnumerable<StockList> GetStocksWin()
        {
            return me.db.GetStocksWin();
        }

        public static IEnumerable<StockList> GetStocksLoss()
        {
            return me.db.GetStocksLoss();
        }

        public static IEnumerable<StockList> GetStocksOpen()
        {
            return me.db.GetStocksOpen();
        }

        public static IEnumerable<StockList> GetStocksBroker()
        {
            return me.db.GetStocksBroker();
        }

        public static IEnumerable<StockList> GetStocksSavedList()
        {
            return me.db.GetStocksSavedList();
        }

        public static IEnumerable<StockList> GetStocksStartFrom(string starts)
        {
            return me.db.GetStocksStartFrom(starts);
        }

        public static IEnumerable<StockList> GetStocksStartFromBroker(string starts, string broker)
        {
            return me.db.GetStocksStartFromBroker(starts, broker);
        }

        public static IEnumerable<StockList> GetStocksBrokerFilter(string number)
        {
            return me.db.GetStocksBrokerFilter(number);
        }

        public static IEnumerable<StockList> GetStocksStrategyFilter(string number)
        {
            return me.db.GetStocksStrategyFilter(number);
        }

        public static int SaveStock(Stock item)
        {
            return me.db.SaveStock(item);
        }

        /// <summary>
        /// Forwards to DeleteItem, the trade table's delete, not a general delete.
        /// </summary>
        public static int DeleteStock(int id)
        {
            return me.db.DeleteItem(id);
        }


        ///<summary>
        /// Brokers.
        ///</summary>



        public static Broker GetLatestBroker()
        {
            return me.db.GetLatestBroker();
        }


        public static int SaveBroker(Broker item)
        {
            return me.db.SaveBroker(item);
        }


        ///<summary>
        /// Strategies.
        ///</summary>

        public static Strategy GetLatestStrategy()
        {
            return me.db.GetLatestStrategy();
        }


        public static int SaveStrategy(Strategy item)
        {
            return me.db.SaveStrategy(item);
        }



        ///<summary>
        /// Money.
        ///</summary>
        public static Money GetMoney(int id)
        {
            return me.db.GetMoney(id);
        }

        public static IEnumerable<Money> GetMoneys()
        {
            return me.db.GetMoneys();
        }

        public static int SaveMoney(Money item)
        {
            return me.db.SaveMoney(item);
        }

        public static int DeleteMoney(int id)
        {
            return me.db.DeleteMoney(id);
        }

        public static Money GetFirstDeposit()
        {
            return me.db.GetFirstDeposit();
        }


        ///<summary>
        /// Monthly.
        ///</summary>
        public static Monthly GetMonthly(int id)
        {
            return me.db.GetMonthly(id);
        }

        public static IEnumerable<Monthly> GetMonthlys()
        {
            return me.db.GetMonthlys();
        }

        public static int SaveMonthly(Monthly item)
        {
            return me.db.SaveMonthly(item);
        }

        /// <summary>
        /// Clears every monthly row, not one; callers rebuild the monthly table after this.
        /// </summary>
        public static int DeleteMonthlys()
        {
            return me.db.DeleteMonthlys();
        }
        ///<summary>
        /// Yearly.
        ///</summary>
        public static Yearly GetYearly(int id)
        {
            return me.db.GetYearly(id);
        }

        public static IEnumerable<Yearly> GetYearlys()
        {
            return me.db.GetYearlys();
        }

        public static int SaveYearly(Yearly item)
        {
            return me.db.SaveYearly(item);
        }

        /// <summary>
        /// Clears every yearly row, the same way DeleteMonthlys does for months.
        /// </summary>
        public static int DeleteYearlys()
        {
            return me.db.DeleteYearlys();
        }


        ///<summary>
        /// Extraa.
        ///</summary>

        public static Extraa GetLatestExtraa()
        {
            return me.db.GetLatestExtraa();
        }

        public static Extraa GetFirstExtraa()
        {
            return me.db.GetFirstExtraa();
        }

        public static int SaveExtraa(Extraa item)
        {
            return me.db.SaveExtraa(item);
        }


        ///<summary>
        /// Notepad.
        ///</summary>

        public static Note GetNote(int id)
        {
            // Note calls go to the N-prefixed database methods, which hold the notepad table.
            return me.db.NGetItem(id);
        }

        public static IEnumerable<Note> GetNotes()
        {
            return me.db.NGetItems();
        }

        /// <summary>
        /// Each colour filter matches the same names the note adapter switches on for its card
        /// background.
        /// </summary>
        public static IEnumerable<Note> GetNotesBlue()
        {
            return me.db.NGetItemsBlue();
        }

        public static IEnumerable<Note> GetNotesGreen()
        {
            return me.db.NGetItemsGreen();
        }

        public static IEnumerable<Note> GetNotesOrange()
        {
            return me.db.NGetItemsOrange();
        }

        public static IEnumerable<Note> GetNotesPurple()
        {
            return me.db.NGetItemsPurple();
        }

        public static IEnumerable<Note> GetNotesRed()
        {
            return me.db.NGetItemsRed();
        }

        public static int SaveNote(Note item)
        {
            return me.db.NSaveItem(item);
        }

        public static int DeleteNote(int id)
        {
            return me.db.NDeleteItem(id);
        }

        ///<summary>
        /// Watch.
        ///</summary>
        public static Watch GetWatch(int id)
        {
            return me.db.GetWatch(id);
        }

        public static IEnumerable<Watch> GetWatches()
        {
            return me.db.GetWatches();
        }

        public static int SaveWatch(Watch item)
        {
            return me.db.SaveWatch(item);
        }

        public static int DeleteWatch(int id)
        {
            return me.db.DeleteWatch(id);
        }
    }
}
