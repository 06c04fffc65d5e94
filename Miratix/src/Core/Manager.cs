/*
 * Exposes the app's stored records through static methods that each forward to one StockDatabase
 * instance. That instance is opened on a file in the personal folder when the class is first used.
 * Calls are grouped by record kind: stock entries, brokers, strategies, money, Monthly and Yearly
 * records, Extraa records, notes and watch items. List getters materialize query results with
 * ToList, so callers get a list they can index and change without going back to the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Miratix.Core
{
    public class Manager
    {
        /// <summary>
        /// The only handle to storage; every static method goes through me.db.
        /// </summary>
        StockDatabase db;

        /// <summary>
        /// Assigned by the instance constructor, so it holds the path from the most recent
        /// construction.
        /// </summary>
        protected static string dbLocation;

        /// <summary>
        /// The single instance the static methods use; it exists before any of them runs.
        /// </summary>
        protected static Manager me;


        /// <summary>
        /// The runtime runs this once, before the first access to any Manager member. If opening
        /// the database throws here, the type fails to initialize, and every later Manager call
        /// throws as well.
        /// </summary>
        static Manager()
        {
            me = new Manager();
        }

        /// <summary>
        /// Protected, so outside code cannot open a second database through Manager. A subclass
        /// constructor would still run this and reassign dbLocation.
        /// </summary>
        protected Manager()
        {
            //// set the db location
            dbLocation = DatabaseFilePath;

            ////instantiate the database	
            db = new StockDatabase(dbLocation);
        }

        /// <summary>
        /// Recomputed on every read by joining the personal folder with the fixed file name, so a
        /// different name here means a different database file.
        /// </summary>
        public static string DatabaseFilePath
        {
            get
            {
                var sqliteFilename = "StockDbTelteZo.db3";

                var personalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                return System.IO.Path.Combine(personalFolder, sqliteFilename);
            }
        }


        ///<summary>
        /// Records.
        ///</summary>
        public static Stock GetStock(int id)
        {
            // Returns whatever the database gives back for the id, unchanged.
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

        public static IList<StockList> GetStocks()
        {
            // ToList enumerates the query here, so the database work happens inside this call and
            // the caller gets its own list.
            return me.db.GetStocks().ToList();
        }

        /// <summary>
        /// Returns full Stock records, where most other stock list getters return StockList rows.
        /// </summary>
        public static IList<Stock> GetStocksPDFList()
        {
            return me.db.GetStocksPDFList().ToList();
        }

        /// <summary>
        /// The year-month text is passed through untouched; its expected format is set by the
        /// database query.
        /// </summary>
        public static IList<StockList> GetStocksMonthly(String yearmonth)
        {
            return me.db.GetStocksMonthly(yearmonth).ToList();
        }

        public static IList<Stock> GetStocksMonthlyPDF(String yearmonth)
        {
            return me.db.GetStocksMonthlyPDF(yearmonth).ToList();
        }

        public static IList<Stock> GetStocksMonthlyPDFPageCode(String pagecode)
        {
            return me.db.GetStocksMonthlyPDFPageCode(pagecode).ToList();
        }

        public static IList<StockList> GetStocksYearly(String year)
        {
            return me.db.GetStocksYearly(year).ToList();
        }

        public static IList<StockList> GetStocksCreateDate()
        {
            return me.db.GetStocksCreateDate().ToList();
        }

        public static IList<StockList> GetStocksStockCode()
        {
            return me.db.GetStocksStockCode().ToList();
        }

        public static IList<StockList> GetStocksWin()
        {
            return me.db.GetStocksWin().ToList();
        }

        public static IList<StockList> GetStocksLoss()
        {
            return me.db.GetStocksLoss().ToList();
        }

        public static IList<StockList> GetStocksOpen()
        {
            return me.db.GetStocksOpen().ToList();
        }

        public static IList<StockList> GetStocksBroker()
        {
            return me.db.GetStocksBroker().ToList();
        }

        public static IList<StockList> GetStocksSavedList()
        {
            return me.db.GetStocksSavedList().ToList();
        }

        public static IList<StockList> GetStocksStartFrom(string starts)
        {
            return me.db.GetStocksStartFrom(starts).ToList();
        }

        /// <summary>
        /// Both filters go through unchanged, in the same order.
        /// </summary>
        public static IList<StockList> GetStocksStartFromBroker(string starts, string broker)
        {
            return me.db.GetStocksStartFromBroker(starts, broker).ToList();
        }

        public static IList<StockList> GetStocksBrokerFilter(string number)
        {
            return me.db.GetStocksBrokerFilter(number).ToList();
        }

        public static IList<StockList> GetStocksStrategyFilter(string number)
        {
            return me.db.GetStocksStrategyFilter(number).ToList();
        }

        /// <summary>
        /// Returns the database's integer result as is; the other Save and Delete methods below do
        /// the same.
        /// </summary>
        public static int SaveStock(Stock item)
        {
            return me.db.SaveStock(item);
        }

        public static int DeleteStock(int id)
        {
            // Stock deletion maps to the database's DeleteItem.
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

        public static IList<Money> GetMoneys()
        {
            return me.db.GetMoneys().ToList();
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

        public static IList<Monthly> GetMonthlys()
        {
            return me.db.GetMonthlys().ToList();
        }

        public static int SaveMonthly(Monthly item)
        {
            return me.db.SaveMonthly(item);
        }

        /// <summary>
        /// Takes no id; the database's DeleteMonthlys decides which rows go.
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

        public static IList<Yearly> GetYearlys()
        {
            return me.db.GetYearlys().ToList();
        }

        public static int SaveYearly(Yearly item)
        {
            return me.db.SaveYearly(item);
        }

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
            // The note methods map to database methods with an N prefix, such as NGetItem for a
            // single note.
            return me.db.NGetItem(id);
        }

        public static IList<Note> GetNotes()
        {
            return me.db.NGetItems().ToList();
        }

        /// <summary>
        /// Each color list comes from its own database method, so a new color needs a method here
        /// and in StockDatabase.
        /// </summary>
        public static IList<Note> GetNotesBlue()
        {
            return me.db.NGetItemsBlue().ToList();
        }

        public static IList<Note> GetNotesGreen()
        {
            return me.db.NGetItemsGreen().ToList();
        }

        public static IList<Note> GetNotesOrange()
        {
            return me.db.NGetItemsOrange().ToList();
        }

        public static IList<Note> GetNotesPurple()
        {
            return me.db.NGetItemsPurple().ToList();
        }

        public static IList<Note> GetNotesRed()
        {
            return me.db.NGetItemsRed().ToList();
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
            // Watch methods forward the same way, one database call each.
            return me.db.GetWatch(id);
        }

        public static IList<Watch> GetWatches()
        {
            return me.db.GetWatches().ToList();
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
