/*
 * Lists saved trades in a RecyclerView in one of two orders from Manager, and the sort button
 * switches between them. Load fetches the list, stores it in the stocks field, and builds a new
 * adapter wired to the tap and long-press handlers. Both handlers look up trades by adapter
 * position in stocks, so the field must stay in step with the adapter. A tap opens MainActivity
 * with the trade's StockID and closes this screen. A confirmed delete calls Load again.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Adapters;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// The trading journal: saved trades, newest change first or by entry date. A tap opens the
    /// trade on the journal screen; a long press deletes it after a confirmation.
    /// </summary>
    [Activity(Label = "ListActivity")]
    public class ListActivity : Activity
    {
        /// <summary>
        /// Replaced on every Load. Positions from the current adapter index into it.
        /// </summary>
        private IList<StockList> stocks;
        private RecyclerView rv;
        private TextView btnsort;
        /// <summary>
        /// Starts false, so the first Load uses Manager.GetStocks. Each sort tap flips it and
        /// reloads.
        /// </summary>
        private bool byentry;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.tradelist);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            btnsort = FindViewById<TextView>(Resource.Id.btnsort);
            rv = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            rv.SetLayoutManager(new LinearLayoutManager(this));

            btnsort.Click += (s, e) =>
            {
                byentry = !byentry;
                Load();
            };
            btnback.Click += (s, e) => OnBackPressed();
            Load();
        }

        /// <summary>
        /// Each branch builds a new adapter, so the handlers are attached fresh each time.
        /// </summary>
        private void Load()
        {
            if (byentry)
            {
                stocks = Manager.GetStocksCreateDate();
                var adapter = new StockListAdapterCreateDate(this, stocks);
                adapter.ItemClick += Adapter_ItemClick;
                adapter.ItemLongClick += Adapter_ItemLongClick;
                rv.SetAdapter(adapter);
                btnsort.Text = "Sort: Entry date";
            }
            else
            {
                stocks = Manager.GetStocks();
                var adapter = new StockListAdapter(this, stocks);
                adapter.ItemClick += Adapter_ItemClick;
                adapter.ItemLongClick += Adapter_ItemLongClick;
                rv.SetAdapter(adapter);
                btnsort.Text = "Sort: Last updated";
            }

            // An empty list still gets an adapter, and the toast is only a notice.
            if (stocks.Count == 0)
            {
                Toast.MakeText(this, "No Saved Trades", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// The journal screen loads the trade named by the StockID extra.
        /// </summary>
        private void Adapter_ItemClick(object sender, int position)
        {
            Intent intent = new Intent(this, typeof(MainActivity));
            intent.PutExtra("StockID", stocks[position].ID);
            StartActivity(intent);
            // Closing this screen means the journal screen replaces it rather than sitting above
            // it.
            Finish();
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        private void Adapter_ItemLongClick(object sender, int position)
        {
            // Taken before the dialog opens, so the confirmed delete uses this trade's ID. Load
            // then refetches, so the positions match the list again.
            StockList item = stocks[position];
            Common.Common.ConfirmDelete(this, "Delete " + item.Filename + "?", () => { Manager.DeleteStock(item.ID); Load(); });
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }
    }
}
