/*
 * Binds Money records into ledger rows, placing the amount in the credit or debit column according
 * to the entry type. Net is parsed to a double, with an empty string treated as zero, and
 * formatted with thousands separators only above 999. Deposits and dividends go to credit and
 * withdrawals to debit, each clearing the opposite column and choosing a card drawable. Each bind
 * makes the adapter the holder's listener, so taps come back as ItemClick or ItemLongClick with
 * the row position.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;
using System.Collections.Generic;

namespace Miratix.Adapters
{
    class StockListAdapterMoney : RecyclerView.Adapter, IItemClickListener
    {
        Android.App.Activity context;
        /// <summary>
        /// Raised without null checks, so both need subscribers before the first tap.
        /// </summary>
        public event System.EventHandler<int> ItemClick;
        public event System.EventHandler<int> ItemLongClick;
        private IList<Money> moneys = new List<Money>();

        public StockListAdapterMoney(Android.App.Activity context, IList<Money> moneys)
        {
            this.context = context;
            this.moneys = moneys;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RecyclerHolderMoney view = holder as RecyclerHolderMoney;
            Money item = moneys[position];

            // Dates read year first, then the abbreviated month and the unpadded day.
            view.itemdate.SetText(item.Date.ToString("yyyy MMM d"), TextView.BufferType.Normal);
            // A recycled row is hidden again when its item has no notes.
            if(item.Notes != "") { view.itemnotes.Visibility = ViewStates.Visible; }
            else { view.itemnotes.Visibility = ViewStates.Gone; }
            view.itembroker.SetText(item.Brokername, TextView.BufferType.Normal);

            double conv = 0;
            string convtotal = item.Net;
            if(convtotal != "") { conv = System.Convert.ToDouble(convtotal); }
            else { conv = 0.00; }
            
            if(item.Type == "Deposit")
            {
                view.itemtype.SetText(item.Type, TextView.BufferType.Normal);
                // The threshold avoids the padding of 0,0.00 on small values: with it, 5 would
                // print as 05.00 rather than 5.00, while 1234.5 prints as 1,234.50.
                if (conv > 999)
                {
                    view.itemcredit.SetText("₱" + conv.ToString("0,0.00"), TextView.BufferType.Normal);
                }
                else
                {
                    view.itemcredit.SetText("₱" + conv.ToString("0.00"), TextView.BufferType.Normal);
                }
                
                view.itemcard.SetBackgroundResource(Resource.Drawable.cardwin);
                view.itemnotes.SetText(item.Notes, TextView.BufferType.Normal);
                // The unused column is blanked because a recycled row may still show a previous
                // withdrawal's debit.
                view.itemdebit.SetText("", TextView.BufferType.Normal);
            }
            else if (item.Type == "Withdrawal")
            {
                view.itemtype.SetText(item.Type, TextView.BufferType.Normal);
                if (conv > 999)
                {
                    view.itemdebit.SetText("₱" + conv.ToString("0,0.00"), TextView.BufferType.Normal);
                }
                else
                {
                    view.itemdebit.SetText("₱" + conv.ToString("0.00"), TextView.BufferType.Normal);
                }
                
                view.itemcard.SetBackgroundResource(Resource.Drawable.cardloss);
                view.itemnotes.SetText(item.Notes, TextView.BufferType.Normal);
                // Blanks any credit left over from a recycled deposit or dividend row.
                view.itemcredit.SetText("", TextView.BufferType.Normal);
            }
            else
            {
                // Every type other than Deposit or Withdrawal, including null, is shown as a
                // dividend with the stock code on a second line.
                view.itemtype.SetText("Dividend\n - "+item.StockCode, TextView.BufferType.Normal);
                if (conv > 999)
                {
                    view.itemcredit.SetText("₱" + conv.ToString("0,0.00"), TextView.BufferType.Normal);
                }
                else
                {
                    view.itemcredit.SetText("₱" + conv.ToString("0.00"), TextView.BufferType.Normal);
                }
                
                view.itemcard.SetBackgroundResource(Resource.Drawable.carddividend);
                view.itemnotes.SetText(item.Notes, TextView.BufferType.Normal);
                view.itemdebit.SetText("", TextView.BufferType.Normal);
            }

            view.SetItemClickListener(this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Uses the money row layout, which the RecyclerHolderMoney built next looks its views
            // up in.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recyclerviewmoney, parent, false);

            RecyclerHolderMoney viewHolder = new RecyclerHolderMoney(itemView);

            return viewHolder;
        }

        public override int ItemCount
        {
            get { return moneys.Count; }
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
        /// Ignores calls whose flag is false.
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
