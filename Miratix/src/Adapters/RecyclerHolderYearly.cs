/*
 * Caches the views of one yearly summary row, each looked up once by resource id when the holder
 * is created.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace Miratix.Adapters
{
    /// <summary>
    /// Unlike the monthly and note holders, it registers no click handlers, so taps on these rows
    /// reach no listener through it.
    /// </summary>
    class RecyclerHolderYearly : RecyclerView.ViewHolder

    {
        public TextView itemnetprofit;
        public TextView itemnetgain;
        public TextView itemnetloss;
        public TextView itemwin;
        public TextView itemloss;
        public TextView itemtrades;
        public TextView itemwinrate;
        public TextView itemyear;
        public LinearLayout itemcard;

        public RecyclerHolderYearly(View itemView) : base(itemView)
        {
            itemcard = itemView.FindViewById<LinearLayout>(Resource.Id.linearlayout);

            // These ids match the ones RecyclerHolderMonthly reads; an id absent from the inflated
            // layout leaves its field null.
            itemyear = itemView.FindViewById<TextView>(Resource.Id.tvYT);

            itemnetprofit = itemView.FindViewById<TextView>(Resource.Id.tvYNetProfit);

            itemnetgain = itemView.FindViewById<TextView>(Resource.Id.tvYNetGain);
            itemnetloss = itemView.FindViewById<TextView>(Resource.Id.tvYNetLoss);

            itemwin = itemView.FindViewById<TextView>(Resource.Id.tvYWin);

            itemloss = itemView.FindViewById<TextView>(Resource.Id.tvYLosses);

            itemtrades = itemView.FindViewById<TextView>(Resource.Id.tvYTrades);

            itemwinrate = itemView.FindViewById<TextView>(Resource.Id.tvYWinRate);

        }
    }
}
