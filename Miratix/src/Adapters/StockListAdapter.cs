/*
 * Binds StockList records into stock-card rows for a RecyclerView and turns row taps into position
 * events. Each bind fills in the broker, file name and last-modified date, then lets
 * Gainlossstatus choose the two figures, their colour and the card background. During every bind
 * the adapter registers itself as the holder's listener, and the holder calls back into OnClick,
 * which raises ItemClick or ItemLongClick with the tapped position. The constructor keeps the
 * caller's list instance, so ItemCount and binds read whatever that list holds at the time.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;
using System.Collections.Generic;

namespace Miratix.Adapters
{
    class StockListAdapter : RecyclerView.Adapter, IItemClickListener
    {
        Android.App.Activity context;
        /// <summary>
        /// Both events are raised directly without a null check, so each needs a subscriber before
        /// a row can be tapped or long-pressed.
        /// </summary>
        public event System.EventHandler<int> ItemClick;
        public event System.EventHandler<int> ItemLongClick;
        private IList<StockList> stocks = new List<StockList>();

        public StockListAdapter(Android.App.Activity context, IList<StockList> stocks)
        {
            this.context = context;
            this.stocks = stocks;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RecyclerHolder view = holder as RecyclerHolder;
            StockList item = stocks[position];

            view.itemBroker.SetText(item.Brokername, TextView.BufferType.Normal);
            view.itemStockcode.SetText(item.Filename, TextView.BufferType.Normal);
            // The format gives an abbreviated month, an unpadded day and a four-digit year.
            string updated = "Updated: " + item.ModifiedDate.ToString("MMM d yyyy");
            view.itemDate.SetText(updated, TextView.BufferType.Normal);

            string pagecode = item.Pagecode;

            // Matching is exact and case-sensitive; any other status, including null, lands in
            // default, which renders like open.
            switch (item.Gainlossstatus)
            {
                case "win":
                    // Won and lost trades show the peso amount in the second field and the
                    // percentage string, as stored, in the first.
                    string winamount = "₱" + item.Gainlossamount;
                    view.itemSecond.SetText(winamount, TextView.BufferType.Normal);

                    string winperc = item.Gainlossperc;
                    view.itemFirst.SetText(winperc, TextView.BufferType.Normal);

                    view.itemFirst.SetTextColor(Color.ForestGreen);
                    view.itemSecond.SetTextColor(Color.ForestGreen);

                    view.itemCard.SetBackgroundResource(Resource.Drawable.cardwin);
                    break;

                case "loss":
                    string lossamount = "₱" + item.Gainlossamount;
                    view.itemSecond.SetText(lossamount, TextView.BufferType.Normal);

                    string lossperc = item.Gainlossperc;
                    view.itemFirst.SetText(lossperc, TextView.BufferType.Normal);

                    view.itemFirst.SetTextColor(Color.Red);
                    view.itemSecond.SetTextColor(Color.Red);

                    view.itemCard.SetBackgroundResource(Resource.Drawable.cardloss);
                    break;

                case "open":
                    // Open positions show the shares on hand and the average buy price instead of
                    // a result.
                    string shareopen = item.Sharesonhand + " shares";
                    view.itemSecond.SetText(shareopen, TextView.BufferType.Normal);

                    string openbuy = "@ ₱" + item.Totalbuyave;
                    view.itemFirst.SetText(openbuy, TextView.BufferType.Normal);

                    view.itemFirst.SetTextColor(Color.SteelBlue);
                    view.itemSecond.SetTextColor(Color.SteelBlue);

                    view.itemCard.SetBackgroundResource(Resource.Drawable.cardopen);
                    break;

                case "page":
                    // For a page entry the second field wraps the page value, so page 2 shows as ~
                    // Page 2 ~, in grey.
                    view.itemSecond.SetText("~ Page " + item.Page + " ~", TextView.BufferType.Normal);

                    string pagebuy = "@ ₱" + item.Totalbuyave;
                    view.itemFirst.SetText(pagebuy, TextView.BufferType.Normal);

                    view.itemFirst.SetTextColor(Color.DimGray);
                    view.itemSecond.SetTextColor(Color.DimGray);

                    view.itemCard.SetBackgroundResource(Resource.Drawable.cardpage);
                    break;

                default:
                    string shares = item.Sharesonhand + " shares";
                    view.itemSecond.SetText(shares, TextView.BufferType.Normal);

                    string other = "@ ₱" + item.Totalbuyave;
                    view.itemFirst.SetText(other, TextView.BufferType.Normal);

                    view.itemFirst.SetTextColor(Color.SteelBlue);
                    view.itemSecond.SetTextColor(Color.SteelBlue);

                    view.itemCard.SetBackgroundResource(Resource.Drawable.cardopen);
                    break;
            }

            // Only an empty Pagecode clears the page label, so a recycled row does not keep the
            // previous item's page; a null Pagecode counts as non-empty.
            if (pagecode != "")
            {
                view.itemPage.SetText(item.Page, TextView.BufferType.Normal);
            }
            else
            {
                view.itemPage.SetText("", TextView.BufferType.Normal);
            }

            // Set on every bind because a holder can be recycled from another position or created
            // without a listener.
            view.SetItemClickListener(this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passing parent with attachToRoot false gives the row the parent's layout params and
            // leaves attaching it to the RecyclerView.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recyclerview, parent, false);

            RecyclerHolder viewHolder = new RecyclerHolder(itemView);

            return viewHolder;
        }

        public override int ItemCount
        {
            get { return stocks.Count; }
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
        /// Raises ItemLongClick only when the flag is true; a false flag does nothing.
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
