// Stand-in for Google.Android.Material: NavigationView (items from its menu resource) and Snackbar (printed by the host).
using System;
using Android.Content;
using Android.Views;

namespace Google.Android.Material.Navigation
{
    public class NavigationView : global::Android.Widget.FrameLayout
    {
        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem) { Handled = handled; MenuItem = menuItem; }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }

        internal readonly Menu MenuItems = new Menu();
        public NavigationView(Context context) : base(context) { }
        public IMenu Menu => MenuItems;
        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;
        internal void Pick(string title) { NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(true, MenuItems.ByTitle(title))); }
    }
}

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        readonly string text;
        readonly View view;
        string action;
        Action<View> handler;
        Snackbar(View view, string text) { this.view = view; this.text = text; }
        /// <summary>
        /// The duration is ignored.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) { return new Snackbar(view, text); }
        public Snackbar SetAction(string text, Action<View> clickHandler) { action = text; handler = clickHandler; return this; }
        /// <summary>
        /// Nothing appears on screen: the text goes to the host's message output, and a handler
        /// that is set replaces the host's snackbar action.
        /// </summary>
        public void Show()
        {
            global::Android.App.Host.Message("snackbar: " + text + (action != null ? " [" + action + "]" : ""));
            if (handler != null) global::Android.App.Host.SnackbarAction = () => handler(view);
        }
    }
}
