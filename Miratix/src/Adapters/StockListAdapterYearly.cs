/*
 * Binds Yearly summaries into cards with the year, net profit, gain, loss, win and loss counts,
 * trades and win rate. Text values are shown as stored, and NetProfit is parsed only to pick the
 * colour and card drawable. Unlike the other adapters here, it attaches no click listener and has
 * no events.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;
using System.Collections.Generic;

namespace Miratix.Adapters
{
    class StockListAdapterYearly : RecyclerView.Adapter
    {
        Android.App.Activity context;
        private IList<Yearly> yearlys = new List<Yearly>();

        public StockListAdapterYearly(Android.App.Activity context, IList<Yearly> yearlys)
        {
            this.context = context;
            this.yearlys = yearlys;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RecyclerHolderYearly view = holder as RecyclerHolderYearly;
            Yearly item = yearlys[position];

            view.itemyear.SetText(item.Year, TextView.BufferType.Normal);
            view.itemnetprofit.SetText("₱" + item.NetProfit, TextView.BufferType.Normal);
            view.itemnetgain.SetText("₱" + item.NetGain, TextView.BufferType.Normal);
            view.itemnetloss.SetText("₱" + item.NetLoss, TextView.BufferType.Normal);
            view.itemwin.SetText(item.Wins, TextView.BufferType.Normal);
            view.itemloss.SetText(item.Loss, TextView.BufferType.Normal);
            view.itemtrades.SetText(item.Trades, TextView.BufferType.Normal);

            view.itemwinrate.SetText(item.Winrate, TextView.BufferType.Normal);
            // The win rate always uses green text.
            view.itemwinrate.SetTextColor(Color.ForestGreen);

            // Throws FormatException if NetProfit is empty or non-numeric under the current
            // culture.
            double conv = System.Convert.ToDouble(item.NetProfit);
            // Zero or negative profit, such as -150, takes red text and the loss card; only values
            // above zero go green.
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

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflates the yearly row layout; attachToRoot false leaves attaching the row to the
            // RecyclerView.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recyclerviewyearly, parent, false);

            RecyclerHolderYearly viewHolder = new RecyclerHolderYearly(itemView);

            return viewHolder;
        }

        public override int ItemCount
        {
            get { return yearlys.Count; }
        }

    }

}
