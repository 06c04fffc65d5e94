// Stand-in for Xamarin.Essentials (Android part): Platform, Connectivity and the Permissions class the app names.
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        public static Context AppContext => Application.Context;

        public static Activity CurrentActivity { get; private set; }
    }

    public static class Connectivity
    {
        // Always Internet: with it the app's start-up runs its online steps (the fee lookup and
        // the purchase check through billing, which answers unpaid, and the rating prompt), so a
        // stored purchase status is checked instead of being trusted as it is when offline.
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public enum NetworkAccess
    {
        Internet
    }

    // The app imports this class statically and calls nothing in it.
    public static partial class Permissions { }
}
