// Stand-in for Android.Gms.Ads (Google Mobile Ads): initializes and loads nothing, so the banner stays empty.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Context context, string applicationCode) { }
    }

    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public void LoadAd(AdRequest request) { }
    }

    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}

namespace Android.Gms.Ads.Interstitial
{
    // The app imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}

namespace Android.Gms.Ads.Rewarded
{
    // The app imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}
