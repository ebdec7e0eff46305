// Stand-in for Mono.Android (plain host stand-in): Android.Widget adapters and adapter views (list items built from the adapter), Toast, popups, filters.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver>();
        internal event EventHandler Changed;

        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool HasStableIds { get { return false; } }
        public virtual bool IsEmpty { get { return Count == 0; } }
        public virtual int ViewTypeCount { get { return 1; } }
        public virtual int GetItemViewType(int position) { return 0; }
        public virtual bool IsEnabled(int position) { return true; }
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) { return GetView(position, convertView, parent); }
        public virtual void RegisterDataSetObserver(Android.Database.DataSetObserver observer) { observers.Add(observer); }
        public virtual void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) { observers.Remove(observer); }

        public virtual void NotifyDataSetChanged()
        {
            foreach (var o in observers.ToList())
                o.OnChanged();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            var item = this[position];
            return item as Java.Lang.Object ?? (item == null ? null : new Java.Lang.String(item.ToString()));
        }
    }

    public class ArrayAdapter : BaseAdapter, IFilterable
    {
        readonly Context context;
        readonly int resource;
        readonly int textViewResourceId;
        internal readonly List<object> items;
        int dropDownResource;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, new List<object>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, new List<object>()) { }
        public ArrayAdapter(Context context, int textViewResourceId, System.Collections.IList objects) : this(context, textViewResourceId, 0, objects) { }
        public ArrayAdapter(Context context, int textViewResourceId, Java.Lang.Object[] objects) : this(context, textViewResourceId, 0, objects) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects)
        {
            this.context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
            items = objects == null ? new List<object>() : objects.Cast<object>().ToList();
            dropDownResource = resource;
        }

        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { items = new List<object>(); }

        public Context Context { get { return context; } }
        public override int Count { get { return items.Count; } }
        /// <summary>
        /// Always gives null in this stub, unlike Android, whose ArrayAdapter returns a filter that
        /// narrows the list by each item's text.
        /// </summary>
        public virtual Filter Filter { get { return null; } }
        public bool NotifyOnChange { get; set; } = true;

        public override Java.Lang.Object GetItem(int position)
        {
            var item = items[position];
            return item as Java.Lang.Object ?? (item == null ? null : new Java.Lang.String(item.ToString()));
        }

        public override long GetItemId(int position) { return position; }

        internal void Changed() { if (NotifyOnChange) NotifyDataSetChanged(); }

        public void Clear() { items.Clear(); Changed(); }

        public override View GetView(int position, View convertView, ViewGroup parent) { return MakeView(position, convertView, parent, resource); }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) { return MakeView(position, convertView, parent, dropDownResource); }

        /// <summary>
        /// Unlike Android, a layout that cannot be inflated falls back to a bare TextView with id
        /// text1. A view without the TextView it needs gets no text here and is returned unchanged,
        /// where Android's ArrayAdapter throws. Text is always item.ToString().
        /// </summary>
        View MakeView(int position, View convertView, ViewGroup parent, int layout)
        {
            var view = convertView;
            if (view == null)
            {
                try
                {
                    view = LayoutInflater.From(context).Inflate(layout, parent, false);
                }
                catch (InflateException)
                {
                    // The platform's item layouts (simple_list_item_1, select_dialog_item) are one text view, id text1.
                    view = new TextView(context) { Id = Android.Resource.Id.Text1 };
                }
            }
            var text = textViewResourceId != 0 ? view.FindViewById(textViewResourceId) as TextView : view as TextView;
            if (text != null)
                text.Text = items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : base(context, resource, textViewResourceId) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, 0, objects?.ToList()) { }
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, 0, objects?.ToList()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects?.ToList()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) : base(context, resource, textViewResourceId, objects?.ToList()) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public new T GetItem(int position) { return (T)items[position]; }
        public int GetPosition(T item) { return items.IndexOf(item); }
        public void Add(T item) { items.Add(item); Changed(); }
        public void AddAll(ICollection<T> collection) { items.AddRange(collection.Cast<object>()); Changed(); }
        public void Insert(T item, int index) { items.Insert(index, item); Changed(); }
        public void Remove(T item) { items.Remove(item); Changed(); }
    }

    public abstract class AdapterView : ViewGroup
    {
        /// <summary>Index of the first item view among the children (after any header views), for the host.</summary>
        public virtual int FirstItemChild { get { return 0; } }

        internal IOnItemClickListener itemClickListener;
        internal IOnItemLongClickListener itemLongClickListener;
        internal IOnItemSelectedListener itemSelectedListener;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public const int InvalidPosition = -1;

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public IOnItemSelectedListener OnItemSelectedListener { get { return itemSelectedListener; } set { itemSelectedListener = value; } }
        public View EmptyView { get; set; }
        public abstract View SelectedView { get; }
        public virtual int SelectedItemPosition { get; protected set; } = InvalidPosition;
        public virtual Java.Lang.Object SelectedItem { get { return SelectedItemPosition < 0 || RawAdapter == null || SelectedItemPosition >= RawAdapter.Count ? null : RawAdapter.GetItem(SelectedItemPosition); } }
        public int Count { get { return RawAdapter?.Count ?? 0; } }
        public virtual int FirstVisiblePosition { get { return 0; } }
        internal abstract IAdapter RawAdapter { get; }

        public abstract void SetSelection(int position);

        /// <summary>Clicks item N (as a tap on its row): runs the listener and the ItemClick event.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var handled = false;
            if (itemClickListener != null)
            {
                itemClickListener.OnItemClick(this, view, position, id);
                handled = true;
            }
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, view, position, id));
                handled = true;
            }
            return handled;
        }

        internal void FireSelected(int position)
        {
            if (position < 0)
            {
                itemSelectedListener?.OnNothingSelected(this);
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
                return;
            }
            var view = SelectedView;
            var id = RawAdapter?.GetItemId(position) ?? position;
            itemSelectedListener?.OnItemSelected(this, view, position, id);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemLongClickListener : IJavaObject
        {
        }

        public interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
            {
                Handled = handled;
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public bool Handled { get; set; }
            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; private set; }
        }
    }

    /// <summary>An adapter view that shows one child per adapter item, asking the adapter for each item view.</summary>
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter;
        Observer observer;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual T Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter != null && observer != null)
                    adapter.UnregisterDataSetObserver(observer);
                adapter = value;
                if (adapter != null)
                    adapter.RegisterDataSetObserver(observer ?? (observer = new Observer(this)));
                RefreshItems();
            }
        }

        internal override IAdapter RawAdapter { get { return adapter; } }

        internal virtual int ItemChildCount { get { return ChildCount; } }

        /// <summary>Rebuilds the item views from the adapter.</summary>
        internal virtual void RefreshItems()
        {
            var first = FirstItemChild;
            var old = new List<View>();
            for (var i = ItemChildCount - 1; i >= 0; i--)
            {
                var child = GetChildAt(first + i);
                old.Insert(0, child);
                RemoveViewAt(first + i);
            }
            if (adapter != null)
            {
                for (var i = 0; i < adapter.Count; i++)
                {
                    var convert = i < old.Count && adapter.GetItemViewType(i) >= 0 && adapter.ViewTypeCount == 1 ? old[i] : null;
                    var view = ItemView(i, convert);
                    if (view == null)
                        continue;
                    if (view.Parent is ViewGroup p)
                        p.RemoveView(view);
                    AddView(view, first + i);
                    var position = i;
                    view.Click -= OnItemViewClick;
                    view.Click += OnItemViewClick;
                }
            }
            if (EmptyView != null)
                EmptyView.Visibility = adapter == null || adapter.IsEmpty ? ViewStates.Visible : ViewStates.Gone;
        }

        internal virtual View ItemView(int position, View convertView)
        {
            return adapter.GetView(position, convertView, this);
        }

        void OnItemViewClick(object sender, EventArgs e)
        {
            var view = (View)sender;
            // Positions here leave out header views, since FirstItemChild is subtracted. On
            // Android a ListView with headers reports positions that count the headers. Clicks on
            // header or footer views are never delivered here.
            var position = IndexOfChild(view) - FirstItemChild;
            if (position >= 0)
                PerformItemClick(view, position, adapter.GetItemId(position));
        }

        public override View SelectedView { get { return SelectedItemPosition < 0 ? null : GetChildAt(FirstItemChild + SelectedItemPosition); } }

        /// <summary>
        /// Only records the position; no row is scrolled to and no ItemSelected event is raised,
        /// unlike a ListView on Android, which scrolls to the item.
        /// </summary>
        public override void SetSelection(int position)
        {
            SelectedItemPosition = position;
        }

        sealed class Observer : Android.Database.DataSetObserver
        {
            readonly AdapterView<T> owner;
            public Observer(AdapterView<T> owner) { this.owner = owner; }
            public override void OnChanged() { owner.RefreshItems(); }
            public override void OnInvalidated() { owner.RefreshItems(); }
        }
    }

    public enum ScrollState
    {
        Idle = 0,
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IOnScrollListener scrollListener;
        readonly HashSet<int> checkedItems = new HashSet<int>();

        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ScrollEventArgs> Scroll;
        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        public ChoiceMode ChoiceMode { get; set; }
        public TranscriptMode TranscriptMode { get; set; }
        /// <summary>
        /// Gives the lowest checked position in any choice mode, where Android returns a position
        /// only in single-choice mode with exactly one item checked.
        /// </summary>
        public int CheckedItemPosition { get { return checkedItems.Count == 0 ? InvalidPosition : checkedItems.Min(); } }
        public void SetSelector(int resID) { }
        public void SetSelector(Android.Graphics.Drawables.Drawable sel) { }

        /// <summary>
        /// Records the check even when ChoiceMode is None, where Android ignores the call. Single
        /// mode keeps at most one position, because a true value first clears the others.
        /// </summary>
        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.Single && value)
                checkedItems.Clear();
            if (value)
                checkedItems.Add(position);
            else
                checkedItems.Remove(position);
        }

        internal void FireScroll()
        {
            // Every item counts as visible here, so visibleItemCount equals the total. The state
            // event always reports Idle, and the listener's OnScrollStateChanged is never called.
            scrollListener?.OnScroll(this, FirstVisiblePosition, Count, Count);
            Scroll?.Invoke(this, new ScrollEventArgs(this, FirstVisiblePosition, Count, Count));
            ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, ScrollState.Idle));
        }

        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                View = view;
                FirstVisibleItem = firstVisibleItem;
                VisibleItemCount = visibleItemCount;
                TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; private set; }
            public int FirstVisibleItem { get; private set; }
            public int VisibleItemCount { get; private set; }
            public int TotalItemCount { get; private set; }
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
            {
                View = view;
                ScrollState = scrollState;
            }

            public AbsListView View { get; private set; }
            public ScrollState ScrollState { get; private set; }
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }
    }

    public enum TranscriptMode
    {
        Disabled = 0,
        Normal = 1,
    }

    public class ListView : AbsListView
    {
        readonly List<View> headers = new List<View>();
        readonly List<View> footers = new List<View>();

        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.Graphics.Drawables.Drawable Divider { get; set; }

        public override int FirstItemChild { get { return headers.Count; } }
        internal override int ItemChildCount { get { return ChildCount - headers.Count - footers.Count; } }

        public void AddHeaderView(View v) { AddHeaderView(v, null, true); }

        /// <summary>
        /// The data and isSelectable arguments are ignored. The header is inserted after earlier
        /// headers, and FirstItemChild grows by one so that item rows shift down.
        /// </summary>
        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable)
        {
            AddView(v, headers.Count);
            headers.Add(v);
        }

        public void AddFooterView(View v) { AddFooterView(v, null, true); }

        public void AddFooterView(View v, Java.Lang.Object data, bool isSelectable)
        {
            AddView(v);
            footers.Add(v);
        }
        public override void SetSelection(int position) { base.SetSelection(position); }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSpinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Shows the selected item's view only; selecting raises ItemSelected.</summary>
        internal override void RefreshItems()
        {
            RemoveAllViews();
            var a = Adapter;
            if (a == null || a.Count == 0)
            {
                if (SelectedItemPosition != InvalidPosition)
                {
                    SelectedItemPosition = InvalidPosition;
                    FireSelected(InvalidPosition);
                }
                return;
            }
            var position = Math.Max(0, Math.Min(SelectedItemPosition, a.Count - 1));
            AddView(a.GetView(position, null, this));
            if (position != SelectedItemPosition)
            {
                SelectedItemPosition = position;
                // As on Android: reported after the next layout pass, to the listener set by then.
                Post(() => FireSelected(SelectedItemPosition));
            }
        }

        public override View SelectedView { get { return ChildCount > 0 ? GetChildAt(0) : null; } }

        public override void SetSelection(int position)
        {
            if (position == SelectedItemPosition)
                return;
            SelectedItemPosition = position;
            var a = Adapter;
            RemoveAllViews();
            if (a != null && position >= 0 && position < a.Count)
                AddView(a.GetView(position, null, this));
            FireSelected(position);
        }

        /// <summary>
        /// The animate flag is ignored.
        /// </summary>
        public void SetSelection(int position, bool animate) { SetSelection(position); }
    }

    public enum SpinnerMode
    {
        Dialog = 0,
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        /// <summary>
        /// The mode argument is ignored.
        /// </summary>
        public Spinner(Context context, SpinnerMode mode) : base(context) { }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Prompt { get; set; }
        public GravityFlags Gravity { get; set; }
    }

    public interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetChildId(int groupPosition, int childPosition);
        int GetChildrenCount(int groupPosition);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        Java.Lang.Object GetGroup(int groupPosition);
        long GetGroupId(int groupPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal event EventHandler Changed;

        protected BaseExpandableListAdapter() { }
        protected BaseExpandableListAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public virtual bool IsEmpty { get { return GroupCount == 0; } }
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract int GetChildrenCount(int groupPosition);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public virtual void NotifyDataSetChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public virtual void OnGroupExpanded(int groupPosition) { }
        public virtual void OnGroupCollapsed(int groupPosition) { }
    }

    /// <summary>Shows each group's view, followed by its children's views when the group is expanded.</summary>
    public class ExpandableListView : ListView
    {
        IExpandableListAdapter expandableAdapter;
        readonly HashSet<int> expanded = new HashSet<int>();
        readonly Dictionary<View, Tuple<int, int>> positions = new Dictionary<View, Tuple<int, int>>();

        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ExpandableListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;
        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            if (expandableAdapter is BaseExpandableListAdapter oldAdapter)
                oldAdapter.Changed -= OnChanged;
            expandableAdapter = adapter;
            if (adapter is BaseExpandableListAdapter b)
                b.Changed += OnChanged;
            Rebuild();
        }

        void OnChanged(object sender, EventArgs e) { Rebuild(); }
        public bool IsGroupExpanded(int groupPosition) { return expanded.Contains(groupPosition); }

        public bool ExpandGroup(int groupPosition)
        {
            if (!expanded.Add(groupPosition))
                return false;
            (expandableAdapter as BaseExpandableListAdapter)?.OnGroupExpanded(groupPosition);
            GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
            Rebuild();
            return true;
        }

        public bool ExpandGroup(int groupPosition, bool animate) { return ExpandGroup(groupPosition); }

        public bool CollapseGroup(int groupPosition)
        {
            if (!expanded.Remove(groupPosition))
                return false;
            (expandableAdapter as BaseExpandableListAdapter)?.OnGroupCollapsed(groupPosition);
            GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
            Rebuild();
            return true;
        }

        void Rebuild()
        {
            RemoveAllViews();
            positions.Clear();
            var a = expandableAdapter;
            if (a == null)
                return;
            for (var g = 0; g < a.GroupCount; g++)
            {
                var isExpanded = expanded.Contains(g);
                Add(a.GetGroupView(g, isExpanded, null, this), g, -1);
                if (!isExpanded)
                    continue;
                var count = a.GetChildrenCount(g);
                for (var c = 0; c < count; c++)
                    Add(a.GetChildView(g, c, c == count - 1, null, this), g, c);
            }
        }

        void Add(View view, int group, int child)
        {
            if (view == null)
                return;
            AddView(view);
            positions[view] = Tuple.Create(group, child);
            view.Click += OnRowClick;
        }

        void OnRowClick(object sender, EventArgs e)
        {
            if (!positions.TryGetValue((View)sender, out var p))
                return;
            if (p.Item2 < 0)
            {
                var args = new GroupClickEventArgs(this, (View)sender, p.Item1, expandableAdapter.GetGroupId(p.Item1));
                GroupClick?.Invoke(this, args);
                // GroupClickEventArgs starts with Handled true, so with any GroupClick handler
                // attached the group toggles only if that handler sets Handled to false. With no
                // handler it always toggles.
                if (GroupClick == null || !args.Handled)
                {
                    if (IsGroupExpanded(p.Item1))
                        CollapseGroup(p.Item1);
                    else
                        ExpandGroup(p.Item1);
                }
            }
            else
            {
                ChildClick?.Invoke(this, new ChildClickEventArgs(this, (View)sender, p.Item1, p.Item2, expandableAdapter.GetChildId(p.Item1, p.Item2)));
            }
        }

        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, long id)
            {
                Parent = parent;
                ClickedView = clickedView;
                GroupPosition = groupPosition;
                Id = id;
                Handled = true;
            }

            public bool Handled { get; set; }
            public ExpandableListView Parent { get; private set; }
            public View ClickedView { get; private set; }
            public int GroupPosition { get; private set; }
            public long Id { get; private set; }
        }

        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
            {
                Parent = parent;
                ClickedView = clickedView;
                GroupPosition = groupPosition;
                ChildPosition = childPosition;
                Id = id;
                Handled = true;
            }

            public bool Handled { get; set; }
            public ExpandableListView Parent { get; private set; }
            public View ClickedView { get; private set; }
            public int GroupPosition { get; private set; }
            public int ChildPosition { get; private set; }
            public long Id { get; private set; }
        }

        public class GroupExpandEventArgs : EventArgs
        {
            public GroupExpandEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; private set; }
        }

        public class GroupCollapseEventArgs : EventArgs
        {
            public GroupCollapseEventArgs(int groupPosition) { GroupPosition = groupPosition; }
            public int GroupPosition { get; private set; }
        }
    }

    public abstract class Filter : Java.Lang.Object
    {
        protected Filter() { }
        protected Filter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);
        public virtual Java.Lang.ICharSequence ConvertResultToStringFormatted(Java.Lang.Object resultValue) { return resultValue == null ? new Java.Lang.String(string.Empty) : new Java.Lang.String(resultValue.ToString()); }

        /// <summary>
        /// Unlike Android, which runs PerformFiltering on a worker thread, both filtering and
        /// publishing run together as one queued action on the UI queue. The call returns before
        /// either has run.
        /// </summary>
        public void InvokeFilter(Java.Lang.ICharSequence constraint)
        {
            Android.App.Application.UiQueue.Post(() => PublishResults(constraint, PerformFiltering(constraint)));
        }

        public void InvokeFilter(string constraint) { InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint)); }

        public void InvokeFilter(Java.Lang.ICharSequence constraint, IFilterListener listener)
        {
            Android.App.Application.UiQueue.Post(() =>
            {
                var results = PerformFiltering(constraint);
                PublishResults(constraint, results);
                listener?.OnFilterComplete(results?.Count ?? 0);
            });
        }

        public void InvokeFilter(string constraint, IFilterListener listener) { InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint), listener); }

        public interface IFilterListener : IJavaObject
        {
            void OnFilterComplete(int count);
        }

        public class FilterResults : Java.Lang.Object
        {
            public int Count { get; set; }
            public Java.Lang.Object Values { get; set; }
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>Keeps the last text shown (Toast.LastShownText) for the host.</summary>
    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) { Context = context; }

        public static string LastShownText { get; set; }

        public Context Context { get; private set; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(context) { Text = text, Duration = duration };
        }

        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) { return MakeText(context, text?.ToString(), duration); }

        public static Toast MakeText(Context context, int resId, ToastLength duration) { return MakeText(context, context.GetString(resId), duration); }

        /// <summary>
        /// Unlike Android, which throws for a Toast not made by MakeText, this sets the text on any
        /// Toast.
        /// </summary>
        public void SetText(string s) { Text = s; }
        public void SetText(int resId) { Text = Context.GetString(resId); }

        /// <summary>
        /// Nothing is displayed and no duration is applied; only the text is recorded. When Text is
        /// null, the text of a TextView set as View is used instead.
        /// </summary>
        public virtual void Show()
        {
            LastShownText = Text ?? (View as TextView)?.Text;
        }

        /// <summary>
        /// Does nothing in this stub.
        /// </summary>
        public virtual void Cancel() { }
    }

    public class PopupMenu : Java.Lang.Object
    {
        IOnMenuItemClickListener listener;

        public PopupMenu(Context context, View anchor)
        {
            Context = context;
            Anchor = anchor;
            Menu = new Android.Views.Menu(context);
        }

        /// <summary>
        /// The gravity argument is ignored, so Gravity stays at its default, unlike Android, which
        /// applies it.
        /// </summary>
        public PopupMenu(Context context, View anchor, GravityFlags gravity) : this(context, anchor) { }

        /// <summary>The popup menu now showing, if any.</summary>
        public static PopupMenu Showing { get; private set; }

        public Context Context { get; private set; }
        public View Anchor { get; private set; }
        public IMenu Menu { get; private set; }
        public MenuInflater MenuInflater { get { return new MenuInflater(Context); } }
        public GravityFlags Gravity { get; set; }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public event EventHandler<DismissEventArgs> DismissEvent;

        public void Inflate(int menuRes) { MenuInflater.Inflate(menuRes, Menu); }
        /// <summary>
        /// Nothing is displayed; the menu only becomes the value of Showing until Dismiss is
        /// called.
        /// </summary>
        public void Show() { Showing = this; }

        public void Dismiss()
        {
            if (Showing == this)
                Showing = null;
            DismissEvent?.Invoke(this, new DismissEventArgs(this));
        }

        /// <summary>Clicks an item (as a tap on it): runs the listener and the MenuItemClick event, then dismisses.</summary>
        public bool PerformItemClick(IMenuItem item)
        {
            var handled = listener != null && listener.OnMenuItemClick(item);
            if (MenuItemClick != null)
            {
                var args = new MenuItemClickEventArgs(true, item);
                MenuItemClick(this, args);
                handled |= args.Handled;
            }
            Dismiss();
            return handled;
        }

        public interface IOnMenuItemClickListener : IJavaObject
        {
            bool OnMenuItemClick(IMenuItem item);
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }
            public IMenuItem Item { get; private set; }
        }

        public class DismissEventArgs : EventArgs
        {
            public DismissEventArgs(PopupMenu menu) { Menu = menu; }
            public PopupMenu Menu { get; private set; }
        }
    }

    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow() { }
        /// <summary>
        /// The context is ignored.
        /// </summary>
        public PopupWindow(Context context) { }
        public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }

        public PopupWindow(View contentView, int width, int height, bool focusable)
        {
            ContentView = contentView;
            Width = width;
            Height = height;
            Focusable = focusable;
        }

        public PopupWindow(int width, int height) { Width = width; Height = height; }

        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool IsShowing { get; private set; }
        public event EventHandler DismissEvent;

        /// <summary>
        /// Both do nothing in this stub.
        /// </summary>
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background) { }
        public void Update() { }

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
