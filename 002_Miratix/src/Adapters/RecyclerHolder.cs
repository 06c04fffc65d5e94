using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Miratix.Adapters
{
    /// <summary>
    /// View holder shared by both trade-list adapters; every field must exist in the inflated row
    /// layout or binding will throw.
    /// </summary>
    class RecyclerHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        public TextView itemBroker, itemStockcode, itemFirst, itemSecond, itemDate, itemPage;
        public LinearLayout itemCard;
        public ImageView itemImg1, itemImg2;

        private IItemClickListener itemClickListener;
        public RecyclerHolder(View itemView) : base(itemView)
        {
            itemCard = itemView.FindViewById<LinearLayout>(Resource.Id.transcard);
            itemBroker = itemView.FindViewById<TextView>(Resource.Id.transbroker);
            // These ids are literal resource values rather than Resource.Id names, so they only
            // hold as long as the generated resource ids don't change.
            itemStockcode = itemView.FindViewById<TextView>(2131296820);
            itemFirst = itemView.FindViewById<TextView>(2131297242);
            itemSecond = itemView.FindViewById<TextView>(2131297247);
            itemDate = itemView.FindViewById<TextView>(Resource.Id.transdate);
            itemPage = itemView.FindViewById<TextView>(2131296835);

            itemView.SetOnClickListener(this);
            itemView.SetOnLongClickListener(this);
        }

        public void SetItemClickListener(IItemClickListener itemClickListener)
        {
            this.itemClickListener = itemClickListener;
        }

        public void OnClick(View v)
        {
            // AdapterPosition is the holder's current position, so a row that has moved since its
            // last bind still reports the right index.
            itemClickListener.OnClick(v, AdapterPosition, false);
        }

        public bool OnLongClick(View v)
        {
            // Long presses are reported through OnClick with the flag set; the interface's
            // OnLongClick is never called from here.
            itemClickListener.OnClick(v, AdapterPosition, true);
            return true;
        }
    }
}
