// Stand-in for the Android Support RecyclerView library (plain host stand-in): keeps adapter, layout manager, decorations and listeners; binds every item into a child view on the UI queue.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<IOnItemTouchListener> touchListeners = new List<IOnItemTouchListener>();
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        Adapter adapter;
        LayoutManager layoutManager;
        ItemAnimator itemAnimator = new DefaultItemAnimator();
        bool rebuildPosted;
        bool rebindPosted;
        readonly HashSet<int> dirtyPositions = new HashSet<int>();

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var manager = attrs?.GetAttributeValue(XmlAttributeSet.AutoNs, "layoutManager");
            if (manager != null && manager.EndsWith("LinearLayoutManager"))
            {
                var horizontal = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "orientation") == "horizontal";
                SetLayoutManager(new LinearLayoutManager(context, horizontal ? LinearLayoutManager.Horizontal : LinearLayoutManager.Vertical, false));
            }
            else if (manager != null)
            {
                // Another library's manager (e.g. the flexbox one) by its Java class name.
                var java = manager.Replace('.', '/');
                foreach (var reference in AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetReferencedAssemblies()).ToList())
                {
                    try
                    {
                        System.Reflection.Assembly.Load(reference);
                    }
                    catch (Exception)
                    {
                    }
                }
                var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => { try { return x.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .FirstOrDefault(t => typeof(LayoutManager).IsAssignableFrom(t) && ((Android.Runtime.RegisterAttribute)Attribute.GetCustomAttribute(t, typeof(Android.Runtime.RegisterAttribute), false))?.Name == java);
                if (type != null && type.GetConstructor(new[] { typeof(Context) }) != null)
                {
                    SetLayoutManager((LayoutManager)Activator.CreateInstance(type, context));
                }
            }
        }

        public RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool HasFixedSize { get; set; }

        public virtual void SetAdapter(Adapter value)
        {
            if (adapter != null)
            {
                adapter.Detach(this);
            }
            adapter = value;
            if (adapter != null)
            {
                adapter.Attach(this);
            }
            PostRebuild();
        }

        public virtual Adapter GetAdapter()
        {
            return adapter;
        }

        public virtual void SetLayoutManager(LayoutManager value)
        {
            layoutManager = value;
            if (value != null)
            {
                value.RecyclerView = this;
            }
            PostRebuild();
        }

        public virtual LayoutManager GetLayoutManager()
        {
            return layoutManager;
        }

        public void SetItemAnimator(ItemAnimator animator)
        {
            itemAnimator = animator;
        }

        public void AddItemDecoration(ItemDecoration decoration)
        {
            // Decorations are only kept and counted: unlike RecyclerView, this stub never calls
            // their OnDraw or OnDrawOver. Touch listeners added below are never called either.
            decorations.Add(decoration);
        }

        public int ItemDecorationCount => decorations.Count;

        public void RemoveItemDecorationAt(int index)
        {
            decorations.RemoveAt(index);
        }

        public bool NestedScrollingEnabled { get; set; } = true;

        public void AddOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Add(listener);
        }

        public void RemoveOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Remove(listener);
        }

        public void ClearOnScrollListeners()
        {
            scrollListeners.Clear();
        }

        public void AddOnItemTouchListener(IOnItemTouchListener listener)
        {
            touchListeners.Add(listener);
        }

        public virtual void ScrollToPosition(int position)
        {
            // The position is ignored and nothing scrolls. Listeners get OnScrolled(0, 0) at once,
            // whereas RecyclerView hands the position to its layout manager and reports the scroll
            // after layout.
            foreach (var listener in scrollListeners.ToArray())
            {
                listener.OnScrolled(this, 0, 0);
            }
        }

        public ViewHolder GetChildViewHolder(View child)
        {
            return holders.Find(h => h.ItemView == child);
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position)
        {
            return holders.Find(h => h.AdapterPosition == position);
        }

        public int GetChildAdapterPosition(View child)
        {
            return GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;
        }

        /// <summary>
        /// This is empty, so children are never positioned, unlike RecyclerView, which lays them
        /// out through its layout manager.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Context, attrs);
        }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        internal void PostRebuild()
        {
            if (rebuildPosted)
            {
                return;
            }
            rebuildPosted = true;
            Post(() =>
            {
                rebuildPosted = false;
                Rebuild();
            });
        }

        /// <summary>Creates and binds one holder per adapter position and shows their item views as children.</summary>
        internal void Rebuild()
        {
            foreach (var holder in holders)
            {
                adapter?.OnViewRecycled(holder);
                holder.Position = NoPosition;
            }
            holders.Clear();
            RemoveAllViews();
            if (adapter == null || layoutManager == null)
            {
                return;
            }
            var count = adapter.ItemCount;
            // RecyclerView creates and binds holders only for the visible positions and recycles
            // them. This stub makes one holder and one child view per item, so a list of 1000
            // items gets 1000 children.
            for (var position = 0; position < count; position++)
            {
                var holder = adapter.CreateViewHolder(this, adapter.GetItemViewType(position));
                holder.Position = position;
                holders.Add(holder);
                adapter.BindViewHolder(holder, position);
                if (!(holder.ItemView.LayoutParameters is LayoutParams))
                {
                    holder.ItemView.LayoutParameters = holder.ItemView.LayoutParameters == null ? GenerateDefaultLayoutParams() : new LayoutParams(holder.ItemView.LayoutParameters);
                }
                AddView(holder.ItemView);
            }
            layoutManager.OnLayoutChildren(new Recycler(), new State(count));
        }

        /// <summary>Binds the holders of those positions again on the UI queue (a pending rebuild binds them anyway).</summary>
        internal void PostRebind(int positionStart, int itemCount)
        {
            for (var position = positionStart; position < positionStart + itemCount; position++)
            {
                dirtyPositions.Add(position);
            }
            if (rebindPosted)
            {
                return;
            }
            rebindPosted = true;
            Post(() =>
            {
                rebindPosted = false;
                var dirty = new HashSet<int>(dirtyPositions);
                dirtyPositions.Clear();
                if (rebuildPosted || adapter == null)
                {
                    return;
                }
                foreach (var holder in holders.ToArray())
                {
                    if (dirty.Contains(holder.Position) && holder.Position < adapter.ItemCount)
                    {
                        adapter.BindViewHolder(holder, holder.Position);
                    }
                }
            });
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> recyclerViews = new List<RecyclerView>();
            bool hasStableIds;

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public virtual bool HasStableIds
            {
                get { return hasStableIds; }
                set { hasStableIds = value; }
            }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
            {
                OnBindViewHolder(holder, position);
            }

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType);
                holder.ItemViewType = viewType;
                return holder;
            }

            public void BindViewHolder(ViewHolder holder, int position)
            {
                holder.Position = position;
                holder.ItemId = HasStableIds ? GetItemId(position) : NoPosition;
                // Payloads passed to the Notify methods are dropped: the payload overload always
                // gets an empty list here, whereas RecyclerView passes the payloads on.
                OnBindViewHolder(holder, position, new List<Java.Lang.Object>());
            }

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public virtual long GetItemId(int position)
            {
                return NoPosition;
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnViewRecycled(ViewHolder holder)
            {
            }

            internal void Attach(RecyclerView recyclerView)
            {
                recyclerViews.Add(recyclerView);
                OnAttachedToRecyclerView(recyclerView);
            }

            internal void Detach(RecyclerView recyclerView)
            {
                recyclerViews.Remove(recyclerView);
                OnDetachedFromRecyclerView(recyclerView);
            }

            public void NotifyDataSetChanged()
            {
                foreach (var recyclerView in recyclerViews)
                {
                    recyclerView.PostRebuild();
                }
            }

            public void NotifyItemChanged(int position)
            {
                NotifyItemRangeChanged(position, 1);
            }

            public void NotifyItemChanged(int position, Java.Lang.Object payload)
            {
                NotifyItemRangeChanged(position, 1);
            }

            public void NotifyItemRangeChanged(int positionStart, int itemCount)
            {
                foreach (var recyclerView in recyclerViews)
                {
                    recyclerView.PostRebind(positionStart, itemCount);
                }
            }

            public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload)
            {
                NotifyItemRangeChanged(positionStart, itemCount);
            }

            public void NotifyItemInserted(int position)
            {
                NotifyItemRangeInserted(position, 1);
            }

            public void NotifyItemRangeInserted(int positionStart, int itemCount)
            {
                // Inserts, removes and moves rebuild every holder on the next post, with no item
                // animations, whereas RecyclerView updates only the affected range.
                NotifyStructureChanged();
            }

            public void NotifyItemRemoved(int position)
            {
                NotifyItemRangeRemoved(position, 1);
            }

            public void NotifyItemRangeRemoved(int positionStart, int itemCount)
            {
                NotifyStructureChanged();
            }

            public void NotifyItemMoved(int fromPosition, int toPosition)
            {
                NotifyStructureChanged();
            }

            void NotifyStructureChanged()
            {
                foreach (var recyclerView in recyclerViews)
                {
                    recyclerView.PostRebuild();
                }
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; set; }

            internal int Position { get; set; } = NoPosition;

            public int AdapterPosition => Position;

            public int ItemViewType { get; internal set; }

            public long ItemId { get; internal set; } = NoPosition;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            internal RecyclerView RecyclerView { get; set; }

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public View GetChildAt(int index)
            {
                return RecyclerView?.GetChildAt(index);
            }

            public virtual View FindViewByPosition(int position)
            {
                return RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;
            }

            public virtual void OnLayoutChildren(Recycler recycler, State state)
            {
            }

            public virtual void ScrollToPosition(int position)
            {
                RecyclerView?.ScrollToPosition(position);
            }
        }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
            public long AddDuration { get; set; } = 120;
            public long RemoveDuration { get; set; } = 120;
            public long MoveDuration { get; set; } = 250;
            public long ChangeDuration { get; set; } = 250;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }

        public interface IOnItemTouchListener : IJavaObject
        {
            bool OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent e);

            void OnTouchEvent(RecyclerView recyclerView, MotionEvent e);

            void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);
        }

        public class Recycler : Java.Lang.Object
        {
        }

        public class State : Java.Lang.Object
        {
            public State()
            {
            }

            internal State(int itemCount)
            {
                ItemCount = itemCount;
            }

            public int ItemCount { get; }
        }
    }

    public class DefaultItemAnimator : RecyclerView.ItemAnimator
    {
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            // reverseLayout is dropped, unlike LinearLayoutManager, which lays items out from the
            // end when it is true.
            Orientation = orientation;
        }

        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Orientation { get; set; }
        public bool StackFromEnd { get; set; }

        public int FindFirstVisibleItemPosition()
        {
            // Every item counts as visible: first is 0 and last is ItemCount - 1 whatever the
            // scroll, so with no items both give -1. LinearLayoutManager reports only the items on
            // screen.
            return ItemCount > 0 ? 0 : RecyclerView.NoPosition;
        }

        public int FindLastVisibleItemPosition()
        {
            return ItemCount - 1;
        }

        public void ScrollToPositionWithOffset(int position, int offset)
        {
            // The offset is ignored, and the call only reaches the scroll listeners through
            // ScrollToPosition.
            ScrollToPosition(position);
        }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation)
        {
            // DividerItemDecoration takes the theme's list divider as its drawable. This stub
            // leaves Drawable null until SetDrawable, and the decoration is never drawn.
            Orientation = orientation;
        }

        public int Orientation { get; set; }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public void SetDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            Drawable = drawable;
        }
    }

    public abstract class OrientationHelper : Java.Lang.Object
    {
        public const int Vertical = 1;
    }
}
