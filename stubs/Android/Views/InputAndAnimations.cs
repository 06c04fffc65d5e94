// Stand-in for Android.Views.InputMethods (soft keyboard: nothing to show on the host) and Android.Views.Animations (layout animations kept as values).
namespace Android.Views.InputMethods
{
    public enum ShowFlags { Forced = 2 }
    public enum HideSoftInputFlags { None = 0 }

    public class InputMethodManager : Java.Lang.Object
    {
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { return true; }
    }
}

namespace Android.Views.Animations
{
    public class LayoutAnimationController : Java.Lang.Object
    {
        public LayoutAnimationController(int resId) { ResId = resId; }
        public int ResId { get; }
    }

    public static class AnimationUtils
    {
        public static LayoutAnimationController LoadLayoutAnimation(Android.Content.Context context, int id) { return new LayoutAnimationController(id); }
    }
}
