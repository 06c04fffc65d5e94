/*
 * Calls Manager's database methods directly, with no screen. It covers trades saved, updated and
 * filtered into open, monthly, broker and date lists, as well as notes, purchase records, yearly
 * rows and strategies. Values are stored as the formatted text the screens use, such as "1,000"
 * and "10.00", and read back unchanged.
 */
using System;
using System.Linq;
using Miratix.Core;
using Xunit;

namespace Miratix.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Builds a COL trade of 1,000 bought at 10.00 and sold at 12.00. A closing month "202401"
        /// gives a closing date "20240115"; an open trade has no sell shares and no closing dates.
        /// </summary>
        static Stock Trade(string code, string status, string closedYearMonth)
        {
            return new Stock
            {
                Filename = code, Gainlossstatus = status, Brokername = "COL", ClosedDateYearMonth = closedYearMonth,
                ClosedDateString = closedYearMonth == null ? null : closedYearMonth + "15",
                Buyshare1 = "1,000", Buyprice1 = "10.00", Sellshare1 = status == "open" ? null : "1,000", Sellprice1 = "12.00",
            };
        }

        [Fact]
        public void SavedTradeReadsBackAsLatestAndUpdatesInPlace()
        {
            Manager.SaveStock(Trade("SAVE1", "gain", "202401"));
            // GetLatest gives the trade just saved.
            Stock latest = Manager.GetLatest();
            Assert.Equal("SAVE1", latest.Filename);
            Assert.Equal("1,000", latest.Buyshare1);
            Assert.Equal("12.00", latest.Sellprice1);
            Assert.Equal("COL", Manager.GetStock(latest.ID).Brokername);

            latest.Buyprice1 = "11.00";
            // The object keeps the ID it was read with, so saving it again updates that row
            // instead of adding one.
            Manager.SaveStock(latest);
            Assert.Equal("11.00", Manager.GetStock(latest.ID).Buyprice1);
            Assert.Equal(1, Manager.GetStocks().Count(s => s.Filename == "SAVE1"));
        }

        [Fact]
        public void OpenClosedAndMonthlyListsFilter()
        {
            Manager.SaveStock(Trade("OPEN1", "open", null));
            Manager.SaveStock(Trade("MON1", "loss", "202302"));
            Assert.Contains(Manager.GetStocksOpen(), s => s.Filename == "OPEN1");
            Assert.DoesNotContain(Manager.GetStocksOpen(), s => s.Filename == "MON1");
            // Monthly lists key on "yyyyMM" text, so "202302" finds the trade and "2023-02" finds
            // nothing.
            Assert.Equal(new[] { "MON1" }, Manager.GetStocksMonthly("202302").Select(s => s.Filename).ToArray());
            Assert.Contains(Manager.GetStocksMonthlyPDF("202302"), s => s.Filename == "MON1");
            Assert.Empty(Manager.GetStocksMonthly("2023-02"));
            Assert.Empty(Manager.GetStocksMonthlyPDF("2023-02"));

            // This trade sets Broker, the full name, rather than Brokername, and has no dates;
            // both lists still include it for a start of 2000-01-01.
            Manager.SaveStock(new Stock { Filename = "BRK1", Broker = "COL Financial", Gainlossstatus = "open" });
            Assert.Contains(Manager.GetStocksStartFromBroker("2000-01-01", "COL Financial"), s => s.Filename == "BRK1");
            Assert.Contains(Manager.GetStocksStartFrom("2000-01-01"), s => s.Filename == "BRK1");
        }

        [Fact]
        public void NoteIsSavedListedUpdatedAndDeleted()
        {
            Manager.SaveNote(new Note { Name = "Plan", Body = "Buy the dip", Color = "Blue", Pin = "1" });
            Note note = Manager.GetNotes().Single(n => n.Name == "Plan");
            Assert.Equal("Buy the dip", note.Body);
            // Color "Blue" is what puts the note in GetNotesBlue.
            Assert.Contains(Manager.GetNotesBlue(), n => n.ID == note.ID);

            note.Body = "Sold";
            Manager.SaveNote(note);
            Assert.Equal("Sold", Manager.GetNote(note.ID).Body);
            // DeleteNote returns the number of rows removed, 1 here.
            Assert.Equal(1, Manager.DeleteNote(note.ID));
            Assert.DoesNotContain(Manager.GetNotes(), n => n.ID == note.ID);
        }

        [Fact]
        public void PurchaseRecordAndYearlyRowReadBack()
        {
            var when = new DateTime(2024, 3, 4, 5, 6, 7);
            Manager.SaveExtraa(new Extraa { Isteyt = "Pending", Pradakaydi = "monthly", Deytyutisi = when, Deytlokkal = when });
            Extraa record = Manager.GetLatestExtraa();
            Assert.Equal("Pending", record.Isteyt);
            // The date round-trips exactly, down to the second.
            Assert.Equal(when, record.Deytyutisi);

            Manager.SaveYearly(new Yearly { Year = "2023", Month = "12", NetProfit = "100", Number = 1 });
            // Single throws if any other row has Year "2023".
            Yearly year = Manager.GetYearlys().Single(y => y.Year == "2023");
            Assert.Equal("12", year.Month);
        }

        [Fact]
        public void StrategyNamesSave()
        {
            Manager.SaveStrategy(new Strategy { StrategyA = "Breakout", StrategyK = "Buy above resistance" });
            // GetLatestStrategy returns the row just saved.
            Assert.Equal("Buy above resistance", Manager.GetLatestStrategy().StrategyK);
        }

        [Fact]
        public void ReopeningAnExistingFileKeepsItsData()
        {
            Manager.SaveStock(Trade("KEEP1", "open", null));
            // A second StockDatabase on the same file sees rows saved through Manager.
            var again = new StockDatabase(Manager.DatabaseFilePath);
            Assert.Contains(again.GetStocks(), s => s.Filename == "KEEP1");
            // An empty file at the path, as an interrupted first run leaves, still gets every table.
            Assert.Empty(new StockDatabase(System.IO.Path.GetTempFileName()).GetStocks());
        }
    }
}
