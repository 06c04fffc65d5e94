/*
 * Row view holder for money entries: it finds the card and the date, type, credit, debit, notes
 * and broker views once, and relays taps to the listener set on it.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Adapters;

namespace Miratix.Adapters
{
    class RecyclerHolderMoney : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        public TextView itemdate, itemtype, itemcredit, itemdebit, itemnotes, itembroker;
        public RelativeLayout itemcard;

        /// <summary>
        /// Null until SetItemClickListener is called; StockListAdapterMoney sets it on each bind,
        /// before a tap can arrive.
        /// </summary>
        private IItemClickListener itemClickListener;
        public RecyclerHolderMoney(View itemView) : base(itemView)
        {
            itemcard = itemView.FindViewById<RelativeLayout>(Resource.Id.transcard);
            itemdate = itemView.FindViewById<TextView>(Resource.Id.transdate);
            itemtype = itemView.FindViewById<TextView>(Resource.Id.transtype);
            itemcredit = itemView.FindViewById<TextView>(Resource.Id.transcredit);
            itemdebit = itemView.FindViewById<TextView>(Resource.Id.transdebit);
            itemnotes = itemView.FindViewById<TextView>(Resource.Id.transnotes);
            itembroker = itemView.FindViewById<TextView>(Resource.Id.transbroker);
            itemView.SetOnClickListener(this);
            itemView.SetOnLongClickListener(this);
        }

        public void SetItemClickListener(IItemClickListener itemClickListener)
        {
            this.itemClickListener = itemClickListener;
        }

        public void OnClick(View v)
        {
            // Passes the position the adapter currently holds for this row, with false for a plain
            // tap.
            itemClickListener.OnClick(v, AdapterPosition, false);
        }

        public bool OnLongClick(View v)
        {
            // A long press reuses the listener's OnClick with true, and returning true keeps
            // Android from also firing a click.
            itemClickListener.OnClick(v, AdapterPosition, true);
            return true;
        }
    }
}
