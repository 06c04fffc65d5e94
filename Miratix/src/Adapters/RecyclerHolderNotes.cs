/*
 * Caches the views of one note row and forwards taps to an IItemClickListener with the row's
 * adapter position, passing true for a long press and false for a plain tap.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Miratix.Adapters
{
    class RecyclerHolderNotes : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        public LinearLayout _imagecolor;
        public TextView _namenote;
        public TextView _bodynote;
        public TextView _datemod;
        public ImageView _pin;

        IItemClickListener itemClickListener;

        public RecyclerHolderNotes(View itemView) : base(itemView)
        {
            _imagecolor = itemView.FindViewById<LinearLayout>(Resource.Id.imageViewColor);

            _namenote = itemView.FindViewById<TextView>(Resource.Id.tvNamenote);

            _bodynote = itemView.FindViewById<TextView>(Resource.Id.tvBody);

            _datemod = itemView.FindViewById<TextView>(Resource.Id.tvDatemod);

            // NoteListAdapter shows or hides this icon for each note and sets this holder's
            // listener on every bind.
            _pin=itemView.FindViewById<ImageView>(Resource.Id.ivPin);


            itemView.SetOnClickListener(this);
            itemView.SetOnLongClickListener(this);

        }

        public void SetItemClickListener(IItemClickListener itemClickListener)
        {
            this.itemClickListener = itemClickListener;
        }

        public void OnClick(View v)
        {
            itemClickListener.OnClick(v, base.AdapterPosition, false);
        }

        /// <summary>
        /// Returning true consumes the long press, so OnClick is not also called for it.
        /// </summary>
        public bool OnLongClick(View v)
        {
            itemClickListener.OnClick(v, base.AdapterPosition, true);
            return true;
        }
    }
}
