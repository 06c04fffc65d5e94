// Stand-in for Android.App.Activity and Application: lifecycle driven by the host, content view, focus, options menu, UI thread.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }

    public class Application : ContextWrapper
    {
        public static Context Context => Host.App;
    }

    public partial class Activity : ContextWrapper
    {
        public Activity() { }

        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public View CurrentFocus { get; private set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public FragmentManager FragmentManager { get; } = new FragmentManager();
        internal View Root { get; private set; }
        internal bool Resumed { get; private set; }
        Menu optionsMenu;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual bool OnCreateOptionsMenu(IMenu menu) { return false; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }

        /// <summary>
        /// The host always passes a null bundle, so OnCreate never receives saved state, unlike
        /// Android after a re-creation.
        /// </summary>
        internal void CallCreate() { OnCreate(null); }
        internal void CallStart() { OnStart(); }
        internal void CallResume() { Resumed = true; OnResume(); }
        internal void CallPause() { Resumed = false; OnPause(); }
        internal void CallDestroy() { OnDestroy(); }
        internal void CallNewIntent(Intent intent) { OnNewIntent(intent); }

        public void SetContentView(int layoutResID) { SetContentView(ResourceTable.Inflate(this, layoutResID)); }
        public void SetContentView(View view) { Root = view; optionsMenu = null; }

        public T FindViewById<T>(int id) where T : View { return (T)Root?.FindViewById(id); }
        public View FindViewById(int id) { return Root?.FindViewById(id); }

        public void Finish() { Host.Finish(this); }

        public void RunOnUiThread(Action action)
        {
            if (Host.Loop.OnUiThread) action(); else Host.Loop.Enqueue(action);
        }

        /// <summary>
        /// Does nothing here, whereas on Android it sets the animations for the transition just
        /// started.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        // Permissions are granted on the host; the answer comes back on the UI loop as on Android.
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = Array.ConvertAll(permissions, p => Android.Content.PM.Permission.Granted);
            Host.Loop.Enqueue(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }

        internal void MoveFocus(View view)
        {
            var old = CurrentFocus;
            if (old == view) return;
            CurrentFocus = view;
            old?.RaiseFocusChange(false);
            view?.RaiseFocusChange(true);
        }

        internal void PickOptionsItem(string title)
        {
            if (optionsMenu == null) { optionsMenu = new Menu(); OnCreateOptionsMenu(optionsMenu); }
            OnOptionsItemSelected(optionsMenu.ByTitle(title));
        }
    }
}
