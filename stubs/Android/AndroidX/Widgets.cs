// Stand-in for AndroidX widgets: RecyclerView (binds a holder per item), CardView, DrawerLayout (open/closed), CoordinatorLayout.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner;
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) { return 0; }
            public void NotifyDataSetChanged() { Owner?.Rebuild(); }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
            internal int Position = -1;
            public int AdapterPosition => Position;
        }

        public abstract class LayoutManager : Java.Lang.Object { }

        internal readonly List<View> Rows = new List<View>();
        public RecyclerView(Context context) : base(context) { }
        Adapter adapter;

        /// <summary>
        /// The layout manager is ignored in this stub, whereas Android uses it to measure and place
        /// rows.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout) { }
        public void SetAdapter(Adapter a) { adapter = a; if (a != null) a.Owner = this; Rebuild(); }
        internal int ScrolledTo = -1;
        public void ScrollToPosition(int position) { ScrolledTo = position; }
        public void SmoothScrollToPosition(int position) { ScrolledTo = position; }
        public void ScheduleLayoutAnimation() { }
        public bool HasFixedSize { get; set; }

        internal void Rebuild()
        {
            Rows.Clear();
            if (adapter == null) return;
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                // Each item gets its own new holder, bound at once, whereas Android binds only
                // visible rows and reuses holders.
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                holder.Position = i;
                adapter.OnBindViewHolder(holder, i);
                Rows.Add(holder.ItemView);
            }
        }

        internal View RowAt(int n)
        {
            if (n < 0 || n >= Rows.Count) throw new Android.App.HostCommandException("no row " + n);
            return Rows[n];
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }
        internal bool Open;
        /// <summary>
        /// One flag serves every drawer and the gravity is ignored, whereas Android opens the
        /// drawer on that edge.
        /// </summary>
        public void OpenDrawer(int gravity) { Open = true; }
        public void CloseDrawer(View drawerView) { Open = false; }
        public void CloseDrawers() { Open = false; }
        public bool IsDrawerOpen(View drawer) { return Open; }
    }
}
