/*
 * Runs the monthly report end to end. It replaces the closed trades with three fixed ones and
 * opens the monthly screen from the drawer. It then checks the per-month totals Manager computes
 * and the text of the PDFs written for a chosen month. OpenMonthlyReport must run before any
 * lookup. Row turns a month into a list position for tapping, and PdfText reads the drawn strings
 * back out of a PDF so the assertions can match whole lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using iTextSharp.text.pdf;
using Miratix.Core;
using Xunit;

namespace Miratix.Tests
{
    public class MonthlyTests
    {
        /// <summary>
        /// Each trade is 1,000 shares bought at 10 and sold at 12. Every closed-date field is
        /// formatted from sell, so 20 July 2011 gives "20110720", "201107", "2011" and "07". The
        /// percentage is chosen only from status.
        /// </summary>
        static void SaveClosed(string code, string status, string amount, DateTime buy, DateTime sell)
        {
            Manager.SaveStock(new Stock
            {
                Filename = code, Brokername = "COL", Broker = "0", Openclose = "closed", Gainlossstatus = status,
                Gainlossamount = amount, Gainlossperc = status == "win" ? "18.58%" : "-11.07%",
                ClosedDate = sell, ClosedDateString = sell.ToString("yyyyMMdd"), ClosedDateYearMonth = sell.ToString("yyyyMM"),
                ClosedDateYear = sell.ToString("yyyy"), ClosedDateMonth = sell.ToString("MM"),
                Buyshare1 = "1,000", Buyprice1 = "10", Buydate1 = buy, Sellshare1 = "1,000", Sellprice1 = "12", Selldate1 = sell,
            });
        }

        // Only three closed trades, over July and August 2011, then the monthly screen from the drawer.
        static void OpenMonthlyReport()
        {
            // Deleting every trade with a closed date first keeps trades from other tests, which
            // share one database, out of the July and August sums.
            foreach (var closed in Manager.GetStocksPDFList().Where(s => !string.IsNullOrEmpty(s.ClosedDateString)))
                Manager.DeleteStock(closed.ID);
            SaveClosed("MONA", "win", "1,863.1000", new DateTime(2011, 7, 4), new DateTime(2011, 7, 20));
            SaveClosed("MONB", "loss", "-1,110.0500", new DateTime(2011, 7, 5), new DateTime(2011, 7, 22));
            SaveClosed("MONC", "win", "500.0000", new DateTime(2011, 8, 1), new DateTime(2011, 8, 9));
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            Host.Tap("climage");
            Host.Menu("Reports");
            Host.Button("positive");
        }

        /// <summary>
        /// Returns -1 when the month is absent. The result is used as a list row, so this relies on
        /// the screen listing months in the order GetMonthlys returns them.
        /// </summary>
        static int Row(string year, string month) => Manager.GetMonthlys().ToList().FindIndex(m => m.Year == year && m.Month == month);

        static string PdfText(string path)
        {
            var reader = new PdfReader(path);
            var text = new StringBuilder();
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                var parser = new PdfContentParser(new PrTokeniser(reader.GetPageContent(page)));
                var operands = new List<PdfObject>();
                // Each Parse fills operands with one operation whose last entry is the operator.
                // Only Tj strings and Td moves are kept, and each move becomes a newline, so other
                // text operators add nothing.
                while (parser.Parse(operands).Count > 0)
                {
                    string op = operands[operands.Count - 1].ToString();
                    if (op == "Tj") text.Append(((PdfString)operands[0]).ToUnicodeString());
                    else if (op == "Td") text.Append('\n');
                }
            }
            return text.ToString();
        }

        [Fact]
        public void MonthlyRowsSumClosedTradesPerMonth()
        {
            OpenMonthlyReport();
            Assert.IsType<MonthlyListActivity>(Host.Top);
            Monthly july = Manager.GetMonthlys().Single(m => m.Year == "2011" && m.Month == "July");
            // 1,863.1000 plus -1,110.0500 gives 753.0500. One win in two trades gives 50.00%, and
            // August's single win gives 100.00%.
            Assert.Equal("753.0500", july.NetProfit);
            Assert.Equal("1,863.1000", july.NetGain);
            Assert.Equal("-1,110.0500", july.NetLoss);
            Assert.Equal(("1", "1", "2", "50.00%"), (july.Wins, july.Loss, july.Trades, july.Winrate));
            Monthly august = Manager.GetMonthlys().Single(m => m.Year == "2011" && m.Month == "August");
            Assert.Equal(("500.0000", "1", "0", "100.00%"), (august.NetProfit, august.Wins, august.Loss, august.Winrate));
        }

        [Fact]
        public void BothMonthPdfsHoldTheTrades()
        {
            OpenMonthlyReport();
            string folder = Path.Combine(Host.ExternalDir, "Miratix");

            // Positive on the month prompt writes the all-transactions PDF and negative writes the
            // closed-trades one, both named by year and month.
            Host.Row("recyclerView", Row("2011", "July"));
            Host.Button("positive");
            string all = PdfText(Path.Combine(folder, "Miratix 2011 July (All transactions).pdf"));
            Assert.Contains("Net Profit:  753.0500", all);
            Assert.Contains("Jul 04, 2011    Buy    MONA    1,000 shares  @ 10", all);
            Assert.Contains("Jul 22, 2011    Sell    MONB    1,000 shares  @ 12", all);

            Host.Row("recyclerView", Row("2011", "July"));
            Host.Button("negative");
            string closed = PdfText(Path.Combine(folder, "Miratix 2011 July (Closed trades).pdf"));
            Assert.Contains("50.00% Win Rate  (1 Wins, 1 Loss, 2 Closed Trades)", closed);
            Assert.Contains("MONB", closed);
            Assert.Contains("-1,110.0500    -11.07%", closed);
            Assert.Contains("Sell:    Jul 20, 2011    1,000 shares  @ 12", closed);
            // A copy of the closed-trades PDF is also expected under the data folder's print
            // directory.
            Assert.True(File.Exists(Path.Combine(Host.DataDir, "print", "Miratix 2011 July (Closed trades).pdf")));

            // A file that cannot be created is reported.
            string blocked = Path.Combine(folder, "Miratix 2011 August (Closed trades).pdf");
            // A non-empty directory at the PDF's own path keeps the file from being created, and
            // the error text is expected as a toast.
            Directory.CreateDirectory(Path.Combine(blocked, "in the way"));
            try
            {
                Host.Row("recyclerView", Row("2011", "August"));
                Host.Button("negative");
                Assert.Contains("toast: Access to the path '" + blocked + "' is denied.", Host.Screen());
            }
            finally
            {
                // The recursive delete removes the blocker so later runs can write the August PDF.
                Directory.Delete(blocked, true);
            }
        }
    }
}
