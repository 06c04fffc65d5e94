// Stand-in for Android.OS: Bundle, Handler (posts to the UI loop), Build version, Environment's external storage, file descriptors, cancellation.
using System;

namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object { }

    public class Handler : Java.Lang.Object
    {
        public bool PostDelayed(Action action, long delayMillis) { Android.App.Host.Loop.Enqueue(action, delayMillis); return true; }
    }

    public enum BuildVersionCodes { Q = 29 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public static class Environment
    {
        // The host's external storage: a folder beside the data folder.
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Android.App.Host.ExternalDir);
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        public ParcelFileDescriptor(string path) { FileDescriptor = new Java.IO.FileDescriptor(path); }
        public Java.IO.FileDescriptor FileDescriptor { get; }
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }
    }
}
