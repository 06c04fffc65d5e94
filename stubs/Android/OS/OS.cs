// Stand-in for Android.OS: Bundle, Handler (posts to the UI loop), Build version, Environment's external storage, file descriptors, cancellation.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void PutString(string key, string value) { values[key] = value; }
        public string GetString(string key) { return values.TryGetValue(key, out var v) ? v as string : null; }
    }

    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public Handler(Looper looper) { }
        public bool Post(Action action) { Android.App.Host.Loop.Enqueue(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Android.App.Host.Loop.Enqueue(action, delayMillis); return true; }
    }

    public enum BuildVersionCodes { M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }

    public static class Build
    {
        public const string Manufacturer = "host";
        public const string Model = "host";
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
            public const string Release = "10";
        }
    }

    public static class Environment
    {
        // The host's external storage: a folder beside the data folder.
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Android.App.Host.ExternalDir);
        public const string MediaMounted = "mounted";
        public static string ExternalStorageState => MediaMounted;
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        public ParcelFileDescriptor(string path) { Path = path; FileDescriptor = new Java.IO.FileDescriptor(path); }
        public string Path { get; }
        public Java.IO.FileDescriptor FileDescriptor { get; }
        public void Close() { }
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }
        public void Cancel() { IsCanceled = true; }
    }
}
