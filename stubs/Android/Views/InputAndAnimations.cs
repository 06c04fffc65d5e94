// Stand-in for Android.Views.InputMethods (soft keyboard: nothing to show on the host) and Android.Views.Animations (layout animations kept as values).
namespace Android.Views.InputMethods
{
    public enum ShowFlags { Implicit = 1, Forced = 2 }
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public class InputMethodManager : Java.Lang.Object
    {
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { return true; }
        public bool ShowSoftInput(View view, ShowFlags flags) { return true; }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public Animation(int resId) { ResId = resId; }
        public int ResId { get; }
    }

    public class LayoutAnimationController : Java.Lang.Object
    {
        public LayoutAnimationController(int resId) { ResId = resId; }
        public int ResId { get; }
    }

    public static class AnimationUtils
    {
        public static LayoutAnimationController LoadLayoutAnimation(Android.Content.Context context, int id) { return new LayoutAnimationController(id); }
        public static Animation LoadAnimation(Android.Content.Context context, int id) { return new Animation(id); }
    }
}
