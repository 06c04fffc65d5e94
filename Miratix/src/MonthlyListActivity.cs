/*
 * Builds a month-by-month profit summary of closed trades, shows it as a list and a bar chart, and
 * turns a chosen month into a PDF report that is then sent to the system print service. OnCreate
 * rebuilds the stored monthly rows on every launch. It walks each yyyyMM from the first closed
 * trade up to the current month, then reads the rows back into monthlystemp, which feeds both the
 * RecyclerView adapter and the chart. A chart tap maps the selected bar back to its row in that
 * same list and scrolls to it. A list row opens a dialog whose report buttons write a PDF under
 * the app path, store its name in Common.Common.fileName and call PrintPDF, which reads that name
 * back to find the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using System.IO;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Views.Animations;
using AndroidX.CardView.Widget;
using Android.Print;
using Miratix.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Android.Util;
using Miratix.Common;
using Miratix.Adapters;
using MikePhil.Charting.Animation;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;
using MikePhil.Charting.Highlight;
using MikePhil.Charting.Interfaces.Datasets;
using MikePhil.Charting.Listener;
using Java.Lang;
using Debug = System.Diagnostics.Debug;

namespace Miratix
{
	/// <summary>
	/// Hosts the monthly summary screen and is also the chart's selection listener, so the chart
	/// calls OnValueSelected and OnNothingSelected once SetOnChartValueSelectedListener(this) has
	/// run.
	/// </summary>
	[Activity(Label = "MonthlyListActivity")]
	public class MonthlyListActivity : Activity, IOnChartValueSelectedListenerSupport
    {
        /// <summary>
        /// Closed stock rows for the month being processed in the OnCreate loop; replaced on each
        /// pass.
        /// </summary>
        private IList<Core.StockList> stocks;
        /// <summary>
        /// Result of GetFirstClosed; its ClosedDateYearMonth decides whether the summary is built
        /// at all and which month the loop starts from.
        /// </summary>
        private Stock stocksfirst = new Stock();
        /// <summary>
        /// Row that the OnCreate loop fills for one month and then saves; fetched again with
        /// GetMonthly(0) at the top of every pass.
        /// </summary>
        private Monthly monthly = new Monthly();
        /// <summary>
        /// Stocks of one month for the closed-trades report, reloaded on every report request.
        /// </summary>
        private IList<Stock> stockspdf;
        /// <summary>
        /// Stocks for the all-transactions report, filtered there by day in the loop rather than by
        /// the query.
        /// </summary>
        private IList<Stock> stockspdflist;
        /// <summary>
        /// Stocks that share one page code, fetched per stock while the closed-trades report is
        /// written.
        /// </summary>
        private IList<Stock> stockspagecode;
        private IList<Core.StockList> stockstemp;
        /// <summary>
        /// Rows of the current month whose status contains "win"; the temp copy is read only for
        /// its count.
        /// </summary>
        private IList<Core.StockList> stockscompute;
        private IList<Core.StockList> stockscomputetemp;
        /// <summary>
        /// Rows whose status contains "loss", kept the same way as the win lists.
        /// </summary>
        private IList<Core.StockList> stockscomputel;
        private IList<Core.StockList> stockscomputetempl;
        /// <summary>
        /// Saved monthly rows as read back after the rebuild loop.
        /// </summary>
        private IList<Monthly> monthlys;
        /// <summary>
        /// List copy that the adapter, the chart and every click handler index into, so an adapter
        /// position and a chart bar both resolve to a position in this list.
        /// </summary>
        private IList<Monthly> monthlystemp;
        private RecyclerView rv;
        private LayoutAnimationController rvanimationbottom;
        private StockListAdapterMonthly stocklistadaptermonthly;
        private BarChart chart;
        private int monthlyscount;
        /// <summary>
        /// Bar entries for the chart, one per monthly row, built in reverse list order.
        /// </summary>
        private List<BarEntry> values;
        /// <summary>
        /// Month cursor as a yyyyMM integer, such as 202403; advanced by the OnCreate loop until it
        /// passes the current month.
        /// </summary>
        private int startyearmonth;
        /// <summary>
        /// Next Number to give a saved monthly row; it advances only when a row is saved, so saved
        /// numbers run 0, 1, 2 without gaps.
        /// </summary>
        private int number;

        /// <summary>
        /// Async so the three font copies can be awaited before the list and chart are filled; the
        /// layout is already on screen while those awaits run.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.monthlylist);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var file = FindViewById<TextView>(Resource.Id.txtfile);
            chart = FindViewById<BarChart>(Resource.Id.chart);
            
            // These three file names are later resolved with GetFilePath and loaded by
            // BaseFont.CreateFont in the report handlers, so these awaits finish before any list
            // row can be tapped for a report.
            await Common.Common.WriteFileToStorageAsync(this, "BOOKOSB.TTF");
            await Common.Common.WriteFileToStorageAsync(this, "BOOKOS.TTF");
            await Common.Common.WriteFileToStorageAsync(this, "ARISTO.ttf");
            
            rv = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Tells the RecyclerView that changes to its items do not change its own size, so it
            // can skip measuring itself again on updates.
            rv.HasFixedSize = true;
            // Loaded here but attached only after the adapter is set further down, so the
            // bottom-up animation plays on the first populated layout.
            rvanimationbottom = AnimationUtils.LoadLayoutAnimation(rv.Context, Resource.Animation.layout_animation_from_bottom);

            // The first closed trade sets the starting month; when it has no year-month, the whole
            // summary is skipped and only a toast is shown.
            stocksfirst = Core.Manager.GetFirstClosed();
            var firstclosedate = stocksfirst.ClosedDateYearMonth;
            // Current month in the same yyyyMM text form, such as "202405", so both ends of the
            // range can be compared as integers.
            var endyearmonth = System.DateTime.Now.ToString("yyyyMM");
            if (firstclosedate != "" && firstclosedate != null)
            {
                // Convert.ToInt32 needs the stored year-month to be all digits, such as "202311";
                // any other text throws and ends OnCreate.
                startyearmonth = Convert.ToInt32(stocksfirst.ClosedDateYearMonth);
                var endyearmonthcon = Convert.ToInt32(endyearmonth);
                // Stored monthly rows are cleared and rebuilt on every launch, so the list
                // reflects the stock table as it is now and not as it was on an earlier run.
                Core.Manager.DeleteMonthlys();

                number = 0;
                // Example: a first close in 202311 and a current month of 202402 give passes for
                // 202311, 202312, 202401 and 202402, four in all.
                while (startyearmonth <= endyearmonthcon)
                {
                    // Rows closed in the given yyyyMM; the temp copy is not read again in this
                    // method.
                    stocks = Core.Manager.GetStocksMonthly(startyearmonth.ToString());
                    stockstemp = stocks.ToList();

                    // Every display field set below (sums, counts, year, month and win rate) is
                    // reassigned on each pass, while Number is set only when the row is saved.
                    monthly = Core.Manager.GetMonthly(0);
                    // A status that contains neither "win" nor "loss" counts toward neither sum
                    // nor the trade total.
                    stockscompute = stocks.Where(staks => staks.Gainlossstatus.Contains("win")).ToList();
                    stockscomputetemp = stockscompute.ToList();
                    List<string> store = stockscompute.Select(l => l.Gainlossamount).ToList();
                    List<double> values = store.Select(s => Convert.ToDouble(s)).ToList();
                    double sumofStore = values.Sum();
                    // Thousands grouping is used only above 999: 1234.5 becomes "1,234.5000" and
                    // 512.25 becomes "512.2500".
                    if (sumofStore > 999)
                    {
                        monthly.NetGain = sumofStore.ToString("0,0.0000");
                    }
                    else
                    {
                        monthly.NetGain = sumofStore.ToString("0.0000");
                    }

                    stockscomputel = stocks.Where(staks => staks.Gainlossstatus.Contains("loss")).ToList();
                    stockscomputetempl = stockscomputel.ToList();
                    List<string> storel = stockscomputel.Select(l => l.Gainlossamount).ToList();
                    List<double> valuesl = storel.Select(s => Convert.ToDouble(s)).ToList();
                    double sumofStorel = valuesl.Sum();
                    // The loss sum is grouped only below -999, so -1250.5 gives "-1,250.5000"; a
                    // loss sum of zero or above always takes the plain format.
                    if (sumofStorel < -999)
                    {
                        monthly.NetLoss = sumofStorel.ToString("0,0.0000");
                    }
                    else
                    {
                        monthly.NetLoss = sumofStorel.ToString("0.0000");
                    }

                    // The net is the gain sum plus the loss sum. For example, 1500 and -400 give
                    // 1100, written "1,100.0000". Both sign branches apply the same ±999 grouping
                    // rule.
                    var res = sumofStore + sumofStorel;
                    if (res < 0)
                    {
                        if (res < -999)
                        {
                            monthly.NetProfit = res.ToString("0,0.0000");
                        }
                        else
                        {
                            monthly.NetProfit = res.ToString("0.0000");
                        }
                    }
                    else
                    {
                        if (res > 999)
                        {
                            monthly.NetProfit = res.ToString("0,0.0000");
                        }
                        else
                        {
                            monthly.NetProfit = res.ToString("0.0000");
                        }
                    }

                    // Counts are held as doubles for the formatting below; the win rate also
                    // divides in double, so a month with losses does not collapse to 0 as integer
                    // division would.
                    var resw = (double)stockscomputetemp.Count;
                    var resl = (double)stockscomputetempl.Count;
                    var total = (double)store.Count + (double)storel.Count;
                    // Example: 3 wins and 1 loss give 3 / 4 × 100 = 75, shown as "75.00%". A month
                    // with no win or loss rows has a total of 0 and a NaN rate, but its net is
                    // also 0, so it is never saved.
                    var winrate = ((double)store.Count / total) * 100;

                    // Year is the first four digits of the cursor and MonthNum the last two, so
                    // 202403 gives "2024" and "03"; the report handlers later join them back into
                    // the yyyyMM query key.
                    var monthyear = startyearmonth.ToString();
                    monthly.Year = monthyear.Substring(0, 4);
                    var monthmonth = (startyearmonth.ToString()).Substring(4, 2);
                    monthly.MonthNum = monthmonth;
                    // Maps the two-digit month to its English name; the report titles and file
                    // names are built from Year and this name.
                    switch (monthmonth)
                    {
                        case "01":
                            monthly.Month = "January";
                            break;
                        case "02":
                            monthly.Month = "February";
                            break;
                        case "03":
                            monthly.Month = "March";
                            break;
                        case "04":
                            monthly.Month = "April";
                            break;
                        case "05":
                            monthly.Month = "May";
                            break;
                        case "06":
                            monthly.Month = "June";
                            break;
                        case "07":
                            monthly.Month = "July";
                            break;
                        case "08":
                            monthly.Month = "August";
                            break;
                        case "09":
                            monthly.Month = "September";
                            break;
                        case "10":
                            monthly.Month = "October";
                            break;
                        case "11":
                            monthly.Month = "November";
                            break;
                        case "12":
                            monthly.Month = "December";
                            break;
                    }

                    // Counts above 999 get a group separator (1500 gives "1,500"); smaller whole
                    // counts use the default double text, which shows no decimals (7 gives "7").
                    if (resw > 999)
                    {
                        monthly.Wins = resw.ToString("0,0");
                    }
                    else
                    {
                        monthly.Wins = resw.ToString();
                    }
                    if (resl > 999)
                    {
                        monthly.Loss = resl.ToString("0,0");
                    }
                    else
                    {
                        monthly.Loss = resl.ToString();
                    }
                    if (total > 999)
                    {
                        monthly.Trades = total.ToString("0,0");
                    }
                    else
                    {
                        monthly.Trades = total.ToString();
                    }
                    // Two decimals plus a percent sign, so a rate of 66.666… shows as "66.67%".
                    monthly.Winrate = winrate.ToString("0.00") + "%";

                    // Months whose net is exactly zero, which includes months with no closed
                    // trades, are not stored, so they appear in neither the list nor the chart.
                    if (res != 0)
                    {
                        monthly.Number = number;
                        Core.Manager.SaveMonthly(monthly);
                        number++;
                    }

                    // yyyyMM is advanced as an integer. Any month but December adds one. December
                    // adds 89 to roll into January of the next year, so 202412 + 89 = 202501.
                    if (monthmonth != "12")
                    {
                        startyearmonth = startyearmonth + 1;
                    }
                    else
                    {
                        startyearmonth = startyearmonth + 89;
                    }
                }

                // Reads back the rows just saved; their order here is the order of the list, and
                // reversed, the order of the bars.
                monthlys = Core.Manager.GetMonthlys();
                monthlystemp = monthlys.ToList();
                monthlyscount = monthlystemp.Count;
                stocklistadaptermonthly = new StockListAdapterMonthly(this, monthlystemp);
                rv.SetLayoutManager(new LinearLayoutManager(this));
                rv.SetAdapter(stocklistadaptermonthly);
                // The animation is assigned after the adapter so that the scheduled animation
                // plays on the first layout that has items.
                rv.LayoutAnimation = rvanimationbottom;
                rv.ScheduleLayoutAnimation();
                // A tap and a long press both go to the same handler, so either gesture opens the
                // three-button report dialog for that position.
                stocklistadaptermonthly.ItemClick += Stocklistadaptermonthly_ItemLongClick;
                stocklistadaptermonthly.ItemLongClick += Stocklistadaptermonthly_ItemLongClick;

                chart.SetBackgroundColor(Android.Graphics.Color.ParseColor("#cde7f0"));
                // Extra offsets keep the value labels and the edge bars from touching the chart
                // border.
                chart.ExtraTopOffset = 10;
                chart.ExtraBottomOffset = 10;
                chart.ExtraLeftOffset = 20;
                chart.ExtraRightOffset = 20;
                chart.SetDrawBarShadow(false);
                // Value labels are drawn above positive bars and below negative ones; the 25%
                // SpaceTop and SpaceBottom on the left axis leave room so those labels are not
                // clipped.
                chart.SetDrawValueAboveBar(true);
                chart.Description.Enabled = false;
                chart.SetPinchZoom(false);
                chart.SetDrawGridBackground(false);

                // The x axis draws no labels, grid or line; a bar is identified only by its value
                // label and by the month toast shown when it is selected.
                var xAxis = chart.XAxis;
                xAxis.Position = XAxis.XAxisPosition.Bottom;
                xAxis.SetDrawGridLines(false);
                xAxis.SetDrawAxisLine(false);
                xAxis.TextColor = (int)Android.Graphics.Color.Gray;
                xAxis.TextSize = 13;
                xAxis.SetCenterAxisLabels(true);
                // Granularity 1 matches the one-unit spacing of the x values assigned in the bar
                // loop.
                xAxis.Granularity = 1f;
                xAxis.SetDrawLabels(false);

                // Left-axis labels and grid are hidden, but the zero line is drawn in gray as a
                // baseline that profit bars rise above and loss bars fall below.
                var left = chart.AxisLeft;
                left.SetDrawLabels(false);
                left.SpaceTop = 25f;
                left.SpaceBottom = 25f;
                left.SetDrawGridLines(false);
                left.SetDrawAxisLine(false);
                left.SetDrawZeroLine(true);
                left.ZeroLineColor = (int)Android.Graphics.Color.Gray;
                left.ZeroLineWidth = 0.7f;

                // Only one data set is drawn, so the right axis and the legend are turned off.
                chart.AxisRight.Enabled = false;
                chart.Legend.Enabled = false;

                //add colors
                int profitcolor = Android.Graphics.Color.ParseColor("#238A23");
                int losscolor = Android.Graphics.Color.ParseColor("#F84A47");
                // Colors are boxed as Java Integers for the data set's Java-side list; the list is
                // filled in step with values, so color i belongs to bar i.
                var colorLists = new List<Java.Lang.Integer>();
                var count = monthlystemp.Count;
                values = new List<BarEntry>();
                var xval = 0.0f;
                // Walks the rows from last to first while x counts up from 0, so bar x shows
                // monthlystemp[count - 1 - x]. With five rows, bar 0 is row 4 and bar 4 is row 0.
                // OnValueSelected depends on this mapping.
                for (var f = (count - 1); f >= 0; f--)
                {
                    var month = monthlystemp[f];
                    // NetProfit is parsed back from its display text; the default float parse
                    // accepts group separators, so "1,100.0000" yields 1100.
                    BarEntry followingMonths = new BarEntry(xval, float.Parse(month.NetProfit));
                    values.Add(followingMonths);
                    // A negative net gets the loss color; zero or positive gets the profit color.
                    if (Convert.ToDouble(month.NetProfit) < 0)
                    {
                        colorLists.Add((Java.Lang.Integer)losscolor);
                    }
                    else
                    {
                        colorLists.Add((Java.Lang.Integer)profitcolor);
                    }
                    xval += 1.0f;
                }

                // When the chart already holds a data set, only its values are replaced and the
                // chart is notified. The colors list is applied only in the else branch, which
                // creates the data set, bar data and selection listener.
                if (chart.Data != null && chart.Data.DataSetCount > 0)
                {
                    var set1 = (BarDataSet)chart.Data.GetDataSetByIndex(0);
                    set1.Values = values;
                    chart.Data.NotifyDataChanged();
                    chart.NotifyDataSetChanged();
                }
                else
                {
                    // The "Values" label is never seen, because the legend is disabled above.
                    var set1 = new BarDataSet(values, "Values");
                    set1.Colors = colorLists;
                    BarData data = new BarData(set1);
                    data.SetValueTextSize(10f);
                    // A bar width of 0.8 of the one-unit x spacing leaves a 0.2 gap between
                    // neighbouring bars.
                    data.BarWidth = 0.8f;
                    data.HighlightEnabled = true;
                    chart.Data = data;
                    chart.SetOnChartValueSelectedListener(this);
                    chart.Data.HighlightEnabled = true;
                    chart.Invalidate();
                }

            }
            else
            {
                // With no first closed month, nothing is computed and the list and chart stay
                // empty.
                Toast.MakeText(this, "No Closed Trades to Display", ToastLength.Long).Show();
            }
            // Wired outside the if, so the back button works in both branches.
            btnback.Click += Btnback_Click;
            
        }

        private void Stocklistadaptermonthly_ItemClick(object sender, int e)
        {
            string month = monthlystemp[e].Year + " " + monthlystemp[e].Month;
            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyDialogTheme);
            alert.SetTitle("Print/Save as PDF: \n" + month + " Report");
            alert.SetMessage("\nA slight delay may be experienced during data preparation.\n");
            alert.SetPositiveButton("Proceed", (senderAlert, EventArgs) => {
                var getmonth = monthlystemp[e].Year + monthlystemp[e].MonthNum;
                var getmonthdate = monthlystemp[e].Year + " " + monthlystemp[e].Month;
                var getnetprofit = "Net Profit:  " + monthlystemp[e].NetProfit;
                var getnetgain = "Net Gain:  " + monthlystemp[e].NetGain;
                var getnetloss = "Net Loss:  " + monthlystemp[e].NetLoss;
                var getwinrate = monthlystemp[e].Winrate + " Win Rate  (" + monthlystemp[e].Wins + " Wins, " + monthlystemp[e].Loss + " Loss, " + monthlystemp[e].Trades + " Closed Trades)";

                //get file name
                stockspdf = Core.Manager.GetStocksMonthlyPDF(getmonth);
                Common.Common.fileName = "Miratix " + getmonthdate + ".pdf";

                //save location
                var path = Common.Common.GetAppPath(this) + Common.Common.fileName;
                var file = new Java.IO.File(path);

                //delete if exists
                if (file.Exists()) file.Delete();
                try
                {
                    //Step 1
                    Document document = new Document();
                    //Step 2
                    PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
                    //Step 3
                    document.Open();

                    document.SetPageSize(PageSize.LETTER);
                    document.AddCreationDate();
                    document.AddAuthor("Miratix");
                    document.AddCreator("Miratix");

                    //custom fonts
                    var url_GillSans = Common.Common.GetFilePath(this, "BOOKOS.TTF");
                    var url_GillSansB = Common.Common.GetFilePath(this, "BOOKOSB.TTF");
                    BaseFont unicode_GillSans = BaseFont.CreateFont(url_GillSans, BaseFont.CP1252, true);
                    BaseFont unicode_GillSansB = BaseFont.CreateFont(url_GillSansB, BaseFont.CP1252, true);
                    iTextSharp.text.Font fontb = new iTextSharp.text.Font(unicode_GillSansB, 13, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);
                    iTextSharp.text.Font fonts = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);
                    iTextSharp.text.Font fontbs = new iTextSharp.text.Font(unicode_GillSansB, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);

                    //custom fonts

                    Stream ims = Assets.Open("ic_launcher.png");
                    iTextSharp.text.Image imgs = iTextSharp.text.Image.GetInstance(ims);
                    imgs.Alignment = Element.ALIGN_CENTER;
                    document.Add(imgs);

                    //Add content here
                    AddNewItem(document, "Miratix", 1, fonts);
                    AddNewItem(document, getmonthdate, 1, fontb);
                    document.Add(new Paragraph(" "));
                    AddNewItem(document, getnetprofit, 1, fontbs);
                    AddNewItem(document, getnetgain, 1, fonts);
                    AddNewItem(document, getnetloss, 1, fonts);
                    AddNewItem(document, getwinrate, 1, fonts);
                    //underline
                    var underline = new LineSeparator();
                    underline.LineColor = new iTextSharp.text.Color(0, 0, 0, 68);
                    document.Add(new Chunk(underline));
                    document.Add(new Paragraph(" "));

                    foreach (var item in stockspdf)
                    {
                        var getfilename = item.Filename;
                        var getgainlossamountgainlossperc = item.Gainlossamount + "    " + item.Gainlossperc;
                        AddNewItem(document, getfilename, 0, fontbs);
                        AddNewItem(document, getgainlossamountgainlossperc, 0, fontbs);

                        var buy1 = "Buy:  " + item.Buydate1.ToString("MMM d, yyyy") + "    " + item.Buyshare1 + " shares @ " + item.Buyprice1;
                        var buy2 = "Buy:  " + item.Buydate2.ToString("MMM d, yyyy") + "    " + item.Buyshare2 + " shares @ " + item.Buyprice2;
                        var buy3 = "Buy:  " + item.Buydate3.ToString("MMM d, yyyy") + "    " + item.Buyshare3 + " shares @ " + item.Buyprice3;
                        var buy4 = "Buy:  " + item.Buydate4.ToString("MMM d, yyyy") + "    " + item.Buyshare4 + " shares @ " + item.Buyprice4;
                        var buy5 = "Buy:  " + item.Buydate5.ToString("MMM d, yyyy") + "    " + item.Buyshare5 + " shares @ " + item.Buyprice5;
                        var buy6 = "Buy:  " + item.Buydate6.ToString("MMM d, yyyy") + "    " + item.Buyshare6 + " shares @ " + item.Buyprice6;
                        var buy7 = "Buy:  " + item.Buydate7.ToString("MMM d, yyyy") + "    " + item.Buyshare7 + " shares @ " + item.Buyprice7;
                        var buy8 = "Buy:  " + item.Buydate8.ToString("MMM d, yyyy") + "    " + item.Buyshare8 + " shares @ " + item.Buyprice8;
                        var buy9 = "Buy:  " + item.Buydate9.ToString("MMM d, yyyy") + "    " + item.Buyshare9 + " shares @ " + item.Buyprice9;
                        var buy10 = "Buy:  " + item.Buydate10.ToString("MMM d, yyyy") + "    " + item.Buyshare10 + " shares @ " + item.Buyprice10;
                        var sell1 = "Sell:  " + item.Selldate1.ToString("MMM d, yyyy") + "    " + item.Sellshare1 + " shares @ " + item.Sellprice1;
                        var sell2 = "Sell:  " + item.Selldate2.ToString("MMM d, yyyy") + "    " + item.Sellshare2 + " shares @ " + item.Sellprice2;
                        var sell3 = "Sell:  " + item.Selldate3.ToString("MMM d, yyyy") + "    " + item.Sellshare3 + " shares @ " + item.Sellprice3;
                        var sell4 = "Sell:  " + item.Selldate4.ToString("MMM d, yyyy") + "    " + item.Sellshare4 + " shares @ " + item.Sellprice4;
                        var sell5 = "Sell:  " + item.Selldate5.ToString("MMM d, yyyy") + "    " + item.Sellshare5 + " shares @ " + item.Sellprice5;
                        var sell6 = "Sell:  " + item.Selldate6.ToString("MMM d, yyyy") + "    " + item.Sellshare6 + " shares @ " + item.Sellprice6;
                        var sell7 = "Sell:  " + item.Selldate7.ToString("MMM d, yyyy") + "    " + item.Sellshare7 + " shares @" + item.Sellprice7;

                        AddNewItem(document, buy1, 0, fonts);
                        if (item.Buyshare2 != "")
                            AddNewItem(document, buy2, 0, fonts);
                        if (item.Buyshare3 != "")
                            AddNewItem(document, buy3, 0, fonts);
                        if (item.Buyshare4 != "")
                            AddNewItem(document, buy4, 0, fonts);
                        if (item.Buyshare5 != "")
                            AddNewItem(document, buy5, 0, fonts);
                        if (item.Buyshare6 != "")
                            AddNewItem(document, buy6, 0, fonts);
                        if (item.Buyshare7 != "")
                            AddNewItem(document, buy7, 0, fonts);
                        if (item.Buyshare8 != "")
                            AddNewItem(document, buy8, 0, fonts);
                        if (item.Buyshare9 != "")
                            AddNewItem(document, buy9, 0, fonts);
                        if (item.Buyshare10 != "")
                            AddNewItem(document, buy10, 0, fonts);

                        AddNewItem(document, sell1, 0, fonts);
                        if (item.Sellprice2 != "")
                            AddNewItem(document, sell2, 0, fonts);
                        if (item.Sellprice3 != "")
                            AddNewItem(document, sell3, 0, fonts);
                        if (item.Sellprice4 != "")
                            AddNewItem(document, sell4, 0, fonts);
                        if (item.Sellprice5 != "")
                            AddNewItem(document, sell5, 0, fonts);
                        if (item.Sellprice6 != "")
                            AddNewItem(document, sell6, 0, fonts);
                        if (item.Sellprice7 != "")
                            AddNewItem(document, sell7, 0, fonts);

                        document.Add(new Paragraph(" "));
                    }

                    //Step 5: Close the document  
                    document.Close();
                    Toast.MakeText(this, "Success!", ToastLength.Short).Show();
                    PrintPDF();

                }
                catch (Java.IO.FileNotFoundException ex)
                {
                    Log.Debug("Miratix", ex.Message);
                }
                catch (iTextSharp.text.DocumentException docEx)
                {
                    Log.Debug("Miratix", docEx.Message);
                }
                catch (Java.IO.IOException ioEx)
                {
                    Log.Debug("Miratix", ioEx.Message);
                }
                catch (System.Exception anyEx)
                {
                    // The file stream and the PDF library throw .NET exceptions, such as a file
                    // that cannot be created or a font that cannot be read.
                    Log.Debug("Miratix", anyEx.Message);
                    Toast.MakeText(this, anyEx.Message, ToastLength.Long).Show();
                }

            });
            alert.SetCancelable(true);

            RunOnUiThread(() =>
            {
                alert.Show();

            });
        }

        /// <summary>
        /// Opens a dialog for the monthly row at position e with three buttons: an all-transactions
        /// report, a closed-trades report, or cancel. Each report button builds its header from the
        /// row's saved display strings. It writes a LETTER-size PDF under GetAppPath, with a name
        /// holding the year, the month name and the report type. On success it shows a toast and
        /// sends the file to PrintPDF.
        /// </summary>
        private void Stocklistadaptermonthly_ItemLongClick(object sender, int e)
        {
            // Title text such as "2024 March"; e is a position in monthlystemp, matching the
            // adapter built from that list.
            string month = monthlystemp[e].Year + " " + monthlystemp[e].Month;
            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyDialogTheme);
            alert.SetTitle("Print/Save as PDF: \n" + month + " Report");
            alert.SetMessage("\nA slight delay may be experienced during data preparation.\n");
            // Lists every buy and sell dated in the chosen month, whether or not the trade has
            // closed, ordered by day.
            alert.SetPositiveButton("All Transactions", (senderAlert, EventArgs) => {
                // getmonth is the yyyyMM key ("2024" + "03" gives "202403") used to match dates
                // below; the win rate line reads like "75.00% Win Rate  (3 Wins, 1 Loss, 4 Closed
                // Trades)".
                var getmonth = monthlystemp[e].Year + monthlystemp[e].MonthNum;
                var getmonthdate = monthlystemp[e].Year + " " + monthlystemp[e].Month;
                var getnetprofit = "Net Profit:  " + monthlystemp[e].NetProfit;
                var getnetgain = "Net Gain:  " + monthlystemp[e].NetGain;
                var getnetloss = "Net Loss:  " + monthlystemp[e].NetLoss;
                var getwinrate = monthlystemp[e].Winrate + " Win Rate  (" + monthlystemp[e].Wins + " Wins, " + monthlystemp[e].Loss + " Loss, " + monthlystemp[e].Trades + " Closed Trades)";

                //get file name
                stockspdflist = Core.Manager.GetStocksPDFList();
                // The name goes into shared static state because PrintPDF rebuilds the path from
                // it, so it must be set before PrintPDF runs.
                Common.Common.fileName = "Miratix " + getmonthdate + " (All transactions).pdf";

                //save location
                var path = Common.Common.GetAppPath(this) + Common.Common.fileName;
                // An existing report with the same name is removed first, so each request produces
                // a new file.
                var file = new Java.IO.File(path);

                //delete if exists
                if (file.Exists()) file.Delete();
                try
                {
                    //Step 1
                    Document document = new Document();
                    //Step 2
                    PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
                    //Step 3
                    document.Open();

                    // LETTER size and the author, creator and creation-date metadata are set on
                    // the open document.
                    document.SetPageSize(PageSize.LETTER);
                    document.AddCreationDate();
                    document.AddAuthor("Miratix");
                    document.AddCreator("Miratix");

                    //custom fonts
                    var url_GillSans = Common.Common.GetFilePath(this, "BOOKOS.TTF");
                    // Fonts are created with the Windows-1252 encoding and embedded (third
                    // argument true), so the PDF carries its own glyphs; characters outside that
                    // code page cannot be drawn with these fonts.
                    var url_GillSansB = Common.Common.GetFilePath(this, "BOOKOSB.TTF");
                    var url_GillSansAristo = Common.Common.GetFilePath(this, "ARISTO.ttf");
                    BaseFont unicode_GillSans = BaseFont.CreateFont(url_GillSans, BaseFont.CP1252, true);
                    BaseFont unicode_GillSansB = BaseFont.CreateFont(url_GillSansB, BaseFont.CP1252, true);
                    BaseFont unicode_GillSansAristo = BaseFont.CreateFont(url_GillSansAristo, BaseFont.CP1252, true);
                    iTextSharp.text.Font fontb = new iTextSharp.text.Font(unicode_GillSansB, 13, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//title
                    iTextSharp.text.Font fonts = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//details
                    iTextSharp.text.Font fontbs = new iTextSharp.text.Font(unicode_GillSansB, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//buy sell title
                    iTextSharp.text.Font fontg = new iTextSharp.text.Font(unicode_GillSansAristo, 18, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.GRAY);//header
                    iTextSharp.text.Font fontgs = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//buy
                    iTextSharp.text.Font fonts2 = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.ITALIC, iTextSharp.text.Color.BLACK);//sell
                    //custom fonts

                    //Add content here
                    AddNewItem(document, "MIRATIX", 1, fontg);
                    // Alignment 1 is iText's center value and 0 its left value, so header lines
                    // are centered and transaction lines are left-aligned.
                    AddNewItem(document, getmonthdate, 1, fontb);
                    document.Add(new Paragraph(" "));
                    AddNewItem(document, getnetprofit, 1, fontbs);
                    AddNewItem(document, getnetgain, 1, fonts);
                    AddNewItem(document, getnetloss, 1, fonts);
                    AddNewItem(document, getwinrate, 1, fonts);

                    // A black line with alpha 68 draws a faint rule between the header and the
                    // transactions.
                    var underline = new LineSeparator();
                    underline.LineColor = new iTextSharp.text.Color(0, 0, 0, 68);
                    document.Add(new Chunk(underline));
                    document.Add(new Paragraph(" "));

                    // Day cursor as yyyyMMdd integers from day 01 up to day 31, because the loop
                    // stops before 32; "202403" gives 20240301 to 20240331. Days that a month
                    // lacks, such as 20240431, match no date and add nothing.
                    var yyyymmdd = Convert.ToInt32(getmonth + "01");
                    var yyyymmdd32 = Convert.ToInt32(getmonth + "32");
                    // Each day scans the whole stock list and every buy and sell slot. Output is
                    // therefore in date order; within one day it follows list position, with buys
                    // 1 to 10 before sells 1 to 7. The work is always 31 full passes over the
                    // list.
                    while (yyyymmdd < yyyymmdd32)
                    {
                        foreach (var iitem in stockspdflist)
                        {
                            var filenames = iitem.Filename;
                            // A slot whose share text is empty is skipped; otherwise its date,
                            // formatted as yyyyMMdd text, is compared with the current day.
                            if (iitem.Buyshare1 != "" && iitem.Buyshare1 != "")
                            {
                                if (iitem.Buydate1.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    // Each line is the date, then a "Buy" or "Sell" label in the
                                    // second font, then the stock name, share count and price, as
                                    // in "Mar 05, 2024    Buy    <name>    100 shares  @ 12.5".
                                    var dd1 = iitem.Buydate1.ToString("MMM dd, yyyy");
                                    var dash1 = "    Buy    ";
                                    var buy1 = filenames + "    " + iitem.Buyshare1 + " shares  @ " + iitem.Buyprice1;
                                    AddNewItemColor(document, dd1, dash1, buy1, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare2 != "" && iitem.Buyshare2 != "")
                            {
                                if (iitem.Buydate2.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd2 = iitem.Buydate2.ToString("MMM dd, yyyy");
                                    var dash2 = "    Buy    ";
                                    var buy2 = filenames + "    " + iitem.Buyshare2 + " shares  @ " + iitem.Buyprice2;
                                    AddNewItemColor(document, dd2, dash2, buy2, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare3 != "" && iitem.Buyshare3 != "")
                            {
                                if (iitem.Buydate3.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd3 = iitem.Buydate3.ToString("MMM dd, yyyy");
                                    var dash3 = "    Buy    ";
                                    var buy3 = filenames + "    " + iitem.Buyshare3 + " shares  @ " + iitem.Buyprice3;
                                    AddNewItemColor(document, dd3, dash3, buy3, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare4 != "" && iitem.Buyshare4 != "")
                            {
                                if (iitem.Buydate4.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd4 = iitem.Buydate4.ToString("MMM dd, yyyy");
                                    var dash4 = "    Buy    ";
                                    var buy4 = filenames + "    " + iitem.Buyshare4 + " shares  @ " + iitem.Buyprice4;
                                    AddNewItemColor(document, dd4, dash4, buy4, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare5 != "" && iitem.Buyshare5 != "")
                            {
                                if (iitem.Buydate5.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd5 = iitem.Buydate5.ToString("MMM dd, yyyy");
                                    var dash5 = "    Buy    ";
                                    var buy5 = filenames + "    " + iitem.Buyshare5 + " shares  @ " + iitem.Buyprice5;
                                    AddNewItemColor(document, dd5, dash5, buy5, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare6 != "" && iitem.Buyshare6 != "")
                            {
                                if (iitem.Buydate6.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd6 = iitem.Buydate6.ToString("MMM dd, yyyy");
                                    var dash6 = "    Buy    ";
                                    var buy6 = filenames + "    " + iitem.Buyshare6 + " shares  @ " + iitem.Buyprice6;
                                    AddNewItemColor(document, dd6, dash6, buy6, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare7 != "" && iitem.Buyshare7 != "")
                            {
                                if (iitem.Buydate7.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd7 = iitem.Buydate7.ToString("MMM dd, yyyy");
                                    var dash7 = "    Buy    ";
                                    var buy7 = filenames + "    " + iitem.Buyshare7 + " shares  @ " + iitem.Buyprice7;
                                    AddNewItemColor(document, dd7, dash7, buy7, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare8 != "" && iitem.Buyshare8 != "")
                            {
                                if (iitem.Buydate8.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd8 = iitem.Buydate8.ToString("MMM dd, yyyy");
                                    var dash8 = "    Buy    ";
                                    var buy8 = filenames + "    " + iitem.Buyshare8 + " shares  @ " + iitem.Buyprice8;
                                    AddNewItemColor(document, dd8, dash8, buy8, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare9 != "" && iitem.Buyshare9 != "")
                            {
                                if (iitem.Buydate9.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd9 = iitem.Buydate9.ToString("MMM dd, yyyy");
                                    var dash9 = "    Buy    ";
                                    var buy9 = filenames + "    " + iitem.Buyshare9 + " shares  @ " + iitem.Buyprice9;
                                    AddNewItemColor(document, dd9, dash9, buy9, 0, fonts, fontgs);
                                }
                            }
                            if (iitem.Buyshare10 != "" && iitem.Buyshare10 != "")
                            {
                                if (iitem.Buydate10.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd10 = iitem.Buydate10.ToString("MMM dd, yyyy");
                                    var dash10 = "    Buy    ";
                                    var buy10 = filenames + "    " + iitem.Buyshare10 + " shares  @ " + iitem.Buyprice10;
                                    AddNewItemColor(document, dd10, dash10, buy10, 0, fonts, fontgs);
                                }
                            }
                            // Sell slots follow the same rule but pass fonts2, so only the middle
                            // "Sell" label is italic; the buy label's fontgs has the same face,
                            // size and color as fonts.
                            if (iitem.Sellshare1 != "" && iitem.Sellshare1 != "")
                            {
                                if (iitem.Selldate1.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd11 = iitem.Selldate1.ToString("MMM dd, yyyy");
                                    var dash11 = "    Sell    ";
                                    var sell1 = filenames + "    " + iitem.Sellshare1 + " shares  @ " + iitem.Sellprice1;
                                    AddNewItemColor(document, dd11, dash11, sell1, 0, fonts, fonts2);
                                }
                            }
                            if (iitem.Sellshare2 != "" && iitem.Sellshare2 != "")
                            {
                                if (iitem.Selldate2.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd12 = iitem.Selldate2.ToString("MMM dd, yyyy");
                                    var dash12 = "    Sell    ";
                                    var sell2 = filenames + "    " + iitem.Sellshare2 + " shares  @ " + iitem.Sellprice2;
                                    AddNewItemColor(document, dd12, dash12, sell2, 0, fonts, fonts2);
                                }
                            }
                            if (iitem.Sellshare3 != "" && iitem.Sellshare3 != "")
                            {
                                if (iitem.Selldate3.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd13 = iitem.Selldate3.ToString("MMM dd, yyyy");
                                    var dash13 = "    Sell    ";
                                    var sell3 = filenames + "    " + iitem.Sellshare3 + " shares  @ " + iitem.Sellprice3;
                                    AddNewItemColor(document, dd13, dash13, sell3, 0, fonts, fonts2);
                                }
                            }
                            if (iitem.Sellshare4 != "" && iitem.Sellshare4 != "")
                            {
                                if (iitem.Selldate4.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd14 = iitem.Selldate4.ToString("MMM dd, yyyy");
                                    var dash14 = "    Sell    ";
                                    var sell4 = filenames + "    " + iitem.Sellshare4 + " shares  @ " + iitem.Sellprice4;
                                    AddNewItemColor(document, dd14, dash14, sell4, 0, fonts, fonts2);
                                }
                            }
                            if (iitem.Sellshare5 != "" && iitem.Sellshare5 != "")
                            {
                                if (iitem.Selldate5.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd15 = iitem.Selldate5.ToString("MMM dd, yyyy");
                                    var dash15 = "    Sell    ";
                                    var sell5 = filenames + "    " + iitem.Sellshare5 + " shares  @ " + iitem.Sellprice5;
                                    AddNewItemColor(document, dd15, dash15, sell5, 0, fonts, fonts2);
                                }
                            }
                            if (iitem.Sellshare6 != "" && iitem.Sellshare6 != "")
                            {
                                if (iitem.Selldate6.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd16 = iitem.Selldate6.ToString("MMM dd, yyyy");
                                    var dash16 = "    Sell    ";
                                    var sell6 = filenames + "    " + iitem.Sellshare6 + " shares  @ " + iitem.Sellprice6;
                                    AddNewItemColor(document, dd16, dash16, sell6, 0, fonts, fonts2);
                                }
                            }
                            if (iitem.Sellshare7 != "" && iitem.Sellshare7 != "")
                            {
                                if (iitem.Selldate7.ToString("yyyyMMdd") == yyyymmdd.ToString())
                                {
                                    var dd17 = iitem.Selldate7.ToString("MMM dd, yyyy");
                                    var dash17 = "    Sell    ";
                                    var sell7 = filenames + "    " + iitem.Sellshare7 + " shares  @ " + iitem.Sellprice7;
                                    AddNewItemColor(document, dd17, dash17, sell7, 0, fonts, fonts2);
                                }
                            }
                        }
                        // Integer increment moves to the next calendar day number within the same
                        // month, ending after day 31.
                        yyyymmdd++;
                    }


                    //Step 5: Close the document  
                    document.Close();
                    // The success toast and printing run only after Close has finished the file;
                    // any exception above skips both.
                    Toast.MakeText(this, "Success!", ToastLength.Short).Show();
                    PrintPDF();
                }
                catch (Java.IO.FileNotFoundException ex)
                {
                    Log.Debug("Miratix", ex.Message);
                }
                catch (iTextSharp.text.DocumentException docEx)
                {
                    Log.Debug("Miratix", docEx.Message);
                }
                catch (Java.IO.IOException ioEx)
                {
                    Log.Debug("Miratix", ioEx.Message);
                }
                catch (System.Exception anyEx)
                {
                    // The file stream and the PDF library throw .NET exceptions, such as a file
                    // that cannot be created or a font that cannot be read.
                    Log.Debug("Miratix", anyEx.Message);
                    Toast.MakeText(this, anyEx.Message, ToastLength.Long).Show();
                }

            });
            // Lists each stock closed in the chosen month with its gain or loss and its buy and
            // sell history, printing every slot's date even when it falls outside the month.
            alert.SetNegativeButton("Closed Trades", (senderAlert, EventArgs) => {
                // Same header values as the all-transactions button; getmonth here selects the
                // stocks closed in that month.
                var getmonth = monthlystemp[e].Year + monthlystemp[e].MonthNum;
                var getmonthdate = monthlystemp[e].Year + " " + monthlystemp[e].Month;
                var getnetprofit = "Net Profit:  " + monthlystemp[e].NetProfit;
                var getnetgain = "Net Gain:  " + monthlystemp[e].NetGain;
                var getnetloss = "Net Loss:  " + monthlystemp[e].NetLoss;
                var getwinrate = monthlystemp[e].Winrate + " Win Rate  (" + monthlystemp[e].Wins + " Wins, " + monthlystemp[e].Loss + " Loss, " + monthlystemp[e].Trades + " Closed Trades)";

                //get file name
                stockspdf = Core.Manager.GetStocksMonthlyPDF(getmonth);
                // The name differs from the all-transactions report, so both reports for one month
                // can exist side by side.
                Common.Common.fileName = "Miratix " + getmonthdate + " (Closed trades).pdf";

                //save location
                var path = Common.Common.GetAppPath(this) + Common.Common.fileName;
                var file = new Java.IO.File(path);

                //delete if exists
                if (file.Exists()) file.Delete();
                // The file and font setup matches the all-transactions report; only the sell
                // font's color and the body differ.
                try
                {
                    //Step 1
                    Document document = new Document();
                    //Step 2
                    PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
                    //Step 3
                    document.Open();

                    document.SetPageSize(PageSize.LETTER);
                    document.AddCreationDate();
                    document.AddAuthor("Miratix");
                    document.AddCreator("Miratix");

                    //custom fonts
                    var url_GillSans = Common.Common.GetFilePath(this, "BOOKOS.TTF");
                    var url_GillSansB = Common.Common.GetFilePath(this, "BOOKOSB.TTF");
                    var url_GillSansAristo = Common.Common.GetFilePath(this, "ARISTO.ttf");
                    BaseFont unicode_GillSans = BaseFont.CreateFont(url_GillSans, BaseFont.CP1252, true);
                    BaseFont unicode_GillSansB = BaseFont.CreateFont(url_GillSansB, BaseFont.CP1252, true);
                    BaseFont unicode_GillSansAristo = BaseFont.CreateFont(url_GillSansAristo, BaseFont.CP1252, true);
                    iTextSharp.text.Font fontb = new iTextSharp.text.Font(unicode_GillSansB, 13, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//title
                    iTextSharp.text.Font fonts = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//details
                    iTextSharp.text.Font fontbs = new iTextSharp.text.Font(unicode_GillSansB, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);//buy sell title
                    iTextSharp.text.Font fontg = new iTextSharp.text.Font(unicode_GillSansAristo, 18, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.GRAY);//header
                    iTextSharp.text.Font fontgs = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK);
                    // fonts2 is red italic here, so in this report the "Sell:" label stands out
                    // from its date, share and price text.
                    iTextSharp.text.Font fonts2 = new iTextSharp.text.Font(unicode_GillSans, 12, iTextSharp.text.Font.ITALIC, iTextSharp.text.Color.RED);//sell
                    //custom fonts

                    //Add content here
                    AddNewItem(document, "MIRATIX", 1, fontg);
                    AddNewItem(document, getmonthdate, 1, fontb);
                    document.Add(new Paragraph(" "));
                    AddNewItem(document, getnetprofit, 1, fontbs);
                    AddNewItem(document, getnetgain, 1, fonts);
                    AddNewItem(document, getnetloss, 1, fonts);
                    AddNewItem(document, getwinrate, 1, fonts);

                    //Line
                    var underline = new LineSeparator();
                    underline.LineColor = new iTextSharp.text.Color(0, 0, 0, 68);
                    document.Add(new Chunk(underline));
                    document.Add(new Paragraph(" "));

                    // One block per closed stock: its name, then its amount and percent, then its
                    // buy and sell lines, then a blank paragraph.
                    foreach (var item in stockspdf)
                    {
                        var getfilename = item.Filename;
                        var getgainlossamountgainlossperc = item.Gainlossamount + "    " + item.Gainlossperc;
                        AddNewItem(document, getfilename, 0, fontbs);
                        AddNewItem(document, getgainlossamountgainlossperc, 0, fontbs);

                        // These strings are built for every slot, including empty ones, but only
                        // those that pass the checks below are written.
                        var buy1 = item.Buydate1.ToString("MMM dd, yyyy") + "    " + item.Buyshare1 + " shares  @ " + item.Buyprice1;
                        var buy2 = item.Buydate2.ToString("MMM dd, yyyy") + "    " + item.Buyshare2 + " shares  @ " + item.Buyprice2;
                        var buy3 = item.Buydate3.ToString("MMM dd, yyyy") + "    " + item.Buyshare3 + " shares  @ " + item.Buyprice3;
                        var buy4 = item.Buydate4.ToString("MMM dd, yyyy") + "    " + item.Buyshare4 + " shares  @ " + item.Buyprice4;
                        var buy5 = item.Buydate5.ToString("MMM dd, yyyy") + "    " + item.Buyshare5 + " shares  @ " + item.Buyprice5;
                        var buy6 = item.Buydate6.ToString("MMM dd, yyyy") + "    " + item.Buyshare6 + " shares  @ " + item.Buyprice6;
                        var buy7 = item.Buydate7.ToString("MMM dd, yyyy") + "    " + item.Buyshare7 + " shares  @ " + item.Buyprice7;
                        var buy8 = item.Buydate8.ToString("MMM dd, yyyy") + "    " + item.Buyshare8 + " shares  @ " + item.Buyprice8;
                        var buy9 = item.Buydate9.ToString("MMM dd, yyyy") + "    " + item.Buyshare9 + " shares  @ " + item.Buyprice9;
                        var buy10 = item.Buydate10.ToString("MMM dd, yyyy") + "    " + item.Buyshare10 + " shares  @ " + item.Buyprice10;
                        var buydash = "Buy:    ";
                        var sell1 = item.Selldate1.ToString("MMM dd, yyyy") + "    " + item.Sellshare1 + " shares  @ " + item.Sellprice1;
                        var sell2 = item.Selldate2.ToString("MMM dd, yyyy") + "    " + item.Sellshare2 + " shares  @ " + item.Sellprice2;
                        var sell3 = item.Selldate3.ToString("MMM dd, yyyy") + "    " + item.Sellshare3 + " shares  @ " + item.Sellprice3;
                        var sell4 = item.Selldate4.ToString("MMM dd, yyyy") + "    " + item.Sellshare4 + " shares  @ " + item.Sellprice4;
                        var sell5 = item.Selldate5.ToString("MMM dd, yyyy") + "    " + item.Sellshare5 + " shares  @ " + item.Sellprice5;
                        var sell6 = item.Selldate6.ToString("MMM dd, yyyy") + "    " + item.Sellshare6 + " shares  @ " + item.Sellprice6;
                        var sell7 = item.Selldate7.ToString("MMM dd, yyyy") + "    " + item.Sellshare7 + " shares  @ " + item.Sellprice7;
                        // Labels are kept apart from the text so that AddNewItemS can give the
                        // sell label its own font.
                        var selldash = "Sell:    ";

                        // A non-empty page code replaces this stock's own lines with the lines of
                        // every stock that GetStocksMonthlyPDFPageCode returns for that code; an
                        // empty code prints the stock's own slots.
                        var getpagecode = item.Pagecode;
                        if (getpagecode != "")
                        {
                            stockspagecode = Core.Manager.GetStocksMonthlyPDFPageCode(getpagecode);
                            foreach (var iitem in stockspagecode)
                            {
                                // Each buy line reads like "Buy:    Mar 05, 2024    100 shares  @
                                // 12.5", with the label and text in one font.
                                var buysell1 = "Buy:    " + iitem.Buydate1.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare1 + " shares  @ " + iitem.Buyprice1;
                                var buysell2 = "Buy:    " + iitem.Buydate2.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare2 + " shares  @ " + iitem.Buyprice2;
                                var buysell3 = "Buy:    " + iitem.Buydate3.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare3 + " shares  @ " + iitem.Buyprice3;
                                var buysell4 = "Buy:    " + iitem.Buydate4.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare4 + " shares  @ " + iitem.Buyprice4;
                                var buysell5 = "Buy:    " + iitem.Buydate5.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare5 + " shares  @ " + iitem.Buyprice5;
                                var buysell6 = "Buy:    " + iitem.Buydate6.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare6 + " shares  @ " + iitem.Buyprice6;
                                var buysell7 = "Buy:    " + iitem.Buydate7.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare7 + " shares  @ " + iitem.Buyprice7;
                                var buysell8 = "Buy:    " + iitem.Buydate8.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare8 + " shares  @ " + iitem.Buyprice8;
                                var buysell9 = "Buy:    " + iitem.Buydate9.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare9 + " shares  @ " + iitem.Buyprice9;
                                var buysell10 = "Buy:    " + iitem.Buydate10.ToString("MMM dd, yyyy") + "    " + iitem.Buyshare10 + " shares  @ " + iitem.Buyprice10;
                                var buysellx = "Sell:    ";
                                var sellsell1 = iitem.Selldate1.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare1 + " shares  @ " + iitem.Sellprice1;
                                var sellsell2 = iitem.Selldate2.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare2 + " shares  @ " + iitem.Sellprice2;
                                var sellsell3 = iitem.Selldate3.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare3 + " shares  @ " + iitem.Sellprice3;
                                var sellsell4 = iitem.Selldate4.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare4 + " shares  @ " + iitem.Sellprice4;
                                var sellsell5 = iitem.Selldate5.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare5 + " shares  @ " + iitem.Sellprice5;
                                var sellsell6 = iitem.Selldate6.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare6 + " shares  @ " + iitem.Sellprice6;
                                var sellsell7 = iitem.Selldate7.ToString("MMM dd, yyyy") + "    " + iitem.Sellshare7 + " shares  @ " + iitem.Sellprice7;
                                // In the page-code branch every buy slot, the first included, is
                                // written only when its share text is non-empty, and each sell
                                // only when its price text is non-empty.
                                if (iitem.Buyshare1 != "")
                                    AddNewItem(document, buysell1, 0, fonts);
                                if (iitem.Buyshare2 != "")
                                    AddNewItem(document, buysell2, 0, fonts);
                                if (iitem.Buyshare3 != "")
                                    AddNewItem(document, buysell3, 0, fonts);
                                if (iitem.Buyshare4 != "")
                                    AddNewItem(document, buysell4, 0, fonts);
                                if (iitem.Buyshare5 != "")
                                    AddNewItem(document, buysell5, 0, fonts);
                                if (iitem.Buyshare6 != "")
                                    AddNewItem(document, buysell6, 0, fonts);
                                if (iitem.Buyshare7 != "")
                                    AddNewItem(document, buysell7, 0, fonts);
                                if (iitem.Buyshare8 != "")
                                    AddNewItem(document, buysell8, 0, fonts);
                                if (iitem.Buyshare9 != "")
                                    AddNewItem(document, buysell9, 0, fonts);
                                if (iitem.Buyshare10 != "")
                                    AddNewItem(document, buysell10, 0, fonts);
                                // Sell lines go through AddNewItemS so the "Sell:" label takes
                                // fonts2 and the details take fonts.
                                if (iitem.Sellprice1 != "")
                                    AddNewItemS(document, buysellx, sellsell1, 0, fonts2, fonts);
                                if (iitem.Sellprice2 != "")
                                    AddNewItemS(document, buysellx, sellsell2, 0, fonts2, fonts);
                                if (iitem.Sellprice3 != "")
                                    AddNewItemS(document, buysellx, sellsell3, 0, fonts2, fonts);
                                if (iitem.Sellprice4 != "")
                                    AddNewItemS(document, buysellx, sellsell4, 0, fonts2, fonts);
                                if (iitem.Sellprice5 != "")
                                    AddNewItemS(document, buysellx, sellsell5, 0, fonts2, fonts);
                                if (iitem.Sellprice6 != "")
                                    AddNewItemS(document, buysellx, sellsell6, 0, fonts2, fonts);
                                if (iitem.Sellprice7 != "")
                                    AddNewItemS(document, buysellx, sellsell7, 0, fonts2, fonts);
                            }

                            // One blank paragraph follows all page-code rows together, not each
                            // row.
                            document.Add(new Paragraph(" "));
                        }
                        else
                        {
                            // Here the first buy and first sell are written whatever their
                            // content; later buy slots depend on their share text and later sell
                            // slots on their price text.
                            AddNewItem(document, buydash + buy1, 0, fonts);
                            if (item.Buyshare2 != "")
                                AddNewItem(document, buydash + buy2, 0, fonts);
                            if (item.Buyshare3 != "")
                                AddNewItem(document, buydash + buy3, 0, fonts);
                            if (item.Buyshare4 != "")
                                AddNewItem(document, buydash + buy4, 0, fonts);
                            if (item.Buyshare5 != "")
                                AddNewItem(document, buydash + buy5, 0, fonts);
                            if (item.Buyshare6 != "")
                                AddNewItem(document, buydash + buy6, 0, fonts);
                            if (item.Buyshare7 != "")
                                AddNewItem(document, buydash + buy7, 0, fonts);
                            if (item.Buyshare8 != "")
                                AddNewItem(document, buydash + buy8, 0, fonts);
                            if (item.Buyshare9 != "")
                                AddNewItem(document, buydash + buy9, 0, fonts);
                            if (item.Buyshare10 != "")
                                AddNewItem(document, buydash + buy10, 0, fonts);
                            AddNewItemS(document, selldash, sell1, 0, fonts2, fonts);
                            if (item.Sellprice2 != "")
                                AddNewItemS(document, selldash, sell2, 0, fonts2, fonts);
                            if (item.Sellprice3 != "")
                                AddNewItemS(document, selldash, sell3, 0, fonts2, fonts);
                            if (item.Sellprice4 != "")
                                AddNewItemS(document, selldash, sell4, 0, fonts2, fonts);
                            if (item.Sellprice5 != "")
                                AddNewItemS(document, selldash, sell5, 0, fonts2, fonts);
                            if (item.Sellprice6 != "")
                                AddNewItemS(document, selldash, sell6, 0, fonts2, fonts);
                            if (item.Sellprice7 != "")
                                AddNewItemS(document, selldash, sell7, 0, fonts2, fonts);

                            document.Add(new Paragraph(" "));
                        }
                    }



                    //Step 5: Close the document  
                    document.Close();
                    // As in the other report, the toast and printing follow Close and run only
                    // when no exception was thrown.
                    Toast.MakeText(this, "Success!", ToastLength.Short).Show();
                    PrintPDF();

                }
                catch (Java.IO.FileNotFoundException ex)
                {
                    Log.Debug("Miratix", ex.Message);
                }
                catch (iTextSharp.text.DocumentException docEx)
                {
                    Log.Debug("Miratix", docEx.Message);
                }
                catch (Java.IO.IOException ioEx)
                {
                    Log.Debug("Miratix", ioEx.Message);
                }
                catch (System.Exception anyEx)
                {
                    // The file stream and the PDF library throw .NET exceptions, such as a file
                    // that cannot be created or a font that cannot be read.
                    Log.Debug("Miratix", anyEx.Message);
                    Toast.MakeText(this, anyEx.Message, ToastLength.Long).Show();
                }

            });
            // Cancel adds no action beyond the dialog's own dismissal.
            alert.SetNeutralButton("Cancel", (senderAlert, EventArgs) => {
            });

            // Cancelable lets the back key or a touch outside dismiss the dialog without any
            // choice.
            alert.SetCancelable(true);

            // The builder and all three button handlers are complete before the dialog is shown.
            RunOnUiThread(() =>
            {
                alert.Show();

            });
        }
        public class Dataa
        {
            private int i;
            private float v;
            private string ayy;

            public Dataa(int i, float v, string ayy)
            {
                this.i = i;
                this.v = v;
                this.ayy = ayy;
            }

            private string xAxisValue;
            private float yValue;
            private float xValue;
            public Dataa(float xValue, float yValue, string xAxisValue)
            {
                this.xAxisValue = xAxisValue;
                this.yValue = yValue;
                this.xValue = xValue;
            }
        }

        /// <summary>
        /// A cleared selection needs no response, so this listener method does nothing.
        /// </summary>
        public void OnNothingSelected()
        {
        }

        /// <summary>
        /// Maps a tapped bar back to its monthly row, shows that month in a toast near the top, and
        /// scrolls the list to the row.
        /// </summary>
        public void OnValueSelected(Entry e, Highlight h)
        {
            BarEntry entryCurr = (BarEntry)e;
            float index = entryCurr.GetX();
            int intIndex = (int)index;
            // Reversed copy, so position x in it is the row drawn at bar x, matching the reversed
            // build loop in OnCreate.
            var l = monthlystemp.AsEnumerable().Reverse().ToList();
            var mcount = l.Count;
            // mdif is the same row's position in monthlystemp and therefore in the adapter; with
            // five rows and bar 1 selected, l[1] is monthlystemp[3] and mdif = 5 - 1 - 1 = 3.
            var mdif = mcount - intIndex - 1;

            // Jumps to the last row first, then 300 ms later smooth-scrolls back to the target, so
            // the list visibly scrolls toward the chosen month.
            rv.ScrollToPosition(mcount - 1);
            var month = l[intIndex];
            var date = month.Year + " " + month.Month;
            var toast = Toast.MakeText(this, date, ToastLength.Short);
            // The toast is placed at the top with a 115-pixel y offset.
            toast.SetGravity(GravityFlags.Top, 0, 115);
            toast.Show();
            rv.PostDelayed(() =>
            {
                rv.SmoothScrollToPosition(mdif);
            }, 300);
        }

        /// <summary>
        /// Routes the on-screen back button through OnBackPressed, so both exits use the same slide
        /// animation.
        /// </summary>
        private void Btnback_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        /// <summary>
        /// Finish is called before OverridePendingTransition so that the slide animations apply to
        /// this activity's exit.
        /// </summary>
        public override void OnBackPressed()
        {
            this.Finish();
            this.OverridePendingTransition(Resource.Animation.slide_up, Resource.Animation.slide_down);
        }

        /// <summary>
        /// Writes one paragraph holding a single chunk in the given font; align takes iText's
        /// element alignment values, 0 for left and 1 for center.
        /// </summary>
        void AddNewItem(iTextSharp.text.Document document, string text, int align, iTextSharp.text.Font font)
        {
            var chunk = new Chunk(text, font);
            Paragraph para = new Paragraph(chunk);
            para.Alignment = align; //set Alignment 
            document.Add(para);
        }

        /// <summary>
        /// Writes a two-part paragraph, text1 in font1 followed by text2 in font2 on the same line,
        /// used for a styled label before plain details.
        /// </summary>
        void AddNewItemS(iTextSharp.text.Document document, string text1, string text2, int align, iTextSharp.text.Font font1, iTextSharp.text.Font font2)
        {
            var chunk = new Chunk(text1, font1);
            var chunk2 = new Chunk(text2, font2);
            Paragraph para = new Paragraph(chunk);
            para.Alignment = align; //set Alignment 
            para.Add(chunk2);
            document.Add(para);
        }

        /// <summary>
        /// Writes three chunks on one line: text1 and text3 in font1 and the middle text2 in font2,
        /// so only the middle label can differ in style.
        /// </summary>
        void AddNewItemColor(iTextSharp.text.Document document, string text1, string text2, string text3, int align, iTextSharp.text.Font font1, iTextSharp.text.Font font2)
        {
            var chunk = new Chunk(text1, font1);
            var chunk2 = new Chunk(text2, font2);
            var chunk3 = new Chunk(text3, font1);
            Paragraph para = new Paragraph(chunk);
            para.Alignment = align; //set Alignment 
            para.Add(chunk2);
            para.Add(chunk3);
            document.Add(para);
        }

        /// <summary>
        /// Sends the most recently written report to the Android print service. The path is rebuilt
        /// from GetAppPath and Common.Common.fileName, so it matches the file just written only
        /// while fileName is unchanged. A failure while creating the adapter or starting the job is
        /// logged and otherwise ignored.
        /// </summary>
        void PrintPDF()
        {
            PrintManager pm = (PrintManager)GetSystemService(Context.PrintService);
            try
            {
                PrintDocumentAdapter pda = new PrintPDFAdapter(this, Common.Common.GetAppPath(this) + Common.Common.fileName);
                // The job is named "Document" and uses the default attributes of an empty
                // PrintAttributes builder.
                pm.Print("Document", pda, new PrintAttributes.Builder().Build());
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error("My WatchBox", ex.Message);
            }
        }

    }
}
