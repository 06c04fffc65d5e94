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

    // Collects what both AlertDialog builders set, and fills a dialog with it.
    public class DialogSpec
    {
        public string Title, Message;
        public View View;
        public bool Cancelable = true;
        public string[] Items;
        public EventHandler<DialogClickEventArgs> ItemHandler;
        public readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        public void Fill(Dialog d)
        {
            d.Title = Title; d.MessageText = Message; d.SetCancelable(Cancelable);
            if (View != null) d.SetContentView(View);
            d.ItemTexts = Items;
            if (ItemHandler != null) d.ItemPicked = n => ItemHandler(d, new DialogClickEventArgs(n));
            foreach (var b in Buttons) { var h = b.Value.Item2; d.Buttons[b.Key] = (b.Value.Item1, w => h?.Invoke(d, new DialogClickEventArgs(w))); }
        }
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }
        public void SetView(View view) { SetContentView(view); }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly DialogSpec spec = new DialogSpec();
            public Builder(Context context) { this.context = context; }
            public Builder(Context context, int themeResId) { this.context = context; }
            public Builder SetTitle(string title) { spec.Title = title; return this; }
            public Builder SetMessage(string message) { spec.Message = message; return this; }
            public Builder SetView(View view) { spec.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { spec.Cancelable = cancelable; return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { spec.Items = items; spec.ItemHandler = handler; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { spec.Buttons[-1] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { spec.Buttons[-2] = (text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { spec.Buttons[-3] = (text, handler); return this; }
            public AlertDialog Create() { var d = new AlertDialog(context); spec.Fill(d); return d; }
            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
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
            Activity = Host.Top;
            OnCreateDialog(null).Show();
        }
    }
}
