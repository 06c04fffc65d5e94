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
        public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }

        protected View() { }
        public View(Context context) { Context = context; }

        public Context Context { get; internal set; }
        public int Id { get; set; } = NoId;
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool IsFocused => Context is Android.App.Activity a ? a.CurrentFocus == this : false;
        public Java.Lang.Object Tag { get; set; }
        public IViewParent Parent { get; internal set; }
        public float Alpha { get; set; } = 1;
        public int BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }
        public int ScrollY { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public Android.Graphics.Drawables.Drawable Background { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Android.Views.Animations.LayoutAnimationController LayoutAnimation { get; set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<TouchEventArgs> Touch;

        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;
        public void SetOnClickListener(IOnClickListener l) { clickListener = l; }
        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; }
        public void SetOnTouchListener(IOnTouchListener l) { touchListener = l; }

        public bool PerformClick()
        {
            if (!Enabled) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return clickListener != null || Click != null;
        }

        public bool PerformLongClick()
        {
            if (!Enabled) return false;
            bool handled = longClickListener?.OnLongClick(this) ?? false;
            if (LongClick != null) { var e = new LongClickEventArgs(true); LongClick(this, e); handled |= e.Handled; }
            return handled;
        }

        public bool DispatchTouch(MotionEvent e)
        {
            bool handled = touchListener?.OnTouch(this, e) ?? false;
            if (Touch != null) { var a = new TouchEventArgs(true, e); Touch(this, a); handled |= a.Handled; }
            return handled;
        }

        internal void RaiseFocusChange(bool hasFocus) { FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus)); }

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
        public Android.Views.Animations.Animation Animation { get; private set; }
        public void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; }
        public void ScrollTo(int x, int y) { ScrollY = y; ViewTreeObserver.RaiseScrollChanged(this); }

        public View FindViewById(int id)
        {
            if (id == Id && id != NoId) return this;
            if (this is ViewGroup g) foreach (var c in g.Children) { var f = c.FindViewById(id); if (f != null) return f; }
            return null;
        }

        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        public IEnumerable<View> Descendants()
        {
            yield return this;
            if (this is ViewGroup g) foreach (var c in g.Children.ToList()) foreach (var d in c.Descendants()) yield return d;
        }

        public virtual bool OnTouchEvent(MotionEvent e) { return false; }
        public void Invalidate() { }
        public bool PostDelayed(Action action, long delayMillis) { Android.App.Host.Loop.Enqueue(action, delayMillis); return true; }
        public bool Post(Action action) { Android.App.Host.Loop.Enqueue(action); return true; }

        public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
        public IBinder WindowToken => new IBinder();
    }

    public class IBinder : Java.Lang.Object { }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler ScrollChanged;
        internal void RaiseScrollChanged(View v) { ScrollChanged?.Invoke(v, EventArgs.Empty); }
    }

    public partial class ViewGroup : View, IViewParent
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        readonly List<View> children = new List<View>();
        protected ViewGroup() { }
        public ViewGroup(Context context) : base(context) { }

        public IReadOnlyList<View> Children => children;
        public int ChildCount => children.Count;
        public View GetChildAt(int index) { return index >= 0 && index < children.Count ? children[index] : null; }

        public virtual void AddView(View child)
        {
            if (child.Parent is ViewGroup old) old.RemoveView(child);
            children.Add(child);
            child.Parent = this;
        }

        public void AddView(View child, int index)
        {
            if (child.Parent is ViewGroup old) old.RemoveView(child);
            children.Insert(index < 0 ? children.Count : index, child);
            child.Parent = this;
        }

        public void RemoveView(View child) { if (children.Remove(child)) child.Parent = null; }
        public void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; }
        public MotionEventActions Action { get; }
        public float GetX() { return x; }
        public float GetY() { return y; }
        public float RawY => y;
    }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Top = 48, Bottom = 80, Left = 3, Right = 5, Center = 17, CenterHorizontal = 1, CenterVertical = 16, Start = 8388611, End = 8388613 }

    [Flags]
    public enum WindowManagerFlags { HardwareAccelerated = 16777216, KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192 }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); }
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }
        public void SetSoftInputMode(SoftInput mode) { }
    }

    [Flags]
    public enum SoftInput { StateHidden = 2, StateVisible = 4, StateAlwaysHidden = 3, AdjustResize = 16, AdjustPan = 32 }
}
