/*
 * Shows the stored watch entries in a list and edits them through one dialog that both adds and
 * changes entries. Load reads the entries from Manager and builds a fresh adapter whose tap and
 * long-press handlers index the watches field, so every save or delete refreshes the screen by
 * calling Load again. Edit copies an entry into the dialog's fields and keeps the priority toggle
 * in a local variable. Only the save callback writes the fields back and saves the entry. Delete
 * asks for confirmation and removes by ID.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Adapters;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// Watchlist of planned entries: add with the add button, edit with a tap, delete with a long
    /// press.
    /// </summary>
    [Activity(Label = "WatchListActivity")]
    public class WatchListActivity : Activity
    {
        /// <summary>
        /// Replaced on each Load. The adapter's handlers read this field when clicked, so a
        /// position indexes the list that was loaded with that adapter.
        /// </summary>
        private IList<Watch> watches;
        private RecyclerView rv;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.watchlist);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var btnadd = FindViewById<Button>(Resource.Id.btnadd);
            rv = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            rv.SetLayoutManager(new LinearLayoutManager(this));

            btnadd.Click += (s, e) => Edit(new Watch());
            btnback.Click += (s, e) => OnBackPressed();
            Load();
        }

        private void Load()
        {
            watches = Manager.GetWatches();
            var adapter = new StockListAdapterWatch(this, watches);
            adapter.ItemClick += (s, position) => Edit(watches[position]);
            adapter.ItemLongClick += (s, position) => Delete(watches[position]);
            rv.SetAdapter(adapter);
        }

        private void Edit(Watch watch)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.dialog_watch, null);
            var code = view.FindViewById<EditText>(Resource.Id.watchcode);
            var price = view.FindViewById<EditText>(Resource.Id.watchprice);
            var shares = view.FindViewById<EditText>(Resource.Id.watchshares);
            var setup = view.FindViewById<EditText>(Resource.Id.watchsetup);
            var plan = view.FindViewById<EditText>(Resource.Id.watchplan);
            var priority = view.FindViewById<TextView>(Resource.Id.watchpriority);

            code.Text = watch.Stockode;
            price.Text = watch.Buyprice1;
            shares.Text = watch.Buyshare1;
            setup.Text = watch.Strategyname;
            plan.Text = watch.Notes;
            // Priority "1" is high; a tap on the label switches it.
            string high = watch.Priority == "1" ? "1" : "0";
            // Any stored priority other than "1", null included, shows as Normal and is saved back
            // as "0".
            priority.Text = high == "1" ? "Priority: High" : "Priority: Normal";
            // The tap flips only the local high; watch.Priority is written only in the save
            // callback below.
            priority.Click += (s, e) =>
            {
                high = high == "1" ? "0" : "1";
                priority.Text = high == "1" ? "Priority: High" : "Priority: Normal";
            };

            // An ID of 0 picks the add title. The callback returns a message when the stock code
            // is blank and null once the entry is saved.
            Common.Common.ShowSaveDialog(this, watch.ID == 0 ? "Add to Watchlist" : "Edit", view, () =>
            {
                if (code.Text.Trim() == "")
                    return "Stock Code is required.";
                // Only the code is normalized beyond trimming: " abc " is stored as "ABC". Price
                // and shares stay as unparsed text.
                watch.Stockode = code.Text.Trim().ToUpper();
                watch.Buyprice1 = price.Text.Trim();
                watch.Buyshare1 = shares.Text.Trim();
                watch.Strategyname = setup.Text.Trim();
                watch.Notes = plan.Text.Trim();
                watch.Priority = high;
                Manager.SaveWatch(watch);
                // Reloading builds a new adapter, so the list shows the saved entry in its new
                // position.
                Load();
                return null;
            });
        }

        private void Delete(Watch watch)
        {
            // Deletes by ID, then reloads so positions match the shortened list.
            Common.Common.ConfirmDelete(this, "Remove " + watch.Stockode + " from the watchlist?", () => { Manager.DeleteWatch(watch.ID); Load(); });
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
        }
    }
}
