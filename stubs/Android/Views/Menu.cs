// Stand-in for Android menus (IMenu, IMenuItem, MenuInflater) built from the app's menu resources, and LayoutInflater.
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id);
        IMenuItem Add(string title);
        void Clear();
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        public string Title { get; set; }
        public bool IsVisible { get; set; } = true;
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public override string ToString() { return Title; }
    }

    public class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        public int Size() { return Items.Count; }
        public IMenuItem GetItem(int index) { return Items[index]; }
        public IMenuItem FindItem(int id) { return Items.FirstOrDefault(i => i.ItemId == id); }
        public IMenuItem Add(string title) { var i = new MenuItem(0, title); Items.Add(i); return i; }
        public void Clear() { Items.Clear(); }
        internal MenuItem ByTitle(string title)
        {
            return Items.FirstOrDefault(i => i.IsVisible && i.Title == title)
                ?? throw new Android.App.HostCommandException("no menu item \"" + title + "\"");
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu) { Android.App.ResourceTable.InflateMenu(menuRes, (Menu)menu); }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        public LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var v = Android.App.ResourceTable.Inflate(context, resource);
            if (root != null && attachToRoot) { root.AddView(v); return root; }
            return v;
        }
    }
}
