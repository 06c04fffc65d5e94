// Stand-in for Plugin.CurrentActivity: holds the activity the app says is current.
using Android.App;

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        static readonly ICurrentActivity current = new CurrentActivityImplementation();

        public static ICurrentActivity Current => current;
    }

    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
    }

    public class CurrentActivityImplementation : ICurrentActivity
    {
        public Activity Activity { get; set; }
    }
}
