/*
 * Shows a list of Note records in a RecyclerView and turns row taps into events.
 * OnCreateViewHolder inflates the recyclerviewnote layout into a RecyclerHolderNotes.
 * OnBindViewHolder fills that holder from the note at the given position and registers the adapter
 * as the holder's click listener. A tap then returns through the holder into OnClick with the
 * row's position, which raises ItemClick, or ItemLongClick for a long press. RecyclerHolderWatch,
 * also defined here, caches the views of another row layout and forwards its taps the same way.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Miratix.Core;

namespace Miratix.Adapters
{
    class NoteListAdapter : RecyclerView.Adapter, IItemClickListener
    {
        private Activity context;
        /// <summary>
        /// Subscribers receive the adapter position of the tapped row, which indexes the list the
        /// adapter binds from.
        /// </summary>
        public event EventHandler<int> ItemClick;
        public event EventHandler<int> ItemLongClick;
        /// <summary>
        /// The constructor replaces this empty list with the caller's list itself, not a copy, so
        /// ItemCount and binding read whatever that list holds at the time.
        /// </summary>
        private IList<Note> notes = new List<Note>();


        public NoteListAdapter(Activity context, IList<Note> notes)
        {
            this.context = context;
            this.notes = notes;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RecyclerHolderNotes recyclerholder = holder as RecyclerHolderNotes;

            var item = notes[position];

            recyclerholder._namenote.SetText(item.Name, TextView.BufferType.Normal);
            recyclerholder._bodynote.SetText(item.Body, TextView.BufferType.Normal);
            // The pattern gives the abbreviated month name, the day without a leading zero and the
            // four-digit year, with the month name taken from the current culture.
            recyclerholder._datemod.SetText(item.Date.ToString("MMM d yyyy"), TextView.BufferType.Normal);
            // Only exactly "1" shows the pin, and any other value, null included, hides it. Both
            // branches set visibility because holders are recycled, and an unpinned note must not
            // keep a previous note's icon. Gone also frees the icon's space.
            if (item.Pin == "1")
            {
                recyclerholder._pin.Visibility = ViewStates.Visible;

            }
            else
            {
                recyclerholder._pin.Visibility = ViewStates.Gone;
            }
            // Unlisted names and null fall to the default, which uses the same background as
            // "Blue".
            switch (item.Color)
            {
                case "Blue":
                    recyclerholder._imagecolor.SetBackgroundResource(Resource.Drawable.CardBill);
                    break;
                case "Green":
                    recyclerholder._imagecolor.SetBackgroundResource(Resource.Drawable.CardBillGreen);
                    break;
                case "Orange":
                    recyclerholder._imagecolor.SetBackgroundResource(Resource.Drawable.CardBillOrange);
                    break;
                case "Purple":
                    recyclerholder._imagecolor.SetBackgroundResource(Resource.Drawable.CardBillPurple);
                    break;
                case "Red":
                    recyclerholder._imagecolor.SetBackgroundResource(Resource.Drawable.CardBillRed);
                    break;
                default:
                    recyclerholder._imagecolor.SetBackgroundResource(Resource.Drawable.CardBill);
                    break;
                                                                                                                                        
            }
            // Setting the listener on every bind keeps it in place on recycled holders; the holder
            // stores only the latest one.
            recyclerholder.SetItemClickListener(this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passing the parent with false takes its layout parameters without attaching the row,
            // which the RecyclerView does itself.
            View itemView = LayoutInflater.From(parent.Context)
                            .Inflate(Resource.Layout.recyclerviewnote, parent, false);
            var recyclerholder = new RecyclerHolderNotes(itemView);
            return recyclerholder;
        }

        public override int ItemCount => notes.Count;

        /// <summary>
        /// The holders pass true for a long press and false for a plain tap, so the flag alone
        /// picks the event.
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
            if (isLongClick)
            {
                ItemLongClick(this, position);

            }
        }
    }

    /// <summary>
    /// Looks up the views of one watch-list row once, by resource id, so binding does not search
    /// the layout again.
    /// </summary>
    class RecyclerHolderWatch : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        public LinearLayout _imagecolor;
        public LinearLayout _linearentry;
        public TextView _stockode;
        public TextView _buyprice;
        public TextView _shares;
        public TextView _strat;
        public TextView _tradeplan;
        public TextView _ent;

        IItemClickListener itemClickListener;

        public RecyclerHolderWatch(View itemView) : base(itemView)
        {
            _linearentry = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayoutEntry);

            _imagecolor = itemView.FindViewById<LinearLayout>(Resource.Id.imageViewColor);

            _stockode= itemView.FindViewById<TextView>(Resource.Id.tvWStockCode);

            _ent = itemView.FindViewById<TextView>(Resource.Id.tvEntry);

            _buyprice = itemView.FindViewById<TextView>(Resource.Id.tvWBuyPrice);

            _strat = itemView.FindViewById<TextView>(Resource.Id.tvWStrategy);

            _shares = itemView.FindViewById<TextView>(Resource.Id.tvWShares);

            _tradeplan = itemView.FindViewById<TextView>(Resource.Id.tvWTradePlan);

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

        public bool OnLongClick(View v)
        {
            itemClickListener.OnClick(v, base.AdapterPosition, true);
            // Returning true consumes the long press, so OnClick does not also fire for it.
            return true;
        }
    }
}
