// Stand-in for the Android Support v4 view library (plain host stand-in): ViewPager keeps its adapter, current page and listeners and instantiates the current and neighbouring pages on the UI queue; the compat helpers pass through.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        readonly List<ItemInfo> items = new List<ItemInfo>();
        PagerAdapter adapter;
        int currentItem;
        bool populatePosted;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int OffscreenPageLimit { get; set; } = 1;
        public int PageMargin { get; set; }
        public bool IsFakeDragging { get; private set; }
        IPageTransformer pageTransformer;

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter != null)
                {
                    adapter.StartUpdate(this);
                    foreach (var item in items)
                    {
                        adapter.DestroyItem(this, item.Position, item.Object);
                    }
                    adapter.FinishUpdate(this);
                    items.Clear();
                    adapter.ViewPager = null;
                }
                adapter = value;
                currentItem = 0;
                if (adapter != null)
                {
                    adapter.ViewPager = this;
                    PostPopulate();
                }
            }
        }

        public int CurrentItem
        {
            get { return currentItem; }
            set { SetCurrentItem(value, true); }
        }

        /// <summary>Public on the pager, as in the binding; no view tree state is saved here.</summary>
        public new virtual Android.OS.IParcelable OnSaveInstanceState() { return base.OnSaveInstanceState(); }
        public new virtual void OnRestoreInstanceState(Android.OS.IParcelable state) { base.OnRestoreInstanceState(state); }

        /// <summary>
        /// smoothScroll is ignored because nothing here scrolls or animates; a change of page only
        /// dispatches page-selected and posts a populate.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0)
            {
                return;
            }
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == currentItem && items.Count > 0)
            {
                return;
            }
            if (item != currentItem)
            {
                currentItem = item;
                DispatchPageSelected(item);
            }
            PostPopulate();
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener)
        {
            listeners.Add(listener);
        }

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener)
        {
            listeners.Remove(listener);
        }

        public void ClearOnPageChangeListeners()
        {
            listeners.Clear();
        }

        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer)
        {
            // reverseDrawingOrder is ignored and the transformer is only stored, so TransformPage
            // is never called, while the support ViewPager calls it for each page as the pager
            // scrolls.
            pageTransformer = transformer;
        }

        public bool BeginFakeDrag()
        {
            IsFakeDragging = true;
            return true;
        }

        /// <summary>
        /// Does nothing, where the support ViewPager scrolls its pages by the offset during a fake
        /// drag.
        /// </summary>
        public void FakeDragBy(float xOffset)
        {
        }

        public void EndFakeDrag()
        {
            IsFakeDragging = false;
        }

        /// <summary>
        /// Pages are never positioned because this layout is empty, unlike the support ViewPager,
        /// which places each page side by side.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        void DispatchPageSelected(int position)
        {
            foreach (var listener in listeners.ToArray())
            {
                listener.OnPageSelected(position);
            }
            PageSelected?.Invoke(this, new PageSelectedEventArgs(position));
        }

        internal void PostPopulate()
        {
            if (populatePosted)
            {
                return;
            }
            populatePosted = true;
            Post(() =>
            {
                populatePosted = false;
                Populate();
            });
        }

        /// <summary>The adapter's data set changed (a TabLayout set up with this pager remakes its tabs).</summary>
        internal event EventHandler AdapterDataChanged;

        internal void DataSetChanged()
        {
            if (adapter == null)
            {
                return;
            }
            AdapterDataChanged?.Invoke(this, EventArgs.Empty);
            adapter.StartUpdate(this);
            foreach (var item in items.ToList())
            {
                var position = adapter.GetItemPosition(item.Object);
                if (position == PagerAdapter.PositionUnchanged)
                {
                    continue;
                }
                if (position == PagerAdapter.PositionNone)
                {
                    items.Remove(item);
                    adapter.DestroyItem(this, item.Position, item.Object);
                }
                else
                {
                    item.Position = position;
                }
            }
            adapter.FinishUpdate(this);
            currentItem = Math.Max(0, Math.Min(currentItem, adapter.Count - 1));
            PostPopulate();
        }

        /// <summary>Instantiates the current page and those within the offscreen limit; destroys the rest.</summary>
        void Populate()
        {
            if (adapter == null)
            {
                return;
            }
            var count = adapter.Count;
            var start = Math.Max(0, currentItem - OffscreenPageLimit);
            var end = Math.Min(count - 1, currentItem + OffscreenPageLimit);
            adapter.StartUpdate(this);
            foreach (var item in items.ToList())
            {
                if (item.Position < start || item.Position > end)
                {
                    items.Remove(item);
                    adapter.DestroyItem(this, item.Position, item.Object);
                }
            }
            for (var position = start; position <= end; position++)
            {
                if (items.All(i => i.Position != position))
                {
                    items.Add(new ItemInfo { Position = position, Object = adapter.InstantiateItem(this, position) });
                }
            }
            var current = items.FirstOrDefault(i => i.Position == currentItem);
            if (current != null)
            {
                adapter.SetPrimaryItem(this, currentItem, current.Object);
            }
            adapter.FinishUpdate(this);
        }

        sealed class ItemInfo
        {
            public int Position;
            public Java.Lang.Object Object;
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }

        public interface IPageTransformer : IJavaObject
        {
            void TransformPage(View page, float position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal ViewPager ViewPager { get; set; }

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new Java.Lang.RuntimeException("Required method instantiateItem was not overridden");
        }

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            throw new Java.Lang.RuntimeException("Required method destroyItem was not overridden");
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionUnchanged;
        }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        public string GetPageTitle(int position)
        {
            return GetPageTitleFormatted(position)?.ToString();
        }

        public virtual Android.OS.IParcelable SaveState()
        {
            return null;
        }

        public virtual void RestoreState(Android.OS.IParcelable state, Java.Lang.ClassLoader loader)
        {
        }

        public virtual void NotifyDataSetChanged()
        {
            ViewPager?.DataSetChanged();
        }
    }

    public static class ViewCompat
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, object> fitsSystemWindows = new System.Runtime.CompilerServices.ConditionalWeakTable<View, object>();

        public static bool IsLaidOut(View view)
        {
            // Judges only by size, so a view laid out at zero width and height counts as not laid
            // out, which the platform's laid-out flag would not.
            return view.Width > 0 || view.Height > 0;
        }

        public static bool GetFitsSystemWindows(View view)
        {
            // Reads only this helper's own table, filled by SetFitsSystemWindows, and never the
            // view's own fitsSystemWindows setting, such as one from layout XML, which the support
            // library would return.
            return fitsSystemWindows.TryGetValue(view, out _);
        }

        public static void SetFitsSystemWindows(View view, bool fitSystemWindows)
        {
            if (fitSystemWindows)
            {
                fitsSystemWindows.AddOrUpdate(view, null);
            }
            else
            {
                fitsSystemWindows.Remove(view);
            }
        }
    }

    public static class MotionEventCompat
    {
        public const int ActionMask = 255;
        public const int ActionPointerDown = 5;
        public const int ActionPointerUp = 6;

        public static int GetActionIndex(MotionEvent e)
        {
            return e.ActionIndex;
        }

        public static int GetPointerId(MotionEvent e, int pointerIndex)
        {
            return e.GetPointerId(pointerIndex);
        }

        public static int FindPointerIndex(MotionEvent e, int pointerId)
        {
            return e.FindPointerIndex(pointerId);
        }

        public static float GetX(MotionEvent e, int pointerIndex)
        {
            return e.GetX(pointerIndex);
        }

        public static float GetY(MotionEvent e, int pointerIndex)
        {
            return e.GetY(pointerIndex);
        }
    }

    public static class MenuItemCompat
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IMenuItem, IOnActionExpandListener> expandListeners = new System.Runtime.CompilerServices.ConditionalWeakTable<IMenuItem, IOnActionExpandListener>();

        public static IMenuItem SetOnActionExpandListener(IMenuItem item, IOnActionExpandListener listener)
        {
            // The listener is kept but never called, unlike the support library, which hands it to
            // the item so it is told of expand and collapse.
            expandListeners.AddOrUpdate(item, listener);
            return item;
        }

        public interface IOnActionExpandListener : IJavaObject
        {
            bool OnMenuItemActionCollapse(IMenuItem item);

            bool OnMenuItemActionExpand(IMenuItem item);
        }
    }

    public static class ViewConfigurationCompat
    {
        public static int GetScaledPagingTouchSlop(ViewConfiguration config)
        {
            return config.ScaledPagingTouchSlop;
        }
    }
}
