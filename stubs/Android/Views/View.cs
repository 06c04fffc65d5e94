// Stand-in for Android.Views.View and ViewGroup: the view tree, its state (visibility, enabled, focus, colours) and its events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public interface IViewParent { }

    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnLongClickListener { bool OnLongClick(View v); }
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }

        protected View() { }
        public View(Context context) { Context = context; }

        public Context Context { get; internal set; }
        public int Id { get; set; } = NoId;
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool Clickable { get; set; }
        public IViewParent Parent { get; internal set; }
        public int BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }
        public int ScrollY { get; set; }
        public int Height { get; set; }
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public Android.Views.Animations.LayoutAnimationController LayoutAnimation { get; set; }
        /// <summary>
        /// A new token on each read, even when detached, unlike Android, which gives null for a
        /// view not attached to a window.
        /// </summary>
        public IBinder WindowToken => new IBinder();

        public event EventHandler Click;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;
        public void SetOnClickListener(IOnClickListener l) { clickListener = l; }
        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; }
        public void SetOnTouchListener(IOnTouchListener l) { touchListener = l; }

        /// <summary>
        /// A disabled view returns false here before any listener runs, unlike Android, whose
        /// PerformClick calls the click listener whatever the enabled state.
        /// </summary>
        public bool PerformClick()
        {
            if (!Enabled) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return clickListener != null || Click != null;
        }

        public bool PerformLongClick() { return Enabled && (longClickListener?.OnLongClick(this) ?? false); }

        public bool DispatchTouchEvent(MotionEvent e) { return (touchListener?.OnTouch(this, e) ?? false) || OnTouchEvent(e); }

        public virtual bool OnTouchEvent(MotionEvent e) { return false; }

        internal void RaiseFocusChange(bool hasFocus) { FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus)); }

        /// <summary>
        /// Always true here, ignoring Focusable and Visibility, unlike Android, which returns false
        /// for a view that cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            if (Context is Android.App.Activity a) a.MoveFocus(this);
            return true;
        }

        public void ClearFocus()
        {
            if (Context is Android.App.Activity a && a.CurrentFocus == this) a.MoveFocus(null);
        }

        public void SetBackgroundResource(int resid) { BackgroundResource = resid; }
        public void SetBackgroundColor(Android.Graphics.Color color) { BackgroundColor = color.ToArgb(); }
        public void Invalidate() { }
        public bool PostDelayed(Action action, long delayMillis) { Android.App.Host.Loop.Enqueue(action, delayMillis); return true; }

        public View FindViewById(int id)
        {
            if (id == Id && id != NoId) return this;
            if (this is ViewGroup g) foreach (var c in g.Children) { var f = c.FindViewById(id); if (f != null) return f; }
            return null;
        }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        internal IEnumerable<View> Descendants()
        {
            yield return this;
            if (this is ViewGroup g) foreach (var c in g.Children.ToList()) foreach (var d in c.Descendants()) yield return d;
        }
    }

    public class IBinder : Java.Lang.Object { }

    // The host raises ScrollChanged when the user scrolls a view.
    public class ViewTreeObserver : Java.Lang.Object
    {
        EventHandler scrollChanged;
        public event EventHandler ScrollChanged { add { scrollChanged += value; } remove { scrollChanged -= value; } }
        internal void RaiseScrollChanged(View v) { scrollChanged?.Invoke(v, EventArgs.Empty); }
    }

    public partial class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();
        protected ViewGroup() { }
        public ViewGroup(Context context) : base(context) { }

        internal IReadOnlyList<View> Children => children;

        public void AddView(View child)
        {
            // A child that already has a parent is moved here, unlike Android, which throws
            // IllegalStateException when such a child is added.
            if (child.Parent is ViewGroup old) old.children.Remove(child);
            children.Add(child);
            child.Parent = this;
        }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        public MotionEvent(MotionEventActions action, float y) { Action = action; this.y = y; }
        public MotionEvent(MotionEventActions action, float x, float y) : this(action, y) { this.x = x; }
        public MotionEventActions Action { get; }
        public float GetX() { return x; }
        public float GetY() { return y; }
    }

    [Flags]
    public enum GravityFlags { Top = 48, Start = 8388611 }

    [Flags]
    public enum WindowManagerFlags { HardwareAccelerated = 16777216 }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); }
    }
}
