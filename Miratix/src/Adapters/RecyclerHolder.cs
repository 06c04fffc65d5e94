/*
 * Row view holder that looks up a stock card's widgets once and forwards taps and long presses,
 * with the row's adapter position, to the IItemClickListener last set on it.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Miratix.Adapters
{
    class RecyclerHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        public TextView itemBroker, itemStockcode, itemFirst, itemSecond, itemDate, itemPage;
        public LinearLayout itemCard;
        public ImageView itemImg1, itemImg2;

        /// <summary>
        /// Stays null until SetItemClickListener runs, so a listener must be set before the row can
        /// be tapped; the stock adapters set it on every bind.
        /// </summary>
        private IItemClickListener itemClickListener;
        public RecyclerHolder(View itemView) : base(itemView)
        {
            itemCard = itemView.FindViewById<LinearLayout>(Resource.Id.transcard);
            itemBroker = itemView.FindViewById<TextView>(Resource.Id.transbroker);
            itemStockcode = itemView.FindViewById<TextView>(Resource.Id.transstockcode);
            itemFirst = itemView.FindViewById<TextView>(Resource.Id.transfirst);
            itemSecond = itemView.FindViewById<TextView>(Resource.Id.transsecond);
            itemDate = itemView.FindViewById<TextView>(Resource.Id.transdate);
            itemPage = itemView.FindViewById<TextView>(Resource.Id.transpage);

            itemView.SetOnClickListener(this);
            itemView.SetOnLongClickListener(this);
        }

        public void SetItemClickListener(IItemClickListener itemClickListener)
        {
            this.itemClickListener = itemClickListener;
        }

        public void OnClick(View v)
        {
            // AdapterPosition is read at tap time, so it gives the row's current place in the
            // adapter.
            itemClickListener.OnClick(v, AdapterPosition, false);
        }

        public bool OnLongClick(View v)
        {
            // Long presses go through the listener's OnClick with the flag true; returning true
            // consumes the gesture so no plain click follows.
            itemClickListener.OnClick(v, AdapterPosition, true);
            return true;
        }
    }
}
