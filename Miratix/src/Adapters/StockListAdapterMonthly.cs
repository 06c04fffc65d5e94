/*
 * Binds Monthly summaries into cards showing the year, month, profit, gain, loss, win, loss and
 * trade counts, and the win rate. The stored strings are shown as they are, with peso signs on the
 * money fields; only NetProfit is parsed, to choose the colour and card drawable. Each bind
 * registers the adapter as the holder's listener, and taps come back through OnClick as ItemClick
 * or ItemLongClick events.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;
using System.Collections.Generic;

namespace Miratix.Adapters
{
    class StockListAdapterMonthly : RecyclerView.Adapter, IItemClickListener
    {
        Android.App.Activity context;
        /// <summary>
        /// Raised with no null check, so both need subscribers before rows are tapped.
        /// </summary>
        public event System.EventHandler<int> ItemClick;
        public event System.EventHandler<int> ItemLongClick;
        private IList<Monthly> monthlys = new List<Monthly>();

        public StockListAdapterMonthly(Android.App.Activity context, IList<Monthly> monthlys)
        {
            this.context = context;
            this.monthlys = monthlys;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RecyclerHolderMonthly view = holder as RecyclerHolderMonthly;
            Monthly item = monthlys[position];

            view.itemyear.SetText(item.Year, TextView.BufferType.Normal);
            view.itemmonth.SetText(item.Month, TextView.BufferType.Normal);
            view.itemnetprofit.SetText("₱" + item.NetProfit, TextView.BufferType.Normal);
            view.itemnetgain.SetText("₱" + item.NetGain, TextView.BufferType.Normal);
            view.itemnetloss.SetText("₱" + item.NetLoss, TextView.BufferType.Normal);
            view.itemwin.SetText(item.Wins, TextView.BufferType.Normal);
            view.itemloss.SetText(item.Loss, TextView.BufferType.Normal);
            view.itemtrades.SetText(item.Trades, TextView.BufferType.Normal);
            
            view.itemwinrate.SetText(item.Winrate, TextView.BufferType.Normal);
            // The win rate is always green, whatever its value.
            view.itemwinrate.SetTextColor(Color.ForestGreen);

            double conv = System.Convert.ToDouble(item.NetProfit);
            // Only a value above zero counts as a profit; zero, as in 0.00, takes the red text and
            // the loss card.
            if (conv > 0)
            {
                view.itemnetprofit.SetTextColor(Color.ForestGreen);
                view.itemcard.SetBackgroundResource(Resource.Drawable.cardwin);
            }
            else
            {
                view.itemnetprofit.SetTextColor(Color.Red);
                view.itemcard.SetBackgroundResource(Resource.Drawable.cardloss);
            }

            // Reset on each bind because holders get reused across positions.
            view.SetItemClickListener(this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recyclerviewmonthly, parent, false);

            RecyclerHolderMonthly viewHolder = new RecyclerHolderMonthly(itemView);

            return viewHolder;
        }

        public override int ItemCount
        {
            get { return monthlys.Count; }
        }

        public void OnClick(View itemView, int position, bool isLongClick)
        {
            if (isLongClick)
            {
                ItemLongClick(this, position);
            }
            else
            {
                ItemClick(this, position);
            }
        }

        /// <summary>
        /// Only a true flag raises ItemLongClick here.
        /// </summary>
        public void OnLongClick(View itemView, int position, bool isLongClick)
        {
            if (isLongClick)
            {
                ItemLongClick(this, position);
            }
        }
    }

}
