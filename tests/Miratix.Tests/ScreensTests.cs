/*
 * Walks the main screens through the UI host: settings slots feeding a new trade, the trading
 * journal list, the watchlist, the notepad, buying power and the annual report. Each test starts
 * the app itself. Drawer opens the side menu and picks an entry, and SaveSettings names the first
 * broker slot, which the journal and trade screens then show.
 */
using System.Linq;
using Android.App;
using Miratix.Core;
using Xunit;

namespace Miratix.Tests
{
    public class ScreensTests
    {
        static void Drawer(string title)
        {
            Host.Tap("climage");
            Host.Menu(title);
        }

        static void Start()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
        }

        // Names a broker in Settings, then goes back.
        static void SaveSettings()
        {
            Drawer("Settings");
            Host.Type("setbroker1", "Alpha Securities");
            Host.Tap("btnsavesettings");
            Host.Back();
        }

        [Fact]
        public void BrokerSavedInSettingsIsOfferedWhenSavingATrade()
        {
            // The free version saves only while fewer than 3 trades are closed.
            foreach (StockList closed in Manager.GetStocks().Where(st => st.Gainlossstatus != "open"))
            {
                Manager.DeleteStock(closed.ID);
            }
            Start();
            // The first broker is named before the others, so the broker list shown on save starts
            // with it.
            SaveSettings();
            // Empty slots are filled on save, so a picked position is the slot read back.
            Drawer("Settings");
            Host.Type("setbroker2", "");
            Host.Type("setbroker3", "Gamma Securities");
            Host.Type("setsetup1", "Breakout");
            Host.Type("setsetup2", "");
            Host.Type("setsetup3", "Gap up");
            Host.Type("setdetail3", "Buy the opening gap");
            Host.Tap("btnsavesettings");
            // Broker slot 3 moves into the empty slot 2, and setup 3 and detail 3 move into slot
            // 2, which leaves setup 3 empty.
            Assert.Equal(("Gamma Securities", "Gap up", "Buy the opening gap", ""),
                (Host.Text("setbroker2"), Host.Text("setsetup2"), Host.Text("setdetail2"), Host.Text("setsetup3")));
            Host.Back();
            Host.Tap("btnoption");
            Host.Menu("New");
            Host.Button("positive");
            Host.Tap("btndown");
            Host.Type("tvstockcode", "SET1");
            Host.Back();
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Host.Tap("btnsetup");
            // Item 1 is the second setup, Gap up, now in slot 2, and the setup view is expected to
            // show its detail.
            Host.Item(1);
            Host.Tap("tvsetup");
            Assert.Contains("Buy the opening gap", Host.Screen());
            Host.Button("positive");
            Host.Tap("btnoption");
            Host.Menu("Save");
            // Only the two named brokers are offered, and picking item 1 stores Gamma Securities.
            Assert.Contains("item 0: Alpha Securities\n  item 1: Gamma Securities", Host.Screen());
            Host.Item(1);

            // Restarting and reopening the trade from the journal checks that the broker and setup
            // were saved, not just shown.
            Start();
            Drawer("Trading Journal");
            Host.Button("positive");
            // Row 0 is expected to be this trade, at the top of the journal list.
            Host.Row("recyclerView", 0);
            Host.Tap("btndown");
            Assert.Equal(("SET1", "Gamma Securities", "Gap up"), (Host.Text("tvstockcode"), Host.Text("tvbroker"), Host.Text("tvsetup")));
            Host.Tap("btnoption");
            Host.Menu("Save");
            // Saving the reopened trade again must update it, leaving exactly one SET1 row.
            Assert.Single(Manager.GetStocks(), st => st.Filename == "SET1");
        }

        [Fact]
        public void SavedTradeIsListedAndOpensWithItsRows()
        {
            // 2,000 shares at 5 come to 10,000, and the expected net amount is 10,029.5000, which
            // is 29.50 above that.
            Manager.SaveStock(new Stock { Filename = "LIST1", Broker = "0", Brokername = "Alpha Securities", Strategy = "", Gainlossstatus = "open", Buyshare1 = "2,000", Buyprice1 = "5" });
            Start();
            SaveSettings();
            Drawer("Trading Journal");
            Host.Button("positive");
            Assert.Contains("transstockcode TextView \"LIST1\"", Host.Screen());

            Host.Row("recyclerView", 0);
            Host.Tap("btndown");
            Assert.Equal("LIST1", Host.Text("tvstockcode"));
            Assert.Equal("Alpha Securities", Host.Text("tvbroker"));
            Assert.Equal("2,000", Host.Text("buyshares1"));
            Assert.Equal("10,029.5000", Host.Text("buynetamount1"));
        }

        [Fact]
        public void WatchEntryIsAddedAndListed()
        {
            Start();
            Drawer("Watchlist");
            Host.Tap("btnadd");
            // The code is typed in lower case and expected back in upper case. The price is shown
            // with the peso sign and two decimals.
            Host.Type("watchcode", "ali");
            Host.Type("watchprice", "35.50");
            Host.Type("watchplan", "Buy on the retest");
            Host.Button("positive");
            string screen = Host.Screen();
            Assert.Contains("tvWStockCode TextView \"ALI\"", screen);
            Assert.Contains("tvWBuyPrice TextView \"₱35.50\"", screen);
            Assert.Contains("tvWTradePlan TextView \"Buy on the retest\"", screen);
        }

        [Fact]
        public void NoteIsAddedAndListed()
        {
            Start();
            Drawer("Notepad");
            Host.Tap("btnadd");
            Host.Type("notename", "Lesson");
            Host.Type("notebody", "Cut losses early");
            Host.Button("positive");
            string screen = Host.Screen();
            Assert.Contains("tvNamenote TextView \"Lesson\"", screen);
            Assert.Contains("tvBody TextView \"Cut losses early\"", screen);
        }

        [Fact]
        public void DepositIsAddedListedAndTotalled()
        {
            Start();
            Drawer("Buying Power");
            Host.Button("positive");
            Host.Tap("btnadd");
            // Item 0 is the first entry of the list shown after tapping add, and the test expects
            // it to be a deposit.
            Host.Item(0);
            Host.Type("moneyamount", "5000");
            Host.Button("positive");
            Assert.Contains("transcredit TextView \"₱5,000.00\"", Host.Screen());
            // A single deposit of 5000 makes the total ₱5,000.00.
            Assert.Equal("Buying Power: ₱5,000.00", Host.Text("txtotal"));
        }

        [Fact]
        public void AnnualReportSumsTwoClosedTradesOfOneYear()
        {
            // 1500.0000 and -500.0000 in 2021 net 1,000.0000 over 2 trades with one win, a 50.00%
            // win rate. The negative button of the reports prompt opens this annual view.
            Manager.SaveStock(new Stock { Filename = "WIN1", Gainlossstatus = "win", Gainlossamount = "1500.0000", ClosedDateYear = "2021", ClosedDateString = "20210310" });
            Manager.SaveStock(new Stock { Filename = "LOSS1", Gainlossstatus = "loss", Gainlossamount = "-500.0000", ClosedDateYear = "2021", ClosedDateString = "20210820" });
            Start();
            Drawer("Reports");
            Host.Button("negative");
            string screen = Host.Screen();
            Assert.Contains("tvYT TextView \"2021\"", screen);
            Assert.Contains("tvYNetProfit TextView \"₱1,000.0000\"", screen);
            Assert.Contains("tvYTrades TextView \"2\"", screen);
            Assert.Contains("tvYWinRate TextView \"50.00%\"", screen);
        }
    }
}
