/*
 * Opens a SQLite database file at a caller-given path and makes sure its tables exist, keeping the
 * open connection on the instance for the other members of this partial class. The constructor
 * checks for the file and its last first-run table before opening it, and that check decides
 * between two paths. On the first-run path it creates every table, one CREATE TABLE statement at
 * a time, each held in an array and run by a loop that gives every statement its own command. On
 * the later-run path it ensures only JTable and XTable, so a table added after first release
 * reaches existing installs only if it appears on both paths. Every statement uses IF NOT EXISTS,
 * so running one against a database that already has the table changes nothing, not even its
 * columns.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Miratix.Core
{
    public partial class StockDatabase
    {
        /// <summary>
        /// Does all of its work synchronously and can throw, from File.Exists, from opening the
        /// connection or from any statement; a throw means the caller gets no instance. dbPath is
        /// placed after "Data Source=" without quoting, so the connection-string parser sees any
        /// semicolon in the path as the start of a new setting. The caller therefore has to pass a
        /// plain file path.
        /// </summary>
        public StockDatabase(string dbPath)
        {

            String stockString = "";
            // Keeps the caller's path on the instance. The connection below is built from dbPath
            // directly, not from this field.
            path = dbPath;



            // This has to be read before the connection opens. Opening a SQLite connection to a
            // missing file creates an empty file, so a check made afterwards would always be true
            // and the tables would never be created. File.Exists returns false for null and for a
            // path it cannot check, which sends such input down the first-run path.
            bool exists = File.Exists(dbPath);
            // A file without HTable, the last table that only the first-run path creates (an empty
            // file, or one left by an interrupted first run), takes the first-run path as well.
            if (exists)
            {
                using (var check = new SqliteConnection("Data Source=" + dbPath))
                {
                    check.Open();
                    using (SqliteCommand command = check.CreateCommand())
                    {
                        command.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = ? AND name = ?";
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = "table" });
                        command.Parameters.Add(new SqliteParameter(System.Data.DbType.String) { Value = "HTable" });
                        exists = Convert.ToInt32(command.ExecuteScalar()) > 0;
                    }
                }
            }

            // First-run path. The tables are created in the order they are written, each as its
            // own statement with no wrapping transaction. A statement that throws therefore leaves
            // the earlier tables on disk and the later ones missing; HTable is then missing too, so
            // the next construction takes this path again and creates the rest.
            if (!exists)
            {

                // The connection is stored on the instance rather than in a local, so it outlives
                // this constructor and is shared by every command created below.
                connection = new SqliteConnection("Data Source=" + dbPath);
                // Opening is what creates the database file on this path, which is why exists had
                // to be read first. Nothing in the constructor closes or disposes this connection,
                // so it stays open after construction.
                connection.Open();




                // StocksOne holds one trade per row: 49 trade-level columns, then 14 buy legs and
                // 14 sell legs of 8 columns each (share, price, ave, date, notes, emo, extraa,
                // extrab). With 28 × 8 = 224 leg columns plus _id, that makes 274 columns. The leg
                // number is part of each column name, so a fifteenth leg needs new columns, not a
                // new row. NTEXT has SQLite text affinity, so prices and amounts compare as text
                // in SQL unless cast, and '10' sorts before '9'. ExtraH to ExtraJ have integer
                // affinity.
                String[] stocksOneQuery = new String[]{

                "CREATE TABLE IF NOT EXISTS [StocksOne] (_id INTEGER PRIMARY KEY ASC, " +
                "Filename NTEXT, Sign NTEXT, Stockcode NTEXT, Broker NTEXT, " +
                "CreateDate NTEXT, CreateDateString NTEXT, CreateDateYear NTEXT, CreateDateMonth NTEXT, CreateDateYearMonth NTEXT, " +
                "ModifiedDate NTEXT, ModifiedDateString NTEXT, ModifiedDateYear NTEXT, ModifiedDateMonth NTEXT, ModifiedDateYearMonth NTEXT, " +
                "ClosedDate NTEXT, ClosedDateString NTEXT, ClosedDateYear NTEXT, ClosedDateMonth NTEXT, ClosedDateYearMonth NTEXT, " +
                "Notes NTEXT, Openclose NTEXT, Type NTEXT, Strategy NTEXT, " +
                "Gainlossstatus NTEXT, Gainlossamount NTEXT, Gainlossperc NTEXT, Sharesbought NTEXT, Sharesonhand NTEXT, Totalbuyave NTEXT, " +
                "Totalbuyamount NTEXT, Totalsellave NTEXT, Totalsellamount NTEXT, Fees NTEXT, Targetprice NTEXT, Targetperc NTEXT, " +
                "Cutprice NTEXT, Cutperc NTEXT, Brokername NTEXT, Strategyname NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, " +
                "ExtraH INTEGER, ExtraI INTEGER, ExtraJ INTEGER, " +

                "Buyshare1 NTEXT, Buyprice1 NTEXT, Buyave1 NTEXT, Buydate1 NTEXT, " +
                "Buynotes1 NTEXT, Buyemo1 NTEXT, Buyextraa1 NTEXT, Buyextrab1 NTEXT, " +

                "Buyshare2 NTEXT, Buyprice2 NTEXT, Buyave2 NTEXT, Buydate2 NTEXT, " +
                "Buynotes2 NTEXT, Buyemo2 NTEXT, Buyextraa2 NTEXT, Buyextrab2 NTEXT, " +

                "Buyshare3 NTEXT, Buyprice3 NTEXT, Buyave3 NTEXT, Buydate3 NTEXT, " +
                "Buynotes3 NTEXT, Buyemo3 NTEXT, Buyextraa3 NTEXT, Buyextrab3 NTEXT, " +

                "Buyshare4 NTEXT, Buyprice4 NTEXT, Buyave4 NTEXT, Buydate4 NTEXT, " +
                "Buynotes4 NTEXT, Buyemo4 NTEXT, Buyextraa4 NTEXT, Buyextrab4 NTEXT, " +

                "Buyshare5 NTEXT, Buyprice5 NTEXT, Buyave5 NTEXT, Buydate5 NTEXT, " +
                "Buynotes5 NTEXT, Buyemo5 NTEXT, Buyextraa5 NTEXT, Buyextrab5 NTEXT, " +

                "Buyshare6 NTEXT, Buyprice6 NTEXT, Buyave6 NTEXT, Buydate6 NTEXT, " +
                "Buynotes6 NTEXT, Buyemo6 NTEXT, Buyextraa6 NTEXT, Buyextrab6 NTEXT, " +

                "Buyshare7 NTEXT, Buyprice7 NTEXT, Buyave7 NTEXT, Buydate7 NTEXT, " +
                "Buynotes7 NTEXT, Buyemo7 NTEXT, Buyextraa7 NTEXT, Buyextrab7 NTEXT, " +

                "Buyshare8 NTEXT, Buyprice8 NTEXT, Buyave8 NTEXT, Buydate8 NTEXT, " +
                "Buynotes8 NTEXT, Buyemo8 NTEXT, Buyextraa8 NTEXT, Buyextrab8 NTEXT, " +

                "Buyshare9 NTEXT, Buyprice9 NTEXT, Buyave9 NTEXT, Buydate9 NTEXT, " +
                "Buynotes9 NTEXT, Buyemo9 NTEXT, Buyextraa9 NTEXT, Buyextrab9 NTEXT, " +

                "Buyshare10 NTEXT, Buyprice10 NTEXT, Buyave10 NTEXT, Buydate10 NTEXT, " +
                "Buynotes10 NTEXT, Buyemo10 NTEXT, Buyextraa10 NTEXT, Buyextrab10 NTEXT, " +

                "Buyshare11 NTEXT, Buyprice11 NTEXT, Buyave11 NTEXT, Buydate11 NTEXT, " +
                "Buynotes11 NTEXT, Buyemo11 NTEXT, Buyextraa11 NTEXT, Buyextrab11 NTEXT, " +

                "Buyshare12 NTEXT, Buyprice12 NTEXT, Buyave12 NTEXT, Buydate12 NTEXT, " +
                "Buynotes12 NTEXT, Buyemo12 NTEXT, Buyextraa12 NTEXT, Buyextrab12 NTEXT, " +

                "Buyshare13 NTEXT, Buyprice13 NTEXT, Buyave13 NTEXT, Buydate13 NTEXT, " +
                "Buynotes13 NTEXT, Buyemo13 NTEXT, Buyextraa13 NTEXT, Buyextrab13 NTEXT, " +

                "Buyshare14 NTEXT, Buyprice14 NTEXT, Buyave14 NTEXT, Buydate14 NTEXT, " +
                "Buynotes14 NTEXT, Buyemo14 NTEXT, Buyextraa14 NTEXT, Buyextrab14 NTEXT, " +

                "Sellshare1 NTEXT, Sellprice1 NTEXT, Sellave1 NTEXT, Selldate1 NTEXT, " +
                "Sellnotes1 NTEXT, Sellemo1 NTEXT, Sellextraa1 NTEXT, Sellextrab1 NTEXT, " +

                "Sellshare2 NTEXT, Sellprice2 NTEXT, Sellave2 NTEXT, Selldate2 NTEXT, " +
                "Sellnotes2 NTEXT, Sellemo2 NTEXT, Sellextraa2 NTEXT, Sellextrab2 NTEXT, " +

                "Sellshare3 NTEXT, Sellprice3 NTEXT, Sellave3 NTEXT, Selldate3 NTEXT, " +
                "Sellnotes3 NTEXT, Sellemo3 NTEXT, Sellextraa3 NTEXT, Sellextrab3 NTEXT, " +

                "Sellshare4 NTEXT, Sellprice4 NTEXT, Sellave4 NTEXT, Selldate4 NTEXT, " +
                "Sellnotes4 NTEXT, Sellemo4 NTEXT, Sellextraa4 NTEXT, Sellextrab4 NTEXT, " +

                "Sellshare5 NTEXT, Sellprice5 NTEXT, Sellave5 NTEXT, Selldate5 NTEXT, " +
                "Sellnotes5 NTEXT, Sellemo5 NTEXT, Sellextraa5 NTEXT, Sellextrab5 NTEXT, " +

                "Sellshare6 NTEXT, Sellprice6 NTEXT, Sellave6 NTEXT, Selldate6 NTEXT, " +
                "Sellnotes6 NTEXT, Sellemo6 NTEXT, Sellextraa6 NTEXT, Sellextrab6 NTEXT, " +

                "Sellshare7 NTEXT, Sellprice7 NTEXT, Sellave7 NTEXT, Selldate7 NTEXT, " +
                "Sellnotes7 NTEXT, Sellemo7 NTEXT, Sellextraa7 NTEXT, Sellextrab7 NTEXT, " +

                "Sellshare8 NTEXT, Sellprice8 NTEXT, Sellave8 NTEXT, Selldate8 NTEXT, " +
                "Sellnotes8 NTEXT, Sellemo8 NTEXT, Sellextraa8 NTEXT, Sellextrab8 NTEXT, " +

                "Sellshare9 NTEXT, Sellprice9 NTEXT, Sellave9 NTEXT, Selldate9 NTEXT, " +
                "Sellnotes9 NTEXT, Sellemo9 NTEXT, Sellextraa9 NTEXT, Sellextrab9 NTEXT, " +

                "Sellshare10 NTEXT, Sellprice10 NTEXT, Sellave10 NTEXT, Selldate10 NTEXT, " +
                "Sellnotes10 NTEXT, Sellemo10 NTEXT, Sellextraa10 NTEXT, Sellextrab10 NTEXT, " +

                "Sellshare11 NTEXT, Sellprice11 NTEXT, Sellave11 NTEXT, Selldate11 NTEXT, " +
                "Sellnotes11 NTEXT, Sellemo11 NTEXT, Sellextraa11 NTEXT, Sellextrab11 NTEXT, " +

                "Sellshare12 NTEXT, Sellprice12 NTEXT, Sellave12 NTEXT, Selldate12 NTEXT, " +
                "Sellnotes12 NTEXT, Sellemo12 NTEXT, Sellextraa12 NTEXT, Sellextrab12 NTEXT, " +

                "Sellshare13 NTEXT, Sellprice13 NTEXT, Sellave13 NTEXT, Selldate13 NTEXT, " +
                "Sellnotes13 NTEXT, Sellemo13 NTEXT, Sellextraa13 NTEXT, Sellextrab13 NTEXT, " +

                "Sellshare14 NTEXT, Sellprice14 NTEXT, Sellave14 NTEXT, Selldate14 NTEXT, " +
                "Sellnotes14 NTEXT, Sellemo14 NTEXT, Sellextraa14 NTEXT, Sellextrab14 NTEXT  ); "

                };

                // Runs each statement of the array in order; every table below uses this same loop
                // shape. _id is declared INTEGER PRIMARY KEY ASC, which makes it an alias of the
                // SQLite rowid, so an insert that leaves _id null gets the next row number
                // automatically.
                foreach (String query in stocksOneQuery)
                {
                    // Each statement gets a new command, and the using block disposes it before
                    // the next one is created. All of these commands share the single open
                    // connection.
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        // The text is the whole CREATE TABLE statement, with no parameters. Table
                        // and column names cannot be bound as parameters anyway, and none of this
                        // text comes from input.
                        command.CommandText = query;
                        // Runs the DDL at once. No transaction is open, so SQLite commits the
                        // statement by itself, and the table is on disk when this returns.
                        command.ExecuteNonQuery();
                    }
                }

                // StocksTwo repeats StocksOne column for column: 274 columns with the same names,
                // types and order. The three stock definitions are separate strings, so a column
                // added to one is not added to the others.
                String[] stocksTwoQuery = new String[]{

                "CREATE TABLE IF NOT EXISTS [StocksTwo] (_id INTEGER PRIMARY KEY ASC, " +
                "Filename NTEXT, Sign NTEXT, Stockcode NTEXT, Broker NTEXT, " +
                "CreateDate NTEXT, CreateDateString NTEXT, CreateDateYear NTEXT, CreateDateMonth NTEXT, CreateDateYearMonth NTEXT, " +
                "ModifiedDate NTEXT, ModifiedDateString NTEXT, ModifiedDateYear NTEXT, ModifiedDateMonth NTEXT, ModifiedDateYearMonth NTEXT, " +
                "ClosedDate NTEXT, ClosedDateString NTEXT, ClosedDateYear NTEXT, ClosedDateMonth NTEXT, ClosedDateYearMonth NTEXT, " +
                "Notes NTEXT, Openclose NTEXT, Type NTEXT, Strategy NTEXT, " +
                "Gainlossstatus NTEXT, Gainlossamount NTEXT, Gainlossperc NTEXT, Sharesbought NTEXT, Sharesonhand NTEXT, Totalbuyave NTEXT, " +
                "Totalbuyamount NTEXT, Totalsellave NTEXT, Totalsellamount NTEXT, Fees NTEXT, Targetprice NTEXT, Targetperc NTEXT, " +
                "Cutprice NTEXT, Cutperc NTEXT, Brokername NTEXT, Strategyname NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, " +
                "ExtraH INTEGER, ExtraI INTEGER, ExtraJ INTEGER, " +

                "Buyshare1 NTEXT, Buyprice1 NTEXT, Buyave1 NTEXT, Buydate1 NTEXT, " +
                "Buynotes1 NTEXT, Buyemo1 NTEXT, Buyextraa1 NTEXT, Buyextrab1 NTEXT, " +

                "Buyshare2 NTEXT, Buyprice2 NTEXT, Buyave2 NTEXT, Buydate2 NTEXT, " +
                "Buynotes2 NTEXT, Buyemo2 NTEXT, Buyextraa2 NTEXT, Buyextrab2 NTEXT, " +

                "Buyshare3 NTEXT, Buyprice3 NTEXT, Buyave3 NTEXT, Buydate3 NTEXT, " +
                "Buynotes3 NTEXT, Buyemo3 NTEXT, Buyextraa3 NTEXT, Buyextrab3 NTEXT, " +

                "Buyshare4 NTEXT, Buyprice4 NTEXT, Buyave4 NTEXT, Buydate4 NTEXT, " +
                "Buynotes4 NTEXT, Buyemo4 NTEXT, Buyextraa4 NTEXT, Buyextrab4 NTEXT, " +

                "Buyshare5 NTEXT, Buyprice5 NTEXT, Buyave5 NTEXT, Buydate5 NTEXT, " +
                "Buynotes5 NTEXT, Buyemo5 NTEXT, Buyextraa5 NTEXT, Buyextrab5 NTEXT, " +

                "Buyshare6 NTEXT, Buyprice6 NTEXT, Buyave6 NTEXT, Buydate6 NTEXT, " +
                "Buynotes6 NTEXT, Buyemo6 NTEXT, Buyextraa6 NTEXT, Buyextrab6 NTEXT, " +

                "Buyshare7 NTEXT, Buyprice7 NTEXT, Buyave7 NTEXT, Buydate7 NTEXT, " +
                "Buynotes7 NTEXT, Buyemo7 NTEXT, Buyextraa7 NTEXT, Buyextrab7 NTEXT, " +

                "Buyshare8 NTEXT, Buyprice8 NTEXT, Buyave8 NTEXT, Buydate8 NTEXT, " +
                "Buynotes8 NTEXT, Buyemo8 NTEXT, Buyextraa8 NTEXT, Buyextrab8 NTEXT, " +

                "Buyshare9 NTEXT, Buyprice9 NTEXT, Buyave9 NTEXT, Buydate9 NTEXT, " +
                "Buynotes9 NTEXT, Buyemo9 NTEXT, Buyextraa9 NTEXT, Buyextrab9 NTEXT, " +

                "Buyshare10 NTEXT, Buyprice10 NTEXT, Buyave10 NTEXT, Buydate10 NTEXT, " +
                "Buynotes10 NTEXT, Buyemo10 NTEXT, Buyextraa10 NTEXT, Buyextrab10 NTEXT, " +

                "Buyshare11 NTEXT, Buyprice11 NTEXT, Buyave11 NTEXT, Buydate11 NTEXT, " +
                "Buynotes11 NTEXT, Buyemo11 NTEXT, Buyextraa11 NTEXT, Buyextrab11 NTEXT, " +

                "Buyshare12 NTEXT, Buyprice12 NTEXT, Buyave12 NTEXT, Buydate12 NTEXT, " +
                "Buynotes12 NTEXT, Buyemo12 NTEXT, Buyextraa12 NTEXT, Buyextrab12 NTEXT, " +

                "Buyshare13 NTEXT, Buyprice13 NTEXT, Buyave13 NTEXT, Buydate13 NTEXT, " +
                "Buynotes13 NTEXT, Buyemo13 NTEXT, Buyextraa13 NTEXT, Buyextrab13 NTEXT, " +

                "Buyshare14 NTEXT, Buyprice14 NTEXT, Buyave14 NTEXT, Buydate14 NTEXT, " +
                "Buynotes14 NTEXT, Buyemo14 NTEXT, Buyextraa14 NTEXT, Buyextrab14 NTEXT, " +

                "Sellshare1 NTEXT, Sellprice1 NTEXT, Sellave1 NTEXT, Selldate1 NTEXT, " +
                "Sellnotes1 NTEXT, Sellemo1 NTEXT, Sellextraa1 NTEXT, Sellextrab1 NTEXT, " +

                "Sellshare2 NTEXT, Sellprice2 NTEXT, Sellave2 NTEXT, Selldate2 NTEXT, " +
                "Sellnotes2 NTEXT, Sellemo2 NTEXT, Sellextraa2 NTEXT, Sellextrab2 NTEXT, " +

                "Sellshare3 NTEXT, Sellprice3 NTEXT, Sellave3 NTEXT, Selldate3 NTEXT, " +
                "Sellnotes3 NTEXT, Sellemo3 NTEXT, Sellextraa3 NTEXT, Sellextrab3 NTEXT, " +

                "Sellshare4 NTEXT, Sellprice4 NTEXT, Sellave4 NTEXT, Selldate4 NTEXT, " +
                "Sellnotes4 NTEXT, Sellemo4 NTEXT, Sellextraa4 NTEXT, Sellextrab4 NTEXT, " +

                "Sellshare5 NTEXT, Sellprice5 NTEXT, Sellave5 NTEXT, Selldate5 NTEXT, " +
                "Sellnotes5 NTEXT, Sellemo5 NTEXT, Sellextraa5 NTEXT, Sellextrab5 NTEXT, " +

                "Sellshare6 NTEXT, Sellprice6 NTEXT, Sellave6 NTEXT, Selldate6 NTEXT, " +
                "Sellnotes6 NTEXT, Sellemo6 NTEXT, Sellextraa6 NTEXT, Sellextrab6 NTEXT, " +

                "Sellshare7 NTEXT, Sellprice7 NTEXT, Sellave7 NTEXT, Selldate7 NTEXT, " +
                "Sellnotes7 NTEXT, Sellemo7 NTEXT, Sellextraa7 NTEXT, Sellextrab7 NTEXT, " +

                "Sellshare8 NTEXT, Sellprice8 NTEXT, Sellave8 NTEXT, Selldate8 NTEXT, " +
                "Sellnotes8 NTEXT, Sellemo8 NTEXT, Sellextraa8 NTEXT, Sellextrab8 NTEXT, " +

                "Sellshare9 NTEXT, Sellprice9 NTEXT, Sellave9 NTEXT, Selldate9 NTEXT, " +
                "Sellnotes9 NTEXT, Sellemo9 NTEXT, Sellextraa9 NTEXT, Sellextrab9 NTEXT, " +

                "Sellshare10 NTEXT, Sellprice10 NTEXT, Sellave10 NTEXT, Selldate10 NTEXT, " +
                "Sellnotes10 NTEXT, Sellemo10 NTEXT, Sellextraa10 NTEXT, Sellextrab10 NTEXT, " +

                "Sellshare11 NTEXT, Sellprice11 NTEXT, Sellave11 NTEXT, Selldate11 NTEXT, " +
                "Sellnotes11 NTEXT, Sellemo11 NTEXT, Sellextraa11 NTEXT, Sellextrab11 NTEXT, " +

                "Sellshare12 NTEXT, Sellprice12 NTEXT, Sellave12 NTEXT, Selldate12 NTEXT, " +
                "Sellnotes12 NTEXT, Sellemo12 NTEXT, Sellextraa12 NTEXT, Sellextrab12 NTEXT, " +

                "Sellshare13 NTEXT, Sellprice13 NTEXT, Sellave13 NTEXT, Selldate13 NTEXT, " +
                "Sellnotes13 NTEXT, Sellemo13 NTEXT, Sellextraa13 NTEXT, Sellextrab13 NTEXT, " +

                "Sellshare14 NTEXT, Sellprice14 NTEXT, Sellave14 NTEXT, Selldate14 NTEXT, " +
                "Sellnotes14 NTEXT, Sellemo14 NTEXT, Sellextraa14 NTEXT, Sellextrab14 NTEXT  ); "

                };

                // An exception here stops the constructor before StocksThree and every later table
                // are created. Per the first-run note, those tables then stay missing on later
                // runs.
                foreach (String query in stocksTwoQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // stocks 3
                String[] stocksThreeQuery = new String[]{

                "CREATE TABLE IF NOT EXISTS [StocksThree] (_id INTEGER PRIMARY KEY ASC, " +
                "Filename NTEXT, Sign NTEXT, Stockcode NTEXT, Broker NTEXT, " +
                "CreateDate NTEXT, CreateDateString NTEXT, CreateDateYear NTEXT, CreateDateMonth NTEXT, CreateDateYearMonth NTEXT, " +
                "ModifiedDate NTEXT, ModifiedDateString NTEXT, ModifiedDateYear NTEXT, ModifiedDateMonth NTEXT, ModifiedDateYearMonth NTEXT, " +
                "ClosedDate NTEXT, ClosedDateString NTEXT, ClosedDateYear NTEXT, ClosedDateMonth NTEXT, ClosedDateYearMonth NTEXT, " +
                "Notes NTEXT, Openclose NTEXT, Type NTEXT, Strategy NTEXT, " +
                "Gainlossstatus NTEXT, Gainlossamount NTEXT, Gainlossperc NTEXT, Sharesbought NTEXT, Sharesonhand NTEXT, Totalbuyave NTEXT, " +
                "Totalbuyamount NTEXT, Totalsellave NTEXT, Totalsellamount NTEXT, Fees NTEXT, Targetprice NTEXT, Targetperc NTEXT, " +
                "Cutprice NTEXT, Cutperc NTEXT, Brokername NTEXT, Strategyname NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, " +
                "ExtraH INTEGER, ExtraI INTEGER, ExtraJ INTEGER, " +

                "Buyshare1 NTEXT, Buyprice1 NTEXT, Buyave1 NTEXT, Buydate1 NTEXT, " +
                "Buynotes1 NTEXT, Buyemo1 NTEXT, Buyextraa1 NTEXT, Buyextrab1 NTEXT, " +

                "Buyshare2 NTEXT, Buyprice2 NTEXT, Buyave2 NTEXT, Buydate2 NTEXT, " +
                "Buynotes2 NTEXT, Buyemo2 NTEXT, Buyextraa2 NTEXT, Buyextrab2 NTEXT, " +

                "Buyshare3 NTEXT, Buyprice3 NTEXT, Buyave3 NTEXT, Buydate3 NTEXT, " +
                "Buynotes3 NTEXT, Buyemo3 NTEXT, Buyextraa3 NTEXT, Buyextrab3 NTEXT, " +

                "Buyshare4 NTEXT, Buyprice4 NTEXT, Buyave4 NTEXT, Buydate4 NTEXT, " +
                "Buynotes4 NTEXT, Buyemo4 NTEXT, Buyextraa4 NTEXT, Buyextrab4 NTEXT, " +

                "Buyshare5 NTEXT, Buyprice5 NTEXT, Buyave5 NTEXT, Buydate5 NTEXT, " +
                "Buynotes5 NTEXT, Buyemo5 NTEXT, Buyextraa5 NTEXT, Buyextrab5 NTEXT, " +

                "Buyshare6 NTEXT, Buyprice6 NTEXT, Buyave6 NTEXT, Buydate6 NTEXT, " +
                "Buynotes6 NTEXT, Buyemo6 NTEXT, Buyextraa6 NTEXT, Buyextrab6 NTEXT, " +

                "Buyshare7 NTEXT, Buyprice7 NTEXT, Buyave7 NTEXT, Buydate7 NTEXT, " +
                "Buynotes7 NTEXT, Buyemo7 NTEXT, Buyextraa7 NTEXT, Buyextrab7 NTEXT, " +

                "Buyshare8 NTEXT, Buyprice8 NTEXT, Buyave8 NTEXT, Buydate8 NTEXT, " +
                "Buynotes8 NTEXT, Buyemo8 NTEXT, Buyextraa8 NTEXT, Buyextrab8 NTEXT, " +

                "Buyshare9 NTEXT, Buyprice9 NTEXT, Buyave9 NTEXT, Buydate9 NTEXT, " +
                "Buynotes9 NTEXT, Buyemo9 NTEXT, Buyextraa9 NTEXT, Buyextrab9 NTEXT, " +

                "Buyshare10 NTEXT, Buyprice10 NTEXT, Buyave10 NTEXT, Buydate10 NTEXT, " +
                "Buynotes10 NTEXT, Buyemo10 NTEXT, Buyextraa10 NTEXT, Buyextrab10 NTEXT, " +

                "Buyshare11 NTEXT, Buyprice11 NTEXT, Buyave11 NTEXT, Buydate11 NTEXT, " +
                "Buynotes11 NTEXT, Buyemo11 NTEXT, Buyextraa11 NTEXT, Buyextrab11 NTEXT, " +

                "Buyshare12 NTEXT, Buyprice12 NTEXT, Buyave12 NTEXT, Buydate12 NTEXT, " +
                "Buynotes12 NTEXT, Buyemo12 NTEXT, Buyextraa12 NTEXT, Buyextrab12 NTEXT, " +

                "Buyshare13 NTEXT, Buyprice13 NTEXT, Buyave13 NTEXT, Buydate13 NTEXT, " +
                "Buynotes13 NTEXT, Buyemo13 NTEXT, Buyextraa13 NTEXT, Buyextrab13 NTEXT, " +

                "Buyshare14 NTEXT, Buyprice14 NTEXT, Buyave14 NTEXT, Buydate14 NTEXT, " +
                "Buynotes14 NTEXT, Buyemo14 NTEXT, Buyextraa14 NTEXT, Buyextrab14 NTEXT, " +

                "Sellshare1 NTEXT, Sellprice1 NTEXT, Sellave1 NTEXT, Selldate1 NTEXT, " +
                "Sellnotes1 NTEXT, Sellemo1 NTEXT, Sellextraa1 NTEXT, Sellextrab1 NTEXT, " +

                "Sellshare2 NTEXT, Sellprice2 NTEXT, Sellave2 NTEXT, Selldate2 NTEXT, " +
                "Sellnotes2 NTEXT, Sellemo2 NTEXT, Sellextraa2 NTEXT, Sellextrab2 NTEXT, " +

                "Sellshare3 NTEXT, Sellprice3 NTEXT, Sellave3 NTEXT, Selldate3 NTEXT, " +
                "Sellnotes3 NTEXT, Sellemo3 NTEXT, Sellextraa3 NTEXT, Sellextrab3 NTEXT, " +

                "Sellshare4 NTEXT, Sellprice4 NTEXT, Sellave4 NTEXT, Selldate4 NTEXT, " +
                "Sellnotes4 NTEXT, Sellemo4 NTEXT, Sellextraa4 NTEXT, Sellextrab4 NTEXT, " +

                "Sellshare5 NTEXT, Sellprice5 NTEXT, Sellave5 NTEXT, Selldate5 NTEXT, " +
                "Sellnotes5 NTEXT, Sellemo5 NTEXT, Sellextraa5 NTEXT, Sellextrab5 NTEXT, " +

                "Sellshare6 NTEXT, Sellprice6 NTEXT, Sellave6 NTEXT, Selldate6 NTEXT, " +
                "Sellnotes6 NTEXT, Sellemo6 NTEXT, Sellextraa6 NTEXT, Sellextrab6 NTEXT, " +

                "Sellshare7 NTEXT, Sellprice7 NTEXT, Sellave7 NTEXT, Selldate7 NTEXT, " +
                "Sellnotes7 NTEXT, Sellemo7 NTEXT, Sellextraa7 NTEXT, Sellextrab7 NTEXT, " +

                "Sellshare8 NTEXT, Sellprice8 NTEXT, Sellave8 NTEXT, Selldate8 NTEXT, " +
                "Sellnotes8 NTEXT, Sellemo8 NTEXT, Sellextraa8 NTEXT, Sellextrab8 NTEXT, " +

                "Sellshare9 NTEXT, Sellprice9 NTEXT, Sellave9 NTEXT, Selldate9 NTEXT, " +
                "Sellnotes9 NTEXT, Sellemo9 NTEXT, Sellextraa9 NTEXT, Sellextrab9 NTEXT, " +

                "Sellshare10 NTEXT, Sellprice10 NTEXT, Sellave10 NTEXT, Selldate10 NTEXT, " +
                "Sellnotes10 NTEXT, Sellemo10 NTEXT, Sellextraa10 NTEXT, Sellextrab10 NTEXT, " +

                "Sellshare11 NTEXT, Sellprice11 NTEXT, Sellave11 NTEXT, Selldate11 NTEXT, " +
                "Sellnotes11 NTEXT, Sellemo11 NTEXT, Sellextraa11 NTEXT, Sellextrab11 NTEXT, " +

                "Sellshare12 NTEXT, Sellprice12 NTEXT, Sellave12 NTEXT, Selldate12 NTEXT, " +
                "Sellnotes12 NTEXT, Sellemo12 NTEXT, Sellextraa12 NTEXT, Sellextrab12 NTEXT, " +

                "Sellshare13 NTEXT, Sellprice13 NTEXT, Sellave13 NTEXT, Selldate13 NTEXT, " +
                "Sellnotes13 NTEXT, Sellemo13 NTEXT, Sellextraa13 NTEXT, Sellextrab13 NTEXT, " +

                "Sellshare14 NTEXT, Sellprice14 NTEXT, Sellave14 NTEXT, Selldate14 NTEXT, " +
                "Sellnotes14 NTEXT, Sellemo14 NTEXT, Sellextraa14 NTEXT, Sellextrab14 NTEXT  ); "

                };

                // StocksThree is the third copy of the same 274-column layout. With it, the three
                // stock tables exist before any of the lookup or summary tables that follow.
                foreach (String query in stocksThreeQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // BrokerTable has _id, Date and the twelve columns BrokerA to BrokerL, 14 columns
                // in all. Up to twelve values therefore sit side by side in one row rather than
                // one per row, and a thirteenth would need a new column.
                String[] brokerTableQuery = new String[]{
                    "CREATE TABLE IF NOT EXISTS [BrokerTable] (_id INTEGER PRIMARY KEY ASC, Date NTEXT, " +
                    "BrokerA NTEXT, BrokerB NTEXT, BrokerC NTEXT, BrokerD NTEXT, " +
                    "BrokerE NTEXT, BrokerF NTEXT, BrokerG NTEXT, BrokerH NTEXT, " +
                    "BrokerI NTEXT, BrokerJ NTEXT, BrokerK NTEXT, BrokerL NTEXT);"
                };


                // This loop runs only after all three stock tables were created without error.
                foreach (String query in brokerTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // TypeTable uses the same side-by-side shape with TypeA to TypeJ after _id and
                // Date, 12 columns in all.
                String[] typeTableQuery = new String[]{
                    "CREATE TABLE IF NOT EXISTS [TypeTable] (_id INTEGER PRIMARY KEY ASC, Date NTEXT, " +
                    "TypeA NTEXT, TypeB NTEXT, TypeC NTEXT, TypeD NTEXT, " +
                    "TypeE NTEXT, TypeF NTEXT, TypeG NTEXT, TypeH NTEXT, " +
                    "TypeI NTEXT, TypeJ NTEXT);"
                };


                // Creates TypeTable on the shared connection, like the loops around it.
                foreach (String query in typeTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }



                // StrategyTable holds StrategyA to StrategyT, twenty value columns, or 22 with _id
                // and Date. It is the widest of these side-by-side lists.
                String[] strategyTableQuery = new String[]{
                    "CREATE TABLE IF NOT EXISTS [StrategyTable] (_id INTEGER PRIMARY KEY ASC, Date NTEXT, " +
                    "StrategyA NTEXT, StrategyB NTEXT, StrategyC NTEXT, StrategyD NTEXT, StrategyE NTEXT, StrategyF NTEXT, StrategyG NTEXT, " +
                    "StrategyH NTEXT, StrategyI NTEXT, StrategyJ NTEXT, StrategyK NTEXT, StrategyL NTEXT, StrategyM NTEXT, " +
                    "StrategyN NTEXT, StrategyO NTEXT, StrategyP NTEXT, StrategyQ NTEXT, StrategyR NTEXT, StrategyS NTEXT, StrategyT NTEXT);"
                };


                // Creates StrategyTable; it runs after TypeTable and before WatchListTable.
                foreach (String query in strategyTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // Unlike the tables around it, WatchListTable has no Date column. It has _id, Name
                // and ExtraA to ExtraI, 11 columns, all text apart from _id.
                String[] watchListTableQuery = new String[]{
                    "CREATE TABLE IF NOT EXISTS [WatchListTable] (_id INTEGER PRIMARY KEY ASC, Name NTEXT, " +
                    "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, " +
                    "ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates WatchListTable, the last of the lookup-style tables before the summary
                // tables.
                foreach (String query in watchListTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // MonthTable
                String[] monthTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [MonthlyTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Year NTEXT, Month NTEXT, NetProfit NTEXT, NetGain NTEXT, NetLoss NTEXT, " +
                "Wins NTEXT, Loss NTEXT, Trades NTEXT, Winrate NTEXT, "+
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, " +
                "ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT, ExtraJ NTEXT);"
                };

                // Creates MonthlyTable, which has 21 columns: _id, Date, Year, Month, seven result
                // columns and ExtraA to ExtraJ. Year and Month are text, so ordering by Month in
                // SQL puts '10' before '2' unless the stored values are zero-padded.
                foreach (String query in monthTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }





                // YearTable
                String[] yearTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [YearlyTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Year NTEXT, Month NTEXT, NetProfit NTEXT, NetGain NTEXT, NetLoss NTEXT, " +
                "Wins NTEXT, Loss NTEXT, Trades NTEXT, Winrate NTEXT, "+
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, " +
                "ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT, ExtraJ NTEXT);"
                };

                // YearlyTable has exactly the MonthlyTable columns, Month included, 21 in all. The
                // two definitions are independent strings, so keeping them alike takes an edit to
                // both.
                foreach (String query in yearTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }

                // Money Table
                String[] moneyTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [MoneyTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, DateYear NTEXT, DateMonth NTEXT, DateYearMonth NTEXT, " +
                "DateStart NTEXT, DateEnd NTEXT, Amount NTEXT, Type NTEXT, Fees NTEXT, Net NTEXT, Notes NTEXT, StockCode NTEXT, " +
                "DateDivA NTEXT, DateDivB NTEXT, DateDivC NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates MoneyTable with 25 columns: the date split into Date, DateYear,
                // DateMonth and DateYearMonth, then DateStart to StockCode, DateDivA to DateDivC
                // and ExtraA to ExtraI. Amount, Fees and Net are separate text columns, so the
                // schema does not derive Net from the other two; Net holds whatever the writer
                // stores.
                foreach (String query in moneyTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }



                // Money Table Two
                String[] moneyTableTwoQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [MoneyTableTwo] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, DateYear NTEXT, DateMonth NTEXT, DateYearMonth NTEXT, " +
                "DateStart NTEXT, DateEnd NTEXT, Amount NTEXT, Type NTEXT, Fees NTEXT, Net NTEXT, Notes NTEXT, StockCode NTEXT, " +
                "DateDivA NTEXT, DateDivB NTEXT, DateDivC NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // MoneyTableTwo uses the MoneyTable statement with only the table name changed, 25
                // columns. An edit to one of the two definitions does not carry over to the other.
                foreach (String query in moneyTableTwoQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }




                // A Table
                String[] aTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [ATable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // ATable through HTable each get the same 12 columns: _id, Date, Name and ExtraA
                // to ExtraI, all text apart from _id. This loop creates ATable.
                foreach (String query in aTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // B Table
                String[] bTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [BTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates BTable with the same 12-column layout as ATable.
                foreach (String query in bTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // C Table
                String[] cTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [CTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates CTable, again with the 12-column layout and its own copy of the
                // statement text.
                foreach (String query in cTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // D Table
                String[] dTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [DTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates DTable with the same 12 columns; it runs after CTable on the shared
                // connection.
                foreach (String query in dTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // E Table
                String[] eTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [ETable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates ETable, the fifth table with the 12-column layout.
                foreach (String query in eTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }



                // F Table
                String[] fTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [FTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates FTable; a throw here leaves GTable, HTable, JTable and XTable uncreated
                // on the first run, and the later-run path adds back only the last two.
                foreach (String query in fTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }




                // G Table
                String[] gTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [GTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates GTable with the same 12 columns as ATable.
                foreach (String query in gTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // H Table
                String[] hTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [HTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT);"
                };

                // Creates HTable, the last table with the 12-column layout; the tables after it
                // are wider.
                foreach (String query in hTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }



                // J Table
                String[] jTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [JTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT, " +
                "ExtraJ NTEXT, ExtraK NTEXT, ExtraL NTEXT, ExtraM NTEXT, ExtraN NTEXT, ExtraO NTEXT, ExtraP NTEXT, ExtraQ NTEXT, ExtraR NTEXT);"
                };

                // JTable widens the layout to ExtraA through ExtraR, 21 columns. Its statement is
                // repeated on the later-run path, and only there does it reach databases made
                // before JTable existed. The two copies need to keep the same column list, because
                // IF NOT EXISTS never alters a table that is already present.
                foreach (String query in jTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }


                // X Table
                String[] xTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [XTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT, " +
                "ExtraJ NTEXT, ExtraK NTEXT, ExtraL NTEXT, ExtraM NTEXT, ExtraN NTEXT, ExtraO NTEXT, ExtraP NTEXT, ExtraQ NTEXT, ExtraR NTEXT);"
                };

                // XTable has the same 21 columns as JTable and is also repeated on the later-run
                // path. It is the last first-run table, so once this loop returns, every table of
                // this path exists.
                foreach (String query in xTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }

            }
            // already exist
            else {


                // Later-run path. It is taken when the file already holds HTable, so the earlier
                // tables are there and only JTable and XTable are ensured here.
                connection = new SqliteConnection("Data Source=" + dbPath);
                // Opens the database the same way as the first-run path. This connection also
                // stays open after the constructor returns.
                connection.Open();



                //  JTable
                String[] jTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [JTable] (" +
                    "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                    "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT, " +
                    "ExtraJ NTEXT, ExtraK NTEXT, ExtraL NTEXT, ExtraM NTEXT, ExtraN NTEXT, ExtraO NTEXT, ExtraP NTEXT, ExtraQ NTEXT, ExtraR NTEXT);"
                 };

                // On a database made before JTable existed this adds the table; on any other it
                // changes nothing, and a JTable already on disk keeps whatever columns it has.
                foreach (String query in jTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }



                // XTable
                String[] xTableQuery = new String[]{
                "CREATE TABLE IF NOT EXISTS [XTable] (" +
                "_id INTEGER PRIMARY KEY ASC, Date NTEXT, Name NTEXT, " +
                "ExtraA NTEXT, ExtraB NTEXT, ExtraC NTEXT, ExtraD NTEXT, ExtraE NTEXT, ExtraF NTEXT, ExtraG NTEXT, ExtraH NTEXT, ExtraI NTEXT, " +
                "ExtraJ NTEXT, ExtraK NTEXT, ExtraL NTEXT, ExtraM NTEXT, ExtraN NTEXT, ExtraO NTEXT, ExtraP NTEXT, ExtraQ NTEXT, ExtraR NTEXT);"

                };

                // xTableQuery creates XTable with the same 21 columns as the first-run definition.
                // It runs after JTable on every later start, so each start costs these two
                // statements and nothing more.
                foreach (String query in xTableQuery)
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        command.ExecuteNonQuery();
                    }
                }

            }

            // Runs on both paths once the tables are ensured. It writes stockString, which the
            // constructor sets only in its declaration, followed by a line end.
            Console.WriteLine(stockString);

        }
    }
}
