/*
 * Each test starts the app through Host, types into fields by their id and reads back the
 * formatted text the screen shows, while Manager checks what was saved. Start clears the journal
 * and closes any dialog, and Settings fills brokers and set-ups before returning to the journal.
 * SaveWithBroker picks a broker from the prompt that Save opens. Pro status comes from an owned
 * purchase plus an Extraa row marked Purchased, both undone in finally so other tests run as a
 * free user. Saving as a free user needs fewer than three closed trades, which
 * FewerThanThreeClosed ensures.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Miratix.Core;
using Plugin.InAppBilling;
using Xunit;

namespace Miratix.Tests
{
    // The trade journal screen driven as the host runs it; expected numbers are the worked
    // examples of the trade arithmetic (default fee rates, en-US).
    public class JournalTests
    {
        // Starts the app and clears whatever an earlier run left on the screen.
        static void Start()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            CloseReminders();
            Host.Tap("btnoption");
            // "Clear all" is there only when the options popup opened and no dialog covers it.
            if (Host.TopDialog == null && Host.Screen().Contains("popup menu:"))
            {
                Host.Menu("Clear all");
                Host.Button("positive");
            }
            Host.Screen();
        }

        // A Pro user's resume may open the backup reminder; it is closed as a user would.
        static void CloseReminders()
        {
            // At most three presses, so a dialog that never closes cannot stall the test.
            for (int i = 0; i < 3 && Host.TopDialog != null; i++) Host.Back();
        }

        /// <summary>
        /// Reads a TextView straight from the top activity by resource id. It is used for the
        /// hidden trade id and for fields whose card has been hidden.
        /// </summary>
        static string Hidden(int id) => Host.Top.FindViewById<TextView>(id).Text;

        /// <summary>
        /// Only Visible counts as shown; Invisible and Gone both read as hidden.
        /// </summary>
        static bool Shown(int id) => Host.Top.FindViewById<View>(id).Visibility == ViewStates.Visible;

        // Brokers and set-ups are typed into the settings screen, as a user does.
        static void Settings(params string[] idsAndTexts)
        {
            Host.Tap("climage");
            Host.Menu("Settings");
            // Arguments come in id, text pairs; an odd count would read past the end.
            for (int i = 0; i < idsAndTexts.Length; i += 2) Host.Type(idsAndTexts[i], idsAndTexts[i + 1]);
            Host.Tap("btnsavesettings");
            // Back returns to the journal, whose resume can reopen a reminder.
            Host.Back();
            CloseReminders();
        }

        static void StockCode(string code)
        {
            // The stock code field is reached through btndown and closed with Back.
            Host.Tap("btndown");
            Host.Type("tvstockcode", code);
            Host.Back();
        }

        static void SaveWithBroker(int item)
        {
            Host.Tap("btnoption");
            Host.Menu("Save");
            // item is the broker's position in the prompt, 0 for the first.
            Host.Item(item);
        }

        // Free users may save while fewer than three trades are closed.
        static void FewerThanThreeClosed()
        {
            // ToList runs the query before any row is deleted.
            foreach (var s in Manager.GetStocks().Where(s => s.Gainlossstatus != "open").ToList()) Manager.DeleteStock(s.ID);
        }

        [Fact]
        public void BuyOrdersFillFeesNetAndTotals()
        {
            Start();
            Host.Tap("btnbuyplus1");
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Host.Tap("btnbuyfeesshow1");
            Assert.Equal("1,000", Host.Text("buyshares1"));
            // 1,000 × 10 is 10,000 gross. The 25 commission is 0.25% and tvbuyvat1's 3 is 12% of
            // it; tvbuypse1 and tvbuysccp1, 0.50 and 1.00, are 0.005% and 0.01%. Fees total 29.50,
            // the net is 10,029.50 and the average 10.0295.
            Assert.Equal(new[] { "10,000.0000", "25.0000", "3.0000", "0.5000", "1.0000", "29.5000", "10,029.5000", "10.0295 / share" },
                new[] { "tvbuygross1", "tvbuycomm1", "tvbuyvat1", "tvbuypse1", "tvbuysccp1", "tvbuytotfees1", "buynetamount1", "buyaveprice1" }.Select(Host.Text));
            // Break-even 10.1201 is the price whose sale nets the cost: 10.0295 ÷ (1 − 0.895%),
            // where 0.895% is the sell-side rate including the 0.6% sales tax.
            Assert.Equal(new[] { "1,000", "1,000", "10,029.5000", "10.0295 / share", "29.5000", "10.1201 / share" },
                new[] { "totalsharesbought", "totalsharesonhand", "totalamount", "totalaveragepriceview", "totalfees", "breakeven" }.Select(Host.Text));
            Host.Type("buyshares2", "100");
            Host.Type("buyprice2", "10");
            // 100 × 10 is 1,000 gross, yet fees come to 22.55, which fits a 20.00 commission
            // instead of 2.50, plus 2.40, 0.05 and 0.10. The totals add both cards: 10,029.50 +
            // 1,022.55 = 11,052.05.
            Assert.Equal("1,022.5500", Host.Text("buynetamount2"));
            Assert.Equal("10.2255 / share", Host.Text("buyaveprice2"));
            Assert.Equal("1,100", Host.Text("totalsharesbought"));
            Assert.Equal("11,052.0500", Host.Text("totalamount"));
        }

        [Fact]
        public void SellOrdersGainBreakEvenRefreshAndPaste()
        {
            Start();
            Host.Tap("btnbuyplus1");
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            // Paste copies the shares on hand into the sell row.
            Host.Tap("btnsellpaste1");
            Assert.Equal("1,000", Host.Text("sellshares1"));
            // A lone "." is kept as typed rather than turned into a number.
            Host.Type("sellshares1", ".");
            Host.Type("sellprice1", "11");
            Assert.Equal(".", Host.Text("sellshares1"));
            Host.Type("sellshares1", "400");
            Host.Type("sellprice1", "11");
            // 400 × 11 is 4,400 gross; less 49.46 fees (20.00 commission, 2.40, 0.22, 0.44 and
            // 26.40 sales tax) it nets 4,350.54, or 10.8764 a share. Against a cost of 400 ×
            // 10.0295 = 4,011.80, that is a 338.74 gain, 8.44%.
            Assert.Equal(new[] { "10.029500", "4,350.5400", "10.8764 / share", "338.7400", "8.44%", "Gain" },
                new[] { "sellbuyave1", "sellnetamount1", "sellaveprice1", "sellgain1", "sellgainperc1", "gainlosssulat1" }.Select(Host.Text));
            // The total gain is all sales less all buys: 4,350.54 − 10,029.50 = −5,678.96, or
            // −56.62%. Break-even 9.5611 is where selling the 600 shares left (5,736.66 gross,
            // less about 57.68 fees) nets about that 5,678.96.
            Assert.Equal(new[] { "600", "4,350.5400", "10.8764 / share", "-5,678.9600", "-56.62%", "9.5611 / share" },
                new[] { "totalsharesonhand", "totalsellamount", "totalaveragesellpriceview", "totalgain", "totalgainperc", "breakeven" }.Select(Host.Text));

            Host.Type("buyprice1", "9");
            // The sell row keeps the old buy average until refresh is tapped and confirmed. 1,000
            // × 9 plus 26.55 fees gives 9.02655, shown with a leading zero, and 4,350.54 −
            // 3,610.62 = 739.92.
            Host.Tap("btnrefreshsell1");
            Host.Button("positive");
            Assert.Equal("09.026550", Host.Text("sellbuyave1"));
            Assert.Equal("739.9200", Host.Text("sellgain1"));
        }

        [Fact]
        public void ManualFeeFeeBreakdownAndFeeTotals()
        {
            Start();
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            // A manual fee replaces every computed fee, so commission reads 0 and the net is
            // 10,000 + 50.
            Host.Type("buymanualfee1", "50");
            Host.Tap("btnbuyfeesshow1");
            Assert.Equal("0.0000", Host.Text("tvbuycomm1"));
            Assert.Equal("50.0000", Host.Text("tvbuytotfees1"));
            Assert.Equal("10,050.0000", Host.Text("buynetamount1"));
            // Clearing it brings back the computed 25.00 commission.
            Host.Type("buymanualfee1", "");
            Assert.Equal("25.0000", Host.Text("tvbuycomm1"));
            Assert.Equal("10,029.5000", Host.Text("buynetamount1"));
            // The second tap hides the fee breakdown again.
            Host.Tap("btnbuyfeesshow1");
            Assert.False(Shown(Resource.Id.buyfeeslayout1));

            Host.Type("sellshares1", "400");
            Host.Type("sellprice1", "11");
            Host.Tap("btnfees");
            Assert.Equal("Total Fees and Taxes", Host.TopDialog.Title);
            // 0.6% of the 4,400 sale is 26.40; the total 78.96 is the 29.50 buy fees plus the
            // 49.46 sell fees.
            Assert.Contains("Sales Tax (0.6%):   26.4000", Host.Screen());
            Assert.Contains("Total:   78.9600", Host.Screen());
        }

        [Fact]
        public void TargetAndCutConvertWithRiskRewardAndAllocation()
        {
            Start();
            Host.Tap("btnbuyplus1");
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Host.Type("targetpriceedit", "11");
            Host.Type("cutpriceedit", "9.5");
            // Selling at 11 nets 11,000 − 98.45 = 10,901.55, which is 872.05 over the 10,029.50
            // cost, or 8.69%. At 9.5 it nets 9,414.975, which is −614.525, or −6.13%; 872.05 ÷
            // 614.525 gives the 1.4 ratio.
            Assert.Equal(new[] { "8.69%", "872.0500", "-6.13%", "-614.5250", "R/R Ratio: 1.4" },
                new[] { "targetpercview", "targetpriceamount", "cutpercview", "cutpriceamount", "rrrprice" }.Select(Host.Text));
            Host.Type("targetpercedit", "10");
            Host.Type("cutpercedit", "5");
            Host.Tap("targetpriceedit");
            // Percent entries run the other way. 10% over cost is 11,032.45 net, and ÷ (1,000 ×
            // 0.99105) gives 11.1321. The typed cut of 5 shows as −5, and 9,528.025 ÷ 991.05 =
            // 9.6141; 1,002.95 ÷ 501.475 gives the 2.0 ratio.
            Assert.Equal(new[] { "11.1321", "1,002.9500", "-5", "9.6141", "-501.4750", "R/R Ratio: 2.0" },
                new[] { "targetpriceview", "targetpercamount", "cutpercedit", "cutpriceview", "cutpercamount", "rrrperc" }.Select(Host.Text));
            Host.Tap("btnalloc1");
            Assert.Equal("Allocation (Cut-loss price)", Host.TopDialog.Title);
            // The risk is the loss at the 9.5 cut price worked out above.
            Assert.Contains("Risk: ₱614.5250", Host.Screen());
        }

        [Fact]
        public void OrderCardsAreAddedAndRemoved()
        {
            Start();
            Host.Tap("btnbuyplus1");
            Host.Type("buyshares2", "100");
            Host.Type("buyprice2", "10");
            // Card 1 is empty, so only card 2 adds to the total.
            Assert.Equal("1,022.5500", Host.Text("totalamount"));
            Host.Tap("btnbuyminus2");
            Assert.False(Shown(Resource.Id.page_2));
            // Removing a card also clears its fields, and with no card filled the total is blank.
            Assert.Equal("", Hidden(Resource.Id.buyshares2));
            Assert.Equal("", Hidden(Resource.Id.totalamount));
            Host.Tap("btnsellplus1");
            Assert.True(Shown(Resource.Id.page_2s));
            Host.Tap("btnsellminus2");
            Assert.False(Shown(Resource.Id.page_2s));
        }

        [Fact]
        public void NotesAreSavedAndShownAgain()
        {
            Start();
            Host.Tap("btnnotes");
            Host.Type("edittextdg", "Plan: buy the dip");
            Host.Button("positive");
            Host.Tap("btnbuynotes1");
            Host.Type("edittext_wts", "first buy");
            Host.Button("positive");
            Host.Tap("btnsellemo1");
            Host.Type("addnote_edittext", "calm");
            Host.Button("positive");
            var laman = Application.Context.GetSharedPreferences("laman", Android.Content.FileCreationMode.Private);
            // Notes are kept in the "laman" preferences under the key of their button's row.
            Assert.Equal("first buy", laman.GetString("buynotes1", ""));
            Assert.Equal("calm", laman.GetString("sellemo1", ""));
            Host.Tap("btnnotes");
            Assert.Equal("Plan: buy the dip", Host.Text("edittextdg"));
        }

        [Fact]
        public void PickedDatesShowInTheRows()
        {
            Start();
            Host.Tap("btnbuydate1");
            Host.Date(new DateTime(2024, 3, 4));
            Host.Tap("btnselldate1");
            Host.Date(new DateTime(2024, 3, 5));
            // Dates show as weekday, month name, day and year in en-US.
            Assert.Equal("Mon, March 4, 2024", Host.Text("tvbuydate1"));
            Assert.Equal("Tue, March 5, 2024", Host.Text("tvselldate1"));
        }

        [Fact]
        public void SetUpIsPickedAndShowsItsDetails()
        {
            Start();
            // With both set-ups blank, picking one shows an error whose button leads to settings.
            Settings("setsetup1", "", "setsetup2", "");
            Host.Tap("btndown");
            Host.Tap("btnsetup");
            Assert.Equal("Error!", Host.TopDialog.Title);
            Host.Button("positive");
            Assert.IsType<SettingsActivity>(Host.Top);
            Host.Type("setsetup1", "Breakout");
            Host.Type("setdetail1", "Buy above resistance");
            Host.Type("setsetup2", "Pullback");
            Host.Type("setdetail2", "");
            Host.Tap("btnsavesettings");
            Host.Back();
            Host.Tap("btnsetup");
            // Only named set-ups are listed, in their settings order.
            Assert.Contains("item 0: Breakout\n  item 1: Pullback", Host.Screen());
            Host.Item(1);
            Assert.Equal("Pullback", Host.Text("tvsetup"));
            Host.Tap("tvsetup");
            Assert.Contains("No saved details", Host.Screen());
            Host.Button("positive");
            Host.Tap("btnsetup");
            Host.Item(0);
            Host.Tap("tvsetup");
            Assert.Equal("Breakout", Host.TopDialog.Title);
            Assert.Contains("Buy above resistance", Host.Screen());
        }

        [Fact]
        public void SaveAsksBrokerThenUpdatesAndKeepsClosedTradesClosed()
        {
            // Free users may save only while fewer than three trades are closed.
            FewerThanThreeClosed();
            Start();
            Settings("setbroker1", "", "setbroker2", "");
            StockCode("JNL9");
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Host.Tap("btnoption");
            Host.Menu("Save");
            // With no broker set, Save shows a dialog whose positive button opens settings.
            Host.Button("positive");
            Assert.IsType<SettingsActivity>(Host.Top);
            Host.Type("setbroker1", "COL");
            Host.Type("setbroker2", "BDO");
            Host.Tap("btnsavesettings");
            Host.Back();

            // Item 1 is the second broker, BDO.
            SaveWithBroker(1);
            Stock saved = Manager.GetLatest();
            Assert.Equal(("JNL9", "BDO", "1,000"), (saved.Filename, saved.Brokername, saved.Buyshare1));
            // The saved row's ID is written into the hidden stockkid field, which later saves use
            // to update that row.
            Assert.Equal(saved.ID.ToString(), Hidden(Resource.Id.stockkid));
            Assert.Equal("BDO", Host.Text("tvbroker"));
            Assert.StartsWith("Updated: ", Hidden(Resource.Id.datemodified));
            Host.Type("buyprice1", "9");
            Host.Tap("btnoption");
            // A trade with an ID saves without asking for the broker again, and updates the same
            // row.
            Host.Menu("Save");
            Assert.Equal("9", Manager.GetStock(saved.ID).Buyprice1);
            Assert.Single(Manager.GetStocks(), s => s.Filename == "JNL9");

            Host.Type("sellshares1", "1000");
            Host.Type("sellprice1", "11");
            Host.Tap("btnoption");
            Host.Menu("Save");
            // Selling every share may bring up a dialog; it is declined before the check.
            if (Host.TopDialog != null) Host.Button("negative");
            // Selling all 1,000 shares closes the trade.
            Assert.Equal("closed", Manager.GetStock(saved.ID).Openclose);
            Host.Tap("btnbuyplus1");
            Host.Type("buyshares2", "100");
            Host.Type("buyprice2", "10");
            Host.Tap("btnoption");
            Host.Menu("Save");
            // Adding a buy to a closed trade is refused on save.
            Assert.Contains("cannot re-open a Closed Trade", Host.Screen());
        }

        [Fact]
        public void ClearAllBlanksTheScreenAndNotes()
        {
            Start();
            Host.Tap("btnnotes");
            Host.Type("edittextdg", "to be cleared");
            Host.Button("positive");
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Host.Tap("btnoption");
            Host.Menu("New");
            // New asks first, then blanks the orders and the trade note.
            Assert.Equal("New Trade", Host.TopDialog.Title);
            Host.Button("positive");
            Assert.Equal("", Host.Text("buyshares1"));
            Assert.Equal("", Host.Text("buynetamount1"));
            Host.Tap("btnnotes");
            Assert.Equal("", Host.Text("edittextdg"));
        }

        [Fact]
        public void FreeUsersGetTheUpsellAndPaidUsersANewPage()
        {
            FewerThanThreeClosed();
            // Three closed trades put a free user at the limit, so Save turns into the Pro offer.
            for (int i = 0; i < 3; i++) Manager.SaveStock(new Stock { Filename = "JNLC" + i, Gainlossstatus = "win", Openclose = "closed" });
            Start();
            Host.Tap("btnoption");
            Host.Menu("Save (PRO)");
            Assert.Equal("Miratix Pro", Host.TopDialog.Title);
            Host.Button("positive");
            Assert.IsType<InAppActivity>(Host.Top);
            Host.Back();
            Host.Type("buyshares1", "100");
            Host.Type("buyprice1", "10");
            // Tapping plus on cards 1 to 9 opens cards 2 to 10; the plus on card 10 is for Pro
            // users only.
            for (int n = 1; n <= 9; n++) Host.Tap("btnbuyplus" + n);
            Host.Tap("btnbuyplus10");
            Assert.Contains("toast: This feature is available for Miratix Pro users only.", Host.Screen());

            var purchase = new InAppBillingPurchase { Id = "GPA.0000-0000-0000-00000", PurchaseToken = new string('t', 60), ProductId = "monthly_79", IsAcknowledged = true };
            InAppBillingImplementation.OwnedPurchases.Add(purchase);
            Manager.SaveExtraa(new Extraa { Isteyt = "Purchased", Pradakaydi = "monthly_79" });
            try
            {
                Start();
                Settings("setbroker1", "COL");
                StockCode("JNLP");
                for (int n = 1; n <= 10; n++)
                {
                    // Each card's fields are filled only after the previous card's plus has opened
                    // it.
                    if (n > 1) Host.Tap("btnbuyplus" + (n - 1));
                    Host.Type("buyshares" + n, "100");
                    Host.Type("buyprice" + n, "10");
                }
                SaveWithBroker(0);
                int first = Manager.GetLatest().ID;
                Host.Tap("btnbuyplus10");
                // For a Pro user, the plus on card 10 offers a new page for the saved trade.
                Assert.Equal("New page for JNLP", Host.TopDialog.Title);
                Host.Button("positive");
                Assert.Equal("~ Page 2 ~", Host.Text("tvpage"));
                // The new page carries page 1 into row 0: 10 × 100 = 1,000 shares and 10 ×
                // 1,022.55 = 10,225.50.
                Assert.Equal("1,000", Host.Text("buyshares0"));
                Assert.Equal("10,225.5000", Host.Text("buynetamount0"));
                Assert.Equal("10,225.5000", Hidden(Resource.Id.totalamount));
                // The first record is marked "page", and a new record is saved for page 2.
                Assert.Equal("page", Manager.GetStock(first).Gainlossstatus);
                Assert.NotEqual(first, Manager.GetLatest().ID);
                Host.Tap("btnorders0");
                // Row 0's orders button shows page 1.
                Assert.Contains("~ Page 1 ~", Host.Screen());
            }
            finally
            {
                InAppBillingImplementation.OwnedPurchases.Remove(purchase);
                Manager.SaveExtraa(new Extraa { Isteyt = "" });
            }
        }

        [Fact]
        public void ScreenSurvivesPauseAndSavedTradeOpensFromItsId()
        {
            FewerThanThreeClosed();
            Start();
            Settings("setbroker1", "COL");
            StockCode("JNL12");
            Host.Type("buyshares1", "1000");
            Host.Type("buyprice1", "10");
            Host.Tap("btnbuydate1");
            Host.Date(new DateTime(2024, 3, 4));
            Host.Type("sellshares1", "400");
            Host.Type("sellprice1", "11");
            // Opening settings and coming back pauses and resumes the journal; the typed values
            // must survive it.
            Host.Tap("climage");
            Host.Menu("Settings");
            Host.Back();
            Assert.Equal("JNL12", Hidden(Resource.Id.tvstockcode));
            Assert.Equal("4,350.5400", Host.Text("sellnetamount1"));

            SaveWithBroker(0);
            Host.Tap("btnoption");
            Host.Menu("New");
            Host.Button("positive");
            Host.Tap("climage");
            Host.Menu("Trading Journal");
            Host.Button("positive");
            // Opens the first row of the journal list, the trade just saved.
            Host.Row("recyclerView", 0);
            Assert.Equal("JNL12", Hidden(Resource.Id.tvstockcode));
            // The values saved with the trade come back: the date, 10,029.50 bought, 4,350.54
            // sold, 600 on hand and a 338.74 gain.
            Assert.Equal(new[] { "Mon, March 4, 2024", "10,029.5000", "4,350.5400", "600", "338.7400" },
                new[] { Resource.Id.tvbuydate1, Resource.Id.buynetamount1, Resource.Id.sellnetamount1, Resource.Id.totalsharesonhand, Resource.Id.sellgain1 }.Select(Hidden));
        }

        [Fact]
        public void BackTwiceLeavesAndCardBarFollowsScrollAndDrag()
        {
            Start();
            // Scrolling down hides the card bar, and scrolling back to the top shows it.
            Host.Scroll("scrollview", 300);
            Assert.False(Shown(Resource.Id.cardbar));
            Host.Scroll("scrollview", 0);
            Assert.True(Shown(Resource.Id.cardbar));
            // Dragging stocky1 up hides the bar, and dragging it down shows it.
            Host.Drag("stocky1", 500, 400);
            Assert.False(Shown(Resource.Id.cardbar));
            Host.Drag("stocky1", 400, 480);
            Assert.True(Shown(Resource.Id.cardbar));

            Host.Screen();
            Host.Back();
            // The first Back only warns with a toast; the second closes the activity, leaving no
            // top.
            Assert.Contains("toast: Tap back again to exit", Host.Screen());
            Host.Back();
            Assert.Null(Host.Top);
        }
    }
}
