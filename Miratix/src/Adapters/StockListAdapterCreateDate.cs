/*
 * Binds StockList records into the same stock-card rows as StockListAdapter, but labels each card
 * with its first buy date behind an Entry: prefix instead of the modification date. Gainlossstatus
 * picks which two figures are shown, their colour and the card drawable. Each bind makes this
 * adapter the holder's click listener, and the holder's callbacks come back through OnClick to
 * raise ItemClick or ItemLongClick with the row position. The constructor keeps the caller's list
 * instance, so counts and binds follow that list's current contents.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;
using System.Collections.Generic;

namespace Miratix.Adapters
{
    class StockListAdapterCreateDate : RecyclerView.Adapter, IItemClickListener
    {
        Android.App.Activity context;
        /// <summary>
        /// Invoked without a null check, so subscribe to both before rows become tappable.
        /// </summary>
        public event System.EventHandler<int> ItemClick;
        public event System.EventHandler<int> ItemLongClick;
        private IList<StockList> stocks = new List<StockList>();

        public StockListAdapterCreateDate(Android.App.Activity context, IList<StockList> stocks)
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
            // Buydate1 is printed as an abbreviated month, an unpadded day and a four-digit year.
            string updated = "Entry: " + item.Buydate1.ToString("MMM d yyyy");
            view.itemDate.SetText(updated, TextView.BufferType.Normal);

            string pagecode = item.Pagecode;

            // Status strings are compared exactly; an unknown or null status falls to default and
            // is drawn like an open position.
            switch (item.Gainlossstatus)
            {
                case "win":
                    // Win and loss both put the peso-prefixed amount in the second field and the
                    // stored percentage text in the first; only the colour and drawable differ.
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
                    // An open position shows shares on hand and the average buy price, so
                    // Sharesonhand 100 and Totalbuyave 12.5 read 100 shares and @ ₱12.5.
                    string shareopen = item.Sharesonhand + " shares";
                    view.itemSecond.SetText(shareopen, TextView.BufferType.Normal);

                    string openbuy = "@ ₱" + item.Totalbuyave;
                    view.itemFirst.SetText(openbuy, TextView.BufferType.Normal);

                    view.itemFirst.SetTextColor(Color.SteelBlue);
                    view.itemSecond.SetTextColor(Color.SteelBlue);

                    view.itemCard.SetBackgroundResource(Resource.Drawable.cardopen);
                    break;

                case "page":
                    // Page entries show the page value between tildes and use grey text with the
                    // page card.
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

            // Both branches write the page label, so a recycled row never keeps an old value; only
            // an exactly empty Pagecode clears it.
            if (pagecode != "")
            {
                view.itemPage.SetText(item.Page, TextView.BufferType.Normal);
            }
            else
            {
                view.itemPage.SetText("", TextView.BufferType.Normal);
            }

            // Reassigned on each bind because holders are reused across positions.
            view.SetItemClickListener(this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The parent supplies layout params, while attachToRoot false leaves adding the row to
            // the RecyclerView.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recyclerview, parent, false);

            RecyclerHolder viewHolder = new RecyclerHolder(itemView);

            return viewHolder;
        }

        public override int ItemCount
        {
            get { return stocks.Count; }
        }

        /// <summary>
        /// A true flag raises ItemLongClick, otherwise ItemClick, each with the tapped position as
        /// the event argument.
        /// </summary>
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

        public void OnLongClick(View itemView, int position, bool isLongClick)
        {
            // Only a true flag raises ItemLongClick.
            if (isLongClick)
            {
                ItemLongClick(this, position);
            }
        }
    }

}
