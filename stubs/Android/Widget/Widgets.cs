// Stand-in for Android.Widget: text views (TextChanged on every Text set), buttons, images, layouts, toasts, popup menu, date picker.
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        string text = "";
        public TextView(Context context) : base(context) { }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        // Every set raises TextChanged, also when the text is the same, as on Android.
        public string Text
        {
            get => text;
            set
            {
                string old = text;
                text = value ?? "";
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text, 0, old.Length, text.Length));
            }
        }

        internal void SetTextSilently(string value) { text = value ?? ""; }

        public void SetText(string value, BufferType type) { Text = value; }
        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();
        public void SetTextColor(Color color) { CurrentTextColor = color.ToArgb(); }
        public void SetTextColor(Android.Content.Res.ColorStateList colors) { CurrentTextColor = colors.DefaultColor; }
        public PaintFlags PaintFlags { get; set; }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        public DateTime DateTime { get; private set; } = DateTime.Today;
        public int Year => DateTime.Year;
        public int Month => DateTime.Month - 1;
        public int DayOfMonth => DateTime.Day;
        public void UpdateDate(int year, int month, int dayOfMonth) { DateTime = new DateTime(year, month + 1, dayOfMonth); }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    // A toast is printed by the host.
    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        /// <summary>
        /// The duration is ignored in this stub; Android shows a Long toast for longer than a Short
        /// one.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }
        public void Show() { Android.App.Host.Message("toast: " + text); }
        /// <summary>
        /// Does nothing in this stub, unlike Android, which places the toast by gravity and
        /// offsets.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
    }

    public class PopupMenu : Java.Lang.Object
    {
        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        readonly Menu menu = new Menu();
        /// <summary>
        /// The context and anchor are ignored here, unlike Android, which shows the popup anchored
        /// to that view.
        /// </summary>
        public PopupMenu(Context context, View anchor) { }
        internal Menu Items => menu;
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public void Inflate(int menuRes) { Android.App.ResourceTable.InflateMenu(menuRes, menu); }
        public void Show() { Android.App.Host.OpenPopup = this; }
        internal void Pick(string title) { MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, menu.ByTitle(title))); }
    }
}
