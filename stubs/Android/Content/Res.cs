// Stand-in for Android.Content.Res (Resources, AssetManager, ColorStateList) and Android.Content.PM (permissions, package manager).
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Java.Lang.Exception { public NotFoundException(string message) : base(message) { } }
        public string GetString(int id) { return Android.App.ResourceTable.GetString(id); }
    }

    // Opens files from the app's Assets folder copied beside the app.
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            string path = Path.Combine(Path.GetDirectoryName(Android.App.Host.AppAssembly.Location), "Assets", fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors) { DefaultColor = colors.Length > 0 ? colors[0] : 0; }
        public int DefaultColor { get; }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; set; } = (string)Android.App.ResourceTable.Manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android"));
    }

    public class ResolveInfo : Java.Lang.Object { }

    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, int flags) { return new PackageInfo(); }
        // No other app is installed on the host, so no activity answers an outside intent.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) { return new List<ResolveInfo>(); }
    }
}
