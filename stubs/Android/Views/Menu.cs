// Stand-in for Android menus (IMenu, IMenuItem) built from the app's menu resources, and LayoutInflater.
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
    }

    /// <summary>
    /// This stub's IMenu has no members, unlike Android's Menu, which adds, finds and removes
    /// items; here the items are kept in Menu.Items.
    /// </summary>
    public interface IMenu { }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        public string Title { get; }
        public bool IsVisible { get; set; } = true;
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public override string ToString() { return Title; }
    }

    public class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        internal MenuItem ByTitle(string title)
        {
            return Items.FirstOrDefault(i => i.IsVisible && i.Title == title)
                ?? throw new Android.App.HostCommandException("no menu item \"" + title + "\"");
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }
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
