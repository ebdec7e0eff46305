// Stand-in for the Android Support v4 widgets (plain host stand-in): the drawer layout keeps which drawer is open (a closed drawer is invisible), the refresh layout keeps its refreshing state and listener, the nested scroll view is a frame.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        public const int LockModeLockedOpen = 2;

        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        readonly Dictionary<View, bool> settling = new Dictionary<View, bool>();
        IDrawerListener drawerListener;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int DrawerLockMode { get; private set; }

        public int ScrimColor { get; private set; }

        public void SetDrawerLockMode(int lockMode)
        {
            DrawerLockMode = lockMode;
            if (lockMode == LockModeLockedOpen)
            {
                // Only the drawer at the left edge is opened, while the support DrawerLayout
                // applies the lock to the drawers at both edges.
                OpenDrawer((int)GravityFlags.Left);
            }
            else if (lockMode == LockModeLockedClosed)
            {
                CloseDrawers();
            }
        }

        public void SetScrimColor(int color)
        {
            ScrimColor = color;
        }

        public void SetScrimColor(Android.Graphics.Color color)
        {
            ScrimColor = color.ToArgb();
        }

        public void AddDrawerListener(IDrawerListener listener)
        {
            listeners.Add(listener);
        }

        public void SetDrawerListener(IDrawerListener listener)
        {
            if (drawerListener != null)
            {
                listeners.Remove(drawerListener);
            }
            drawerListener = listener;
            if (listener != null)
            {
                listeners.Add(listener);
            }
        }

        static bool IsStart(int gravity)
        {
            return (gravity & 0x7) == (int)GravityFlags.Left;
        }

        /// <summary>The child laid out as the drawer at that edge (android:layout_gravity start/left or end/right).</summary>
        View FindDrawer(int gravity)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                var childGravity = (child.LayoutParameters as LayoutParams)?.Gravity ?? 0;
                if (childGravity != 0 && IsStart(childGravity) == IsStart(gravity))
                {
                    return child;
                }
            }
            return null;
        }

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, index, @params);
            if (((@params as LayoutParams)?.Gravity ?? 0) != 0)
            {
                child.Visibility = ViewStates.Invisible;
            }
        }

        public bool IsDrawerOpen(int drawerGravity)
        {
            var drawer = FindDrawer(drawerGravity);
            return drawer != null && drawer.Visibility == ViewStates.Visible;
        }

        public bool IsDrawerOpen(View drawer)
        {
            return drawer.Visibility == ViewStates.Visible;
        }

        public void OpenDrawer(int gravity)
        {
            var drawer = FindDrawer(gravity);
            if (drawer != null)
            {
                OpenDrawer(drawer);
            }
        }

        public void OpenDrawer(View drawer)
        {
            Settle(drawer, true);
        }

        public void CloseDrawer(int gravity)
        {
            var drawer = FindDrawer(gravity);
            if (drawer != null)
            {
                CloseDrawer(drawer);
            }
        }

        public void CloseDrawer(View drawer)
        {
            if (DrawerLockMode != LockModeLockedOpen)
            {
                Settle(drawer, false);
            }
        }

        /// <summary>As on a device, the drawer slides and settles after the current event's handlers have run: only then is it open (IsDrawerOpen) and are its listeners told; the last open or close asked wins.</summary>
        void Settle(View drawer, bool open)
        {
            if (!settling.ContainsKey(drawer))
            {
                Post(() =>
                {
                    var opened = settling[drawer];
                    settling.Remove(drawer);
                    if (opened == (drawer.Visibility == ViewStates.Visible))
                    {
                        return;
                    }
                    drawer.Visibility = opened ? ViewStates.Visible : ViewStates.Invisible;
                    // Listeners get one slide call at 0 or 1 and never hear of drag state changes,
                    // unlike the support layout, which reports slide offsets as the drawer moves
                    // and calls OnDrawerStateChanged.
                    foreach (var listener in listeners.ToArray())
                    {
                        listener.OnDrawerSlide(drawer, opened ? 1f : 0f);
                        if (opened)
                        {
                            listener.OnDrawerOpened(drawer);
                        }
                        else
                        {
                            listener.OnDrawerClosed(drawer);
                        }
                    }
                });
            }
            settling[drawer] = open;
        }

        public void CloseDrawers()
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (((child.LayoutParameters as LayoutParams)?.Gravity ?? 0) != 0)
                {
                    CloseDrawer(child);
                }
            }
        }

        /// <summary>
        /// Children are never positioned because this layout is empty.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Context, attrs);
        }

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(View drawerView);

            void OnDrawerOpened(View drawerView);

            void OnDrawerSlide(View drawerView, float slideOffset);

            void OnDrawerStateChanged(int newState);
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                switch (attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "layout_gravity"))
                {
                    case "start":
                    case "left":
                        Gravity = (int)GravityFlags.Left;
                        break;
                    case "end":
                    case "right":
                        Gravity = (int)GravityFlags.Right;
                        break;
                }
            }

            public int Gravity { get; set; }
        }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        IOnRefreshListener refreshListener;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Refreshing { get; set; }

        public void SetOnRefreshListener(IOnRefreshListener listener)
        {
            // The listener is stored but never called, as this layout handles no swipe gesture,
            // and Refreshing is a plain flag that shows nothing.
            refreshListener = listener;
        }

        public void SetColorSchemeColors(params int[] colors)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public interface IOnRefreshListener : IJavaObject
        {
            void OnRefresh();
        }
    }

    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SmoothScrollTo(int x, int y)
        {
            // Jumps straight to the position, where the support view animates the scroll.
            ScrollTo(x, y);
        }
    }
}
