/*
 * Rebuilds the yearly summary rows each time the screen opens. It drops the stored rows, then
 * walks each calendar year from the first closed trade's year through the current one. For each
 * year it sums the win and loss amounts and saves a row if the year had any counted trade. The
 * rows are then read back from Manager and handed to the list adapter. Amount and Count format the
 * figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Adapters;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// Annual report: the yearly summaries are recomputed from the closed trades, from the year of
    /// the first closed trade to this year, saved and listed.
    /// </summary>
    [Activity(Label = "YearlyListActivity")]
    public class YearlyListActivity : Activity
    {
        private IList<Yearly> yearlys;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.yearlylist);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var rv = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            rv.SetLayoutManager(new LinearLayoutManager(this));
            btnback.Click += (s, e) => OnBackPressed();

            // A null or empty year means there is no closed trade. Returning here leaves the
            // stored summaries untouched and the list without an adapter.
            string firstyear = Manager.GetFirstClosed().ClosedDateYear;
            if (firstyear == null || firstyear == "")
            {
                Toast.MakeText(this, "No Closed Trades to Display", ToastLength.Long).Show();
                return;
            }

            // Every year is recomputed, so the stored summaries are dropped first.
            Manager.DeleteYearlys();
            // Numbers only the saved rows: with trades in 2019 and 2021 but none in 2020, those
            // rows get 0 and 1.
            int number = 0;
            // The year string must parse as an integer or Convert.ToInt32 throws. The loop
            // includes the current year.
            for (int year = Convert.ToInt32(firstyear); year <= DateTime.Now.Year; year++)
            {
                IList<StockList> stocks = Manager.GetStocksYearly(year.ToString());
                // As in the monthly report, a status containing "win" or "loss" counts; others don't.
                List<double> wins = stocks.Where(st => st.Gainlossstatus.Contains("win")).Select(st => Convert.ToDouble(st.Gainlossamount)).ToList();
                // Contains is case-sensitive, so a status "Win" lands in neither list. A status
                // holding both words lands in both.
                List<double> losses = stocks.Where(st => st.Gainlossstatus.Contains("loss")).Select(st => Convert.ToDouble(st.Gainlossamount)).ToList();
                // Kept as a double so the win rate divides without truncation: 3 wins and 1 loss
                // give 3 / 4.0 * 100, shown as "75.00%".
                double total = wins.Count + losses.Count;
                if (total == 0)
                {
                    continue;
                }

                Yearly yearly = new Yearly();
                yearly.Year = year.ToString();
                yearly.Month = "";
                yearly.NetGain = Amount(wins.Sum());
                yearly.NetLoss = Amount(losses.Sum());
                // Profit adds the loss sum, so it relies on loss amounts being stored with their
                // sign.
                yearly.NetProfit = Amount(wins.Sum() + losses.Sum());
                yearly.Wins = Count(wins.Count);
                yearly.Loss = Count(losses.Count);
                yearly.Trades = Count(total);
                yearly.Winrate = (wins.Count / total * 100).ToString("0.00") + "%";
                yearly.Number = number++;
                Manager.SaveYearly(yearly);
            }

            yearlys = Manager.GetYearlys();
            rv.SetAdapter(new StockListAdapterYearly(this, yearlys));
        }

        // The monthly report's formats: grouped beyond 999 either way, four decimals.
        static string Amount(double value)
        {
            // -1234.5 becomes "-1,234.5000", while 999 stays "999.0000" because only magnitudes
            // above 999 are grouped.
            return Math.Abs(value) > 999 ? value.ToString("0,0.0000") : value.ToString("0.0000");
        }

        static string Count(double value)
        {
            // 1500 gives "1,500" and 12 gives "12", with no decimals.
            return value > 999 ? value.ToString("0,0") : value.ToString();
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slide_up, Resource.Animation.slide_down);
        }
    }
}
