/*
 * Reads the money entries from Manager, shows their signed sum as buying power, and adds or
 * deletes entries through dialogs. OnCreate wires the buttons and calls Load once. Load is the
 * single refresh point: it rereads the list, recomputes the total and attaches a new adapter. The
 * save callback in Add and the confirm callback in Delete both call it afterwards. The moneys
 * field is shared between Load and the adapter's click handlers, which index into it by position.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Adapters;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// Buying power: deposits, withdrawals and dividends with their running total. Add with the
    /// add button; a tap or a long press deletes an entry after a confirmation.
    /// </summary>
    [Activity(Label = "MoneyListActivity")]
    public class MoneyListActivity : Activity
    {
        /// <summary>
        /// These strings are both the menu choices and the stored Type values; Load and Add compare
        /// against "Withdrawal" and "Dividend", so renaming one changes how entries are counted.
        /// </summary>
        static readonly string[] types = { "Deposit", "Withdrawal", "Dividend" };

        private IList<Money> moneys;
        private RecyclerView rv;
        private TextView txtotal;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.moneylist);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var btnadd = FindViewById<Button>(Resource.Id.btnadd);
            txtotal = FindViewById<TextView>(Resource.Id.txtotal);
            rv = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            rv.SetLayoutManager(new LinearLayoutManager(this));

            btnadd.Click += (s, e) =>
            {
                // ee.Which is the index of the tapped choice in types.
                new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle)
                    .SetTitle("Add")
                    .SetItems(types, (d, ee) => Add(types[ee.Which]))
                    .Show();
            };
            btnback.Click += (s, e) => OnBackPressed();
            Load();
        }

        private void Load()
        {
            moneys = Manager.GetMoneys();
            // Deposits and dividends add to the total, withdrawals take from it.
            double total = 0;
            foreach (Money item in moneys)
            {
                // An empty Net counts as zero.
                double net = item.Net != "" ? Convert.ToDouble(item.Net) : 0;
                total += item.Type == "Withdrawal" ? -net : net;
            }
            // Totals above 999 in either direction get thousands separators: 1234.5 shows as
            // 1,234.50, while -250 shows as -250.00.
            txtotal.Text = "Buying Power: ₱" + (Math.Abs(total) > 999 ? total.ToString("0,0.00") : total.ToString("0.00"));

            var adapter = new StockListAdapterMoney(this, moneys);
            // Handlers read moneys at click time, so they index the list this Load just assigned.
            adapter.ItemClick += (s, position) => Delete(moneys[position]);
            adapter.ItemLongClick += (s, position) => Delete(moneys[position]);
            rv.SetAdapter(adapter);
        }

        private void Add(string type)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.dialog_money, null);
            var amount = view.FindViewById<EditText>(Resource.Id.moneyamount);
            var fees = view.FindViewById<EditText>(Resource.Id.moneyfees);
            var stock = view.FindViewById<EditText>(Resource.Id.moneystock);
            var notes = view.FindViewById<EditText>(Resource.Id.moneynotes);
            var broker = view.FindViewById<TextView>(Resource.Id.moneybroker);
            stock.Visibility = type == "Dividend" ? ViewStates.Visible : ViewStates.Gone;

            // The brokers are those named in Settings; a tap on the label moves to the next one.
            // As with trades, Broker holds the position in this list.
            var prefsettings = Application.Context.GetSharedPreferences("settings", FileCreationMode.Private);
            var brokers = new List<string>();
            // Keys broker1 to broker5 are read and blank names skipped, so an index counts only
            // non-empty names: if broker1 is blank and broker2 is set, broker2 gets index 0.
            for (int i = 1; i <= 5; i++)
            {
                string name = prefsettings.GetString("broker" + i, string.Empty);
                if (name != "") { brokers.Add(name); }
            }
            // -1 means no broker is set; the label shows a dash and taps do nothing.
            int chosen = brokers.Count > 0 ? 0 : -1;
            broker.Text = "Broker: " + (chosen >= 0 ? brokers[0] : "-");
            broker.Click += (s, e) =>
            {
                if (brokers.Count == 0) { return; }
                // Wraps around: with three brokers, index 2 goes back to 0.
                chosen = (chosen + 1) % brokers.Count;
                broker.Text = "Broker: " + brokers[chosen];
            };

            Common.Common.ShowSaveDialog(this, type, view, () =>
            {
                double amt, fee = 0;
                // Amount is required; blank fees stay 0. A returned string is the message for
                // rejected input, null means saved.
                if (!double.TryParse(amount.Text.Trim(), out amt) || (fees.Text.Trim() != "" && !double.TryParse(fees.Text.Trim(), out fee)))
                    return "Amount and fees must be numbers.";
                Money money = new Money();
                money.Date = DateTime.Now;
                money.Type = type;
                money.Amount = amt.ToString("0.00");
                money.Fees = fee.ToString("0.00");
                // Net is what Load sums: amount 1000 with fees 15 stores 985.00.
                money.Net = (amt - fee).ToString("0.00");
                money.StockCode = type == "Dividend" ? stock.Text.Trim().ToUpper() : "";
                money.Notes = notes.Text.Trim();
                // With no brokers, both the index and the name are stored as empty strings.
                money.Broker = chosen >= 0 ? chosen.ToString() : "";
                money.Brokername = chosen >= 0 ? brokers[chosen] : "";
                Manager.SaveMoney(money);
                Load();
                return null;
            });
        }

        private void Delete(Money money)
        {
            // Deletes by ID only after confirmation, then reloads so the list and total agree.
            Common.Common.ConfirmDelete(this, "Delete this " + money.Type + " of ₱" + money.Net + "?", () => { Manager.DeleteMoney(money.ID); Load(); });
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }
    }
}
