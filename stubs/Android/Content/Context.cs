// Stand-in for Android.Content: Context, Intent (extras kept), dialog interfaces, and shared preferences saved to one file per name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, Append = 32768 }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string PrintService = "print";

        protected Context() { }

        public virtual Context ApplicationContext => Android.App.Host.App;
        internal Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
        public Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();
        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Android.App.Host.DataDir, "files")).FullName);
        public string PackageName => (string)Android.App.ResourceTable.Manifest.Attribute("package");
        public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public string GetString(int resId) { return Resources.GetString(resId); }

        public virtual void StartActivity(Intent intent) { Android.App.Host.StartActivity(intent); }

        /// <summary>
        /// The mode argument is ignored here.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) { return SharedPreferences.Open(name); }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case PrintService: return new Android.Print.PrintManager();
                default: return null;
            }
        }
    }

    public class ContextWrapper : Context { }

    public class ContentResolver : Java.Lang.Object
    {
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            string s = uri.ToString();
            // Unlike Android's ContentResolver, no content provider is asked: a file URI becomes
            // its local path and any other text is opened as a path, so a missing file throws
            // System.IO's FileNotFoundException, not Java's.
            return new FileStream(s.StartsWith("file://") ? new System.Uri(s).LocalPath : s, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        }
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public Type ComponentType { get; internal set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public ICollection<string> Categories { get; } = new List<string>();

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent SetAction(string action) { Action = action; return this; }

        public int GetIntExtra(string name, int defaultValue) { return extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue; }

        /// <summary>
        /// Gives the action, data, type and each extra as key=value, separated by spaces, rather
        /// than Android's "Intent { act=... }" form.
        /// </summary>
        public override string ToString()
        {
            string s = Action + (Data != null ? " " + Data : "") + (Type != null ? " type=" + Type : "");
            foreach (var e in extras) s += " " + e.Key + "=" + e.Value;
            return s;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    // Preferences of one name, kept in memory and written as XML to <data>/shared_prefs/<name>.xml on Apply/Commit.
    class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string path;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal static SharedPreferences Open(string name)
        {
            string path = Path.Combine(Android.App.Host.DataDir, "shared_prefs", name + ".xml");
            lock (open)
            {
                if (!open.TryGetValue(path, out var p)) open[path] = p = new SharedPreferences(path);
                return p;
            }
        }

        SharedPreferences(string path)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            foreach (var e in XDocument.Load(path).Root.Elements())
            {
                string k = (string)e.Attribute("name"), v = (string)e.Attribute("value") ?? e.Value;
                // Element kinds other than long and boolean, such as the int and float ones
                // Android also writes, are kept here as strings.
                values[k] = e.Name.LocalName switch { "long" => long.Parse(v), "boolean" => bool.Parse(v), _ => (object)v };
            }
        }

        T Get<T>(string key, T def) { lock (values) return values.TryGetValue(key, out var v) ? (T)v : def; }
        public string GetString(string key, string defValue) { return Get(key, defValue); }
        public long GetLong(string key, long defValue) { return Get(key, defValue); }
        public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }
        public ISharedPreferencesEditor Edit() { return new Editor(this); }

        void Save(Dictionary<string, object> changes, bool clear)
        {
            lock (values)
            {
                if (clear) values.Clear();
                foreach (var c in changes) { if (c.Value == null) values.Remove(c.Key); else values[c.Key] = c.Value; }
                var root = new XElement("map", values.Select(kv => kv.Value is string s
                    ? new XElement("string", new XAttribute("name", kv.Key), s)
                    : new XElement(kv.Value is long ? "long" : "boolean", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value.ToString().ToLowerInvariant()))));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                new XDocument(root).Save(path);
            }
        }

        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            bool clear;
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutLong(string key, long value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Always returns true; where Android's commit reports a failed write with false, a
            /// failed save throws here instead.
            /// </summary>
            public bool Commit() { prefs.Save(changes, clear); changes.Clear(); clear = false; return true; }
            /// <summary>
            /// Writes the file at once, unlike Android, which applies in memory and writes in the
            /// background.
            /// </summary>
            public void Apply() { Commit(); }
        }
    }
}
