/*
 * Binds Watch entries into watchlist rows showing the stock code, buy price, share count, strategy
 * name and notes. Each optional field is hidden when its string is exactly empty and shown
 * otherwise, so a recycled row never keeps an earlier item's visibility. Priority decides the
 * colour marker, and each bind makes the adapter the holder's listener so taps are raised again as
 * ItemClick or ItemLongClick with the position.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;
using System.Collections.Generic;
using Application = Android.App.Application;

namespace Miratix.Adapters
{
    class StockListAdapterWatch : RecyclerView.Adapter, IItemClickListener
    {
        Android.App.Activity context;
        /// <summary>
        /// There is no null check when these are raised, so each event needs a subscriber first.
        /// </summary>
        public event System.EventHandler<int> ItemClick;
        public event System.EventHandler<int> ItemLongClick;
        private IList<Watch> watches = new List<Watch>();

        public StockListAdapterWatch(Android.App.Activity context, IList<Watch> watches)
        {
            this.context = context;
            this.watches = watches;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RecyclerHolderWatch view = holder as RecyclerHolderWatch;
            Watch item = watches[position];

            view._stockode.SetText(item.Stockode, TextView.BufferType.Normal);
            view._buyprice.SetText("₱" + item.Buyprice1, TextView.BufferType.Normal);
            view._shares.SetText(item.Buyshare1 + " shares", TextView.BufferType.Normal);
            view._strat.SetText(item.Strategyname, TextView.BufferType.Normal);
            view._tradeplan.SetText(item.Notes, TextView.BufferType.Normal);

            // An empty Buyprice1 hides the whole entry block, not just the price; a null value is
            // not equal to empty and stays visible.
            if (item.Buyprice1 == "") { view._linearentry.Visibility = ViewStates.Gone; } else { view._linearentry.Visibility = ViewStates.Visible; }
            if (item.Buyshare1 == "") { view._shares.Visibility = ViewStates.Gone; } else { view._shares.Visibility = ViewStates.Visible; }
            if (item.Strategyname == "") { view._strat.Visibility = ViewStates.Gone; } else { view._strat.Visibility = ViewStates.Visible; }
            if (item.Notes == "") { view._tradeplan.Visibility = ViewStates.Gone; } else { view._tradeplan.Visibility = ViewStates.Visible; }

            // Only the exact string 1 marks a priority entry; any other value, such as 2 or empty,
            // gets the normal marker.
            if(item.Priority == "1")
            {
                view._imagecolor.SetBackgroundResource(Resource.Drawable.watchpriority);
            }
            else
            {
                view._imagecolor.SetBackgroundResource(Resource.Drawable.watchnormal);
            }

            // Rebound every time because holders are recycled between positions.
            view.SetItemClickListener(this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recyclerviewwatch, parent, false);

            RecyclerHolderWatch viewHolder = new RecyclerHolderWatch(itemView);

            return viewHolder;
        }

        public override int ItemCount
        {
            get { return watches.Count; }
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
        /// Raises ItemLongClick only when isLongClick is true.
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
