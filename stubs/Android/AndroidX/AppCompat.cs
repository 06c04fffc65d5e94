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

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly DialogSpec spec = new DialogSpec();
            public Builder(Context context) { this.context = context; }
            public Builder(Context context, int themeResId) { this.context = context; }
            public Builder SetTitle(string title) { spec.Title = title; return this; }
            public Builder SetMessage(string message) { spec.Message = message; return this; }
            public Builder SetView(View view) { spec.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { spec.Cancelable = cancelable; return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { spec.Items = items; spec.ItemHandler = handler; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { spec.Buttons[-1] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { spec.Buttons[-2] = (text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { spec.Buttons[-3] = (text, handler); return this; }
            public AlertDialog Create() { var d = new AlertDialog(context); spec.Fill(d); return d; }
            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) { activity.RequestPermissions(permissions, requestCode); }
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
