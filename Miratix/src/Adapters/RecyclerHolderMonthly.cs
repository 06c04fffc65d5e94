/*
 * Caches the views of one monthly summary row, each looked up once by resource id. It forwards a
 * tap or long press to an IItemClickListener with the row's adapter position and a flag telling
 * which gesture it was.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace Miratix.Adapters
{
    class RecyclerHolderMonthly : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        public TextView itemnetprofit;
        public TextView itemnetgain;
        public TextView itemnetloss;
        public TextView itemwin;
        public TextView itemloss;
        public TextView itemtrades;
        public TextView itemwinrate;
        public TextView itemyear;
        public TextView itemmonth;
        public LinearLayout itemcard;
        IItemClickListener itemClickListener;

        /// <summary>
        /// The lookups run once per holder; an id missing from the inflated layout leaves its field
        /// null.
        /// </summary>
        public RecyclerHolderMonthly(View itemView) : base(itemView)
        {
            itemcard = itemView.FindViewById<LinearLayout>(Resource.Id.linearlayout);

            // The tvY ids are the same ones RecyclerHolderYearly reads, so both row layouts must
            // define them; tvM is the one lookup the yearly holder lacks.
            itemyear = itemView.FindViewById<TextView>(Resource.Id.tvYT);

            itemmonth = itemView.FindViewById<TextView>(Resource.Id.tvM);

            itemnetprofit = itemView.FindViewById<TextView>(Resource.Id.tvYNetProfit);

            itemnetgain = itemView.FindViewById<TextView>(Resource.Id.tvYNetGain);
            itemnetloss = itemView.FindViewById<TextView>(Resource.Id.tvYNetLoss);

            itemwin = itemView.FindViewById<TextView>(Resource.Id.tvYWin);

            itemloss = itemView.FindViewById<TextView>(Resource.Id.tvYLosses);

            itemtrades = itemView.FindViewById<TextView>(Resource.Id.tvYTrades);

            itemwinrate = itemView.FindViewById<TextView>(Resource.Id.tvYWinRate);


           
            itemView.SetOnClickListener(this);     
            itemView.SetOnLongClickListener(this);

        }

        /// <summary>
        /// Must be called before the first tap, because both handlers call the stored listener
        /// directly.
        /// </summary>
        public void SetItemClickListener(IItemClickListener itemClickListener)
        {
            this.itemClickListener = itemClickListener;
        }

        public void OnClick(View v)
        {
            itemClickListener.OnClick(v, base.AdapterPosition, false);
        }

        /// <summary>
        /// Reports the gesture as a long press and returns true, so no plain click follows it.
        /// </summary>
        public bool OnLongClick(View v)
        {
            itemClickListener.OnClick(v, base.AdapterPosition, true);
            return true;
        }
    }
}
