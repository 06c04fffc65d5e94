// Stand-in for AndroidX.AppCompat (AppCompatActivity, its AlertDialog) and AndroidX.Core (compat helpers: permissions granted, gravity).
using System;
using Android.App;
using Android.Content;
using Android.Views;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity { }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : DialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context) { }
            public Builder(Context context, int themeResId) : base(context) { }
            protected override AlertDialog NewDialog(Context context) { return new AlertDialog(context); }
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) { activity.RequestPermissions(permissions, requestCode); }
        /// <summary>
        /// Always false in this stub, whereas Android returns true once the user has denied the
        /// permission without choosing not to be asked again.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) { return false; }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        // Every permission is granted on the host.
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) { return Android.Content.PM.Permission.Granted; }
    }
}

namespace AndroidX.Core.View
{
    public static class GravityCompat
    {
        public const int Start = (int)GravityFlags.Start;
    }
}
