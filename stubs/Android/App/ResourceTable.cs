// Stand-in for Android's resource system: maps the app's Resource constants to Resources/ files, inflates layouts and menus, resolves strings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class ResourceTable
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<(string kind, int value), string> names = new Dictionary<(string, int), string>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        static Dictionary<string, Type> viewTypes;
        static int nextId = 0x7e000000;
        public static string Folder { get; private set; }
        public static XElement Manifest { get; private set; }

        public static void Load(Assembly app)
        {
            ids.Clear(); names.Clear(); strings.Clear(); viewTypes = null;
            var attr = app.GetCustomAttribute<Android.Runtime.ResourceDesignerAttribute>();
            Type resource = attr == null ? null : app.GetType(attr.FullName);
            if (resource != null)
                foreach (var kind in resource.GetNestedTypes())
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int value = (int)f.GetValue(null);
                        ids[kind.Name + "/" + f.Name] = value;
                        names.TryAdd((kind.Name, value), f.Name);
                    }
            Folder = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            Manifest = XDocument.Load(Path.Combine(Path.GetDirectoryName(app.Location), "Properties", "AndroidManifest.xml")).Root;
            string values = Path.Combine(Folder, "values");
            if (Directory.Exists(values))
                foreach (var file in Directory.GetFiles(values, "*.xml"))
                    foreach (var s in XDocument.Load(file).Root.Elements("string"))
                        strings[(string)s.Attribute("name")] = Unescape(s.Value);
            foreach (var r in app.GetReferencedAssemblies()) { try { Assembly.Load(r); } catch (Exception) { } }
        }

        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\""); }

        public static int Id(string name)
        {
            if (ids.TryGetValue("Id/" + name, out int v)) return v;
            throw new ArgumentException("no id named " + name);
        }

        static int IdFor(string name)
        {
            if (ids.TryGetValue("Id/" + name, out int v)) return v;
            v = nextId++;
            ids["Id/" + name] = v; names[("Id", v)] = name;
            return v;
        }

        public static string Name(int id) { return NameOf("Id", id) ?? id.ToString(); }
        public static string NameOf(string kind, int value) { return names.TryGetValue((kind, value), out var n) ? n : null; }

        public static string GetString(int id)
        {
            string n = NameOf("String", id);
            if (n == null || !strings.TryGetValue(n, out var s)) throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            return s;
        }

        public static string Resolve(string value)
        {
            // Only @string/ references with a known name are resolved. Any other reference stays
            // as its literal text, such as @dimen/x shown as text, where Android would resolve it
            // or fail to inflate.
            if (value != null && value.StartsWith("@string/") && strings.TryGetValue(value.Substring(8), out var s)) return s;
            return value;
        }

        static XElement Load(string kind, string folder, int id)
        {
            string n = NameOf(kind, id) ?? throw new Android.Content.Res.Resources.NotFoundException(kind + " resource ID #0x" + id.ToString("x"));
            return LoadNamed(folder, n);
        }

        static XElement LoadNamed(string folder, string name)
        {
            string path = Path.Combine(Folder, folder, name + ".xml");
            if (!File.Exists(path)) throw new Android.Content.Res.Resources.NotFoundException("missing " + folder + "/" + name + ".xml");
            return XDocument.Load(path).Root;
        }

        public static View Inflate(Context context, int layoutId) { return Build(context, Load("Layout", "layout", layoutId), null); }

        static View Build(Context context, XElement e, ViewGroup parent)
        {
            string tag = e.Name.LocalName;
            if (tag == "merge" || tag == "include")
            {
                View first = null;
                if (tag == "include")
                {
                    string layout = (string)e.Attribute("layout") ?? "";
                    first = Build(context, LoadNamed("layout", layout.Substring(layout.IndexOf('/') + 1)), parent);
                    if (first != null) Apply(first, e);
                    return first;
                }
                // A merge with no parent still builds its children, unattached, and returns the
                // first. Android's inflater throws when merge has no parent to attach to.
                foreach (var c in e.Elements()) { var v = Build(context, c, parent); first ??= v; }
                return first;
            }
            // The requestFocus tag is dropped, so no view gets focus from it, unlike Android.
            if (tag == "requestFocus") return null;
            var view = (View)Activator.CreateInstance(ViewType(tag, e.HasElements), context);
            view.Context ??= context;
            Apply(view, e);
            parent?.AddView(view);
            if (view is ViewGroup g) foreach (var c in e.Elements()) Build(context, c, g);
            return view;
        }

        static void Apply(View view, XElement e)
        {
            string id = (string)e.Attribute(AndroidNs + "id");
            if (id != null) view.Id = IdFor(id.Substring(id.IndexOf('/') + 1));
            string vis = (string)e.Attribute(AndroidNs + "visibility");
            if (vis == "gone") view.Visibility = ViewStates.Gone;
            if (vis == "invisible") view.Visibility = ViewStates.Invisible;
            if ((string)e.Attribute(AndroidNs + "enabled") == "false") view.Enabled = false;
            string height = (string)e.Attribute(AndroidNs + "layout_height");  // no layout pass: a fixed height in dp is the view's height
            // There is no density scaling: 48dp gives Height 48, while Android multiplies dp by
            // the screen density.
            if (height != null && height.EndsWith("dp")) view.Height = int.Parse(height.Substring(0, height.Length - 2));
            if (view is TextView tv)
            {
                string text = (string)e.Attribute(AndroidNs + "text");
                if (text != null) tv.SetTextSilently(Resolve(text));
            }
            if (view is Google.Android.Material.Navigation.NavigationView nav)
            {
                string menu = (string)e.Attribute(AppNs + "menu") ?? (string)e.Attribute(AndroidNs + "menu");
                if (menu != null) Fill(LoadNamed("menu", menu.Substring(menu.IndexOf('/') + 1)), nav.MenuItems);
            }
        }

        static Type ViewType(string tag, bool hasChildren)
        {
            if (viewTypes == null)
            {
                viewTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException x) { types = x.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types.Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(new[] { typeof(Context) }) != null))
                    {
                        viewTypes.TryAdd(t.FullName, t);
                        string ns = t.Namespace ?? "";
                        viewTypes.TryAdd(ns.Substring(ns.LastIndexOf('.') + 1) + "." + t.Name, t);
                    }
                }
            }
            string key = tag.Contains('.') ? tag.Substring(tag.LastIndexOf('.', tag.LastIndexOf('.') - 1) + 1) : null;
            if (key != null && viewTypes.TryGetValue(key, out var found)) return found;
            if (key == null)
                foreach (var ns in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." })
                    if (viewTypes.TryGetValue(ns + tag, out found)) return found;
            // Unknown tags become a FrameLayout or a plain View, where Android's inflater throws
            // on a class it cannot find.
            return hasChildren ? typeof(FrameLayout) : typeof(View);
        }

        public static void InflateMenu(int menuRes, Menu menu) { Fill(Load("Menu", "menu", menuRes), menu); }

        static void Fill(XElement e, Menu menu)
        {
            foreach (var c in e.Elements())
            {
                if (c.Name.LocalName == "group") { Fill(c, menu); continue; }
                if (c.Name.LocalName != "item") continue;
                string id = (string)c.Attribute(AndroidNs + "id");
                var item = new MenuItem(id == null ? 0 : IdFor(id.Substring(id.IndexOf('/') + 1)), Resolve((string)c.Attribute(AndroidNs + "title")));
                if ((string)c.Attribute(AndroidNs + "visible") == "false") item.IsVisible = false;
                menu.Items.Add(item);
                // Items of a submenu are added to the same flat menu, where Android builds a
                // separate SubMenu under the item.
                foreach (var sub in c.Elements().Where(x => x.Name.LocalName == "menu")) Fill(sub, menu);
            }
        }
    }
}
