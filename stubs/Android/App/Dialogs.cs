// Stand-in for Android.App dialogs (Dialog, AlertDialog and its Builder, DatePickerDialog, DialogFragment): shown by the host, buttons run the handlers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        internal readonly Dictionary<int, (string text, Action<int> run)> Buttons = new Dictionary<int, (string, Action<int>)>();
        internal Activity Owner;
        public Dialog(Context context) { Context = context; Owner = context as Activity ?? Host.Top; }
        public Context Context { get; }
        public string Title { get; set; }
        internal string MessageText;
        internal string[] ItemTexts;
        internal Action<int> ItemPicked;
        public View ContentView { get; private set; }
        public bool Cancelable { get; private set; } = true;
        bool showing;
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, Dialog> windows = new System.Runtime.CompilerServices.ConditionalWeakTable<View, Dialog>();

        public void SetCancelable(bool flag) { Cancelable = flag; }
        public void SetContentView(View view) { ContentView = view; }

        public virtual void Show()
        {
            if (showing) return;
            // A dialog's window keeps its view as a child, so a second dialog cannot take it.
            if (ContentView != null && windows.TryGetValue(ContentView, out var holder) && holder != this)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (ContentView != null) windows.AddOrUpdate(ContentView, this);
            showing = true;
            Host.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            if (!showing) return;
            showing = false;
            Host.Dialogs.Remove(this);
        }

        internal void Cancel() { Dismiss(); }

        internal string[] ButtonTexts()
        {
            var list = new List<string>();
            foreach (var w in new[] { -1, -2, -3 }) if (Buttons.TryGetValue(w, out var b)) list.Add((w == -1 ? "positive" : w == -2 ? "negative" : "neutral") + "=\"" + b.text.Trim() + "\"");
            return list.ToArray();
        }

        internal virtual void Press(int which)
        {
            if (!Buttons.TryGetValue(which, out var b)) throw new HostCommandException("the dialog has no such button");
            Dismiss();
            b.run?.Invoke(which);
        }

        internal void PickItem(int n)
        {
            if (ItemTexts == null || n < 0 || n >= ItemTexts.Length) throw new HostCommandException("no item " + n);
            Dismiss();
            ItemPicked?.Invoke(n);
        }

    }

    // What both AlertDialog builders (Android.App's and AndroidX's) set; Create fills a new dialog with it.
    public abstract class DialogBuilder<TBuilder, TDialog> : Java.Lang.Object where TBuilder : DialogBuilder<TBuilder, TDialog> where TDialog : Dialog
    {
        readonly Context context;
        string title, message;
        View view;
        bool cancelable = true;
        string[] items;
        EventHandler<DialogClickEventArgs> itemHandler;
        readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected DialogBuilder(Context context) { this.context = context; }
        protected abstract TDialog NewDialog(Context context);
        TBuilder Set(Action set) { set(); return (TBuilder)this; }

        public TBuilder SetTitle(string title) => Set(() => this.title = title);
        public TBuilder SetMessage(string message) => Set(() => this.message = message);
        public TBuilder SetView(View view) => Set(() => this.view = view);
        public TBuilder SetCancelable(bool cancelable) => Set(() => this.cancelable = cancelable);
        public TBuilder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Set(() => { this.items = items; itemHandler = handler; });
        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => buttons[-1] = (text, handler));
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => buttons[-2] = (text, handler));
        public TBuilder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => buttons[-3] = (text, handler));

        public TDialog Create()
        {
            var d = NewDialog(context);
            d.Title = title; d.MessageText = message; d.SetCancelable(cancelable);
            if (view != null) d.SetContentView(view);
            d.ItemTexts = items;
            if (itemHandler != null) d.ItemPicked = n => itemHandler(d, new DialogClickEventArgs(n));
            foreach (var b in buttons) { var h = b.Value.Item2; d.Buttons[b.Key] = (b.Value.Item1, w => h?.Invoke(d, new DialogClickEventArgs(w))); }
            return d;
        }

        public TDialog Show() { var d = Create(); d.Show(); return d; }
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }
        public void SetView(View view) { SetContentView(view); }

        public class Builder : DialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context) { }
            /// <summary>
            /// The theme is dropped in this stub, whereas Android builds the dialog with that
            /// theme.
            /// </summary>
            public Builder(Context context, int themeResId) : base(context) { }
            protected override AlertDialog NewDialog(Context context) { return new AlertDialog(context); }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener { void OnDateSet(Android.Widget.DatePicker view, int year, int month, int dayOfMonth); }

        public Android.Widget.DatePicker DatePicker { get; }

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new Android.Widget.DatePicker(context);
            UpdateDate(year, monthOfYear, dayOfMonth);
            // Fixed English button texts here, whereas Android uses localized OK and Cancel
            // strings.
            Buttons[-1] = ("OK", w => listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            Buttons[-2] = ("Cancel", null);
        }

        public void UpdateDate(int year, int month, int dayOfMonth) { DatePicker.UpdateDate(year, month, dayOfMonth); Title = "date " + DatePicker.DateTime.ToString("yyyy-MM-dd"); }
    }

    public class FragmentManager : Java.Lang.Object { }

    public class DialogFragment : Java.Lang.Object
    {
        public Activity Activity { get; private set; }
        public virtual Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState) { return new Dialog(Activity); }

        public void Show(FragmentManager manager, string tag)
        {
            // The manager and tag are ignored and the dialog shows at once. Android instead adds
            // the fragment under that tag through a transaction and shows its dialog when the
            // fragment starts.
            Activity = Host.Top;
            OnCreateDialog(null).Show();
        }
    }
}
