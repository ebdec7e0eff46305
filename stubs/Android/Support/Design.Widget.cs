// Stand-in for the Android Support Design library (plain host stand-in): tabs kept in a tab strip with the selected one, snackbars shown as a view in the content until dismissed, and the coordinator, app bar, text input and floating button layouts as plain views.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    using View = Android.Views.View;

    public class TabLayout : HorizontalScrollView
    {
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;

        readonly List<Tab> tabs = new List<Tab>();
        readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener>();
        readonly LinearLayout strip;
        Tab selectedTab;
        Android.Support.V4.View.ViewPager viewPager;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            strip = new LinearLayout(context);
            AddView(strip);
        }

        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            strip = new LinearLayout(Context);
            AddView(strip);
        }

        public int TabCount => tabs.Count;
        public int SelectedTabPosition => selectedTab?.Position ?? -1;
        /// <summary>
        /// Stored only: tabs are laid out the same way in either mode. The support TabLayout
        /// instead switches between fixed equal-width tabs and a scrollable strip.
        /// </summary>
        public int TabMode { get; set; } = ModeFixed;

        public Tab NewTab()
        {
            return new Tab(this);
        }

        public void AddTab(Tab tab)
        {
            AddTab(tab, tabs.Count, tabs.Count == 0);
        }

        public void AddTab(Tab tab, bool setSelected)
        {
            AddTab(tab, tabs.Count, setSelected);
        }

        public void AddTab(Tab tab, int position)
        {
            AddTab(tab, position, tabs.Count == 0);
        }

        public void AddTab(Tab tab, int position, bool setSelected)
        {
            tabs.Insert(position, tab);
            strip.AddView(tab.View, position, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent));
            if (setSelected)
            {
                tab.Select();
            }
        }

        public void RemoveAllTabs()
        {
            tabs.Clear();
            strip.RemoveAllViews();
            selectedTab = null;
        }

        public Tab GetTabAt(int index)
        {
            return index >= 0 && index < tabs.Count ? tabs[index] : null;
        }

        public void AddOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            listeners.Add(listener);
        }

        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            listeners.Remove(listener);
        }

        public void ClearOnTabSelectedListeners()
        {
            listeners.Clear();
        }

        public void SetOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            listeners.Clear();
            if (listener != null)
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Empty body, so the height is ignored. The support TabLayout draws its selection
        /// indicator at this height.
        /// </summary>
        public void SetSelectedTabIndicatorHeight(int height)
        {
        }

        /// <summary>One tab per pager page, titled by the adapter; selecting a tab turns the pager, turning the pager selects the tab.</summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager pager)
        {
            viewPager = pager;
            RemoveAllTabs();
            if (pager?.Adapter == null)
            {
                return;
            }
            for (var i = 0; i < pager.Adapter.Count; i++)
            {
                AddTab(NewTab().SetText(pager.Adapter.GetPageTitleFormatted(i)), i == pager.CurrentItem);
            }
            pager.PageSelected -= OnPageSelected;
            pager.PageSelected += OnPageSelected;
            pager.AdapterDataChanged -= OnAdapterDataChanged;
            pager.AdapterDataChanged += OnAdapterDataChanged;
        }

        /// <summary>As the observer TabLayout sets on the pager's adapter: the tabs follow the adapter's pages.</summary>
        void OnAdapterDataChanged(object sender, EventArgs e)
        {
            var pager = (Android.Support.V4.View.ViewPager)sender;
            if (pager != viewPager)
            {
                return;
            }
            RemoveAllTabs();
            for (var i = 0; i < pager.Adapter.Count; i++)
            {
                AddTab(NewTab().SetText(pager.Adapter.GetPageTitleFormatted(i)), i == Math.Min(pager.CurrentItem, pager.Adapter.Count - 1));
            }
        }

        void OnPageSelected(object sender, Android.Support.V4.View.ViewPager.PageSelectedEventArgs e)
        {
            if (SelectedTabPosition != e.Position)
            {
                GetTabAt(e.Position)?.Select();
            }
        }

        internal void SelectTab(Tab tab)
        {
            if (tab == selectedTab)
            {
                if (tab != null)
                {
                    foreach (var listener in listeners.ToArray())
                    {
                        listener.OnTabReselected(tab);
                    }
                }
                return;
            }
            var old = selectedTab;
            selectedTab = tab;
            if (old != null)
            {
                old.View.Selected = false;
                foreach (var listener in listeners.ToArray())
                {
                    listener.OnTabUnselected(old);
                }
            }
            if (tab != null)
            {
                tab.View.Selected = true;
                foreach (var listener in listeners.ToArray())
                {
                    listener.OnTabSelected(tab);
                }
                if (viewPager != null && viewPager.CurrentItem != tab.Position)
                {
                    viewPager.CurrentItem = tab.Position;
                }
            }
        }

        internal int IndexOf(Tab tab)
        {
            return tabs.IndexOf(tab);
        }

        internal bool IsSelected(Tab tab)
        {
            return selectedTab == tab;
        }

        public sealed class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;
            readonly TabView view;

            internal Tab(TabLayout parent)
            {
                this.parent = parent;
                view = new TabView(parent.Context, this);
            }

            internal TabView View => view;

            public int Position => parent.IndexOf(this);
            public bool IsSelected => parent.IsSelected(this);
            public Java.Lang.Object Tag { get; private set; }

            public string Text
            {
                get { return view.TextView.Text; }
                set { view.TextView.Text = value; }
            }

            public Java.Lang.ICharSequence TextFormatted
            {
                get { return view.TextView.TextFormatted; }
                set { view.TextView.TextFormatted = value; }
            }

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public Tab SetText(Java.Lang.ICharSequence text)
            {
                TextFormatted = text ?? new Java.Lang.String(string.Empty);
                return this;
            }

            public Tab SetText(int resId)
            {
                return SetText(parent.Context.GetString(resId));
            }

            public Tab SetTag(Java.Lang.Object tag)
            {
                Tag = tag;
                return this;
            }

            /// <summary>
            /// Returns the tab without setting an icon. The support TabLayout shows the drawable on
            /// the tab.
            /// </summary>
            public Tab SetIcon(int resId)
            {
                return this;
            }

            public void Select()
            {
                parent.SelectTab(this);
            }
        }

        /// <summary>The view of a tab in the tab strip: its text, tapped to select the tab.</summary>
        public class TabView : LinearLayout
        {
            internal TabView(Context context, Tab tab) : base(context)
            {
                TextView = new TextView(context);
                AddView(TextView);
                Clickable = true;
                Click += (sender, e) => tab.Select();
            }

            internal TextView TextView { get; }
        }

        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabReselected(Tab tab);

            void OnTabSelected(Tab tab);

            void OnTabUnselected(Tab tab);
        }
    }

    /// <summary>A snackbar: its layout (message and action) is added to the nearest coordinator or content frame on Show and removed on dismiss; a timed one is dismissed on the UI queue. One shows at a time: Show dismisses the one on screen.</summary>
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        readonly ViewGroup targetParent;
        readonly SnackbarLayout layout;
        readonly TextView message;
        readonly Button action;
        static Snackbar current;

        Snackbar(ViewGroup parent, string text, int duration)
        {
            targetParent = parent;
            Duration = duration;
            var context = parent.Context;
            layout = new SnackbarLayout(context);
            message = new TextView(context) { Id = Lookup(context, "snackbar_text"), Text = text };
            action = new Button(context) { Id = Lookup(context, "snackbar_action"), Visibility = ViewStates.Gone };
            layout.AddView(message);
            layout.AddView(action);
        }

        static int Lookup(Context context, string name)
        {
            return context.Resources.GetIdentifier(name, "id", null);
        }

        public View View => layout;
        public int Duration { get; set; }
        bool IsShown => layout.Parent != null;

        public static Snackbar Make(View view, string text, int duration)
        {
            return new Snackbar(FindSuitableParent(view), text, duration);
        }

        public static Snackbar Make(View view, Java.Lang.ICharSequence text, int duration)
        {
            return Make(view, text?.ToString(), duration);
        }

        public static Snackbar Make(View view, int resId, int duration)
        {
            return Make(view, view.Resources.GetString(resId), duration);
        }

        static ViewGroup FindSuitableParent(View view)
        {
            ViewGroup fallback = null;
            while (view != null)
            {
                if (view is CoordinatorLayout coordinator)
                {
                    return coordinator;
                }
                // Keeps the innermost non-content FrameLayout as the fallback. The support
                // Snackbar overwrites its fallback at each frame up the chain, so it ends with the
                // outermost one.
                if (view is FrameLayout frame && (frame.Id == Window.IdAndroidContent || fallback == null))
                {
                    fallback = frame;
                    if (frame.Id == Window.IdAndroidContent)
                    {
                        return frame;
                    }
                }
                view = view.Parent as View;
            }
            return fallback;
        }

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            action.Text = text;
            action.Visibility = string.IsNullOrEmpty(text) || clickHandler == null ? ViewStates.Gone : ViewStates.Visible;
            // Each call adds one more click handler, so after a second SetAction a tap runs both.
            // The support Snackbar replaces its single click listener instead.
            action.Click += (sender, e) =>
            {
                clickHandler(action);
                Dismiss();
            };
            return this;
        }

        public Snackbar SetAction(string text, View.IOnClickListener listener)
        {
            return SetAction(text, listener == null ? (Action<View>)null : v => listener.OnClick(v));
        }

        public Snackbar SetActionTextColor(Android.Content.Res.ColorStateList colors)
        {
            action.SetTextColor(colors);
            return this;
        }

        public Snackbar SetActionTextColor(Android.Graphics.Color color)
        {
            action.SetTextColor(color);
            return this;
        }

        public void Show()
        {
            if (targetParent == null || IsShown)
            {
                return;
            }
            current?.Dismiss();
            current = this;
            targetParent.AddView(layout);
            if (Duration != LengthIndefinite)
            {
                layout.PostDelayed(Dismiss, Duration == LengthShort ? 1500 : 2750);
            }
        }

        public void Dismiss()
        {
            if (current == this)
            {
                current = null;
            }
            (layout.Parent as ViewGroup)?.RemoveView(layout);
        }

        public class SnackbarLayout : LinearLayout
        {
            public SnackbarLayout(Context context) : base(context)
            {
            }

            public SnackbarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }
        }

        public abstract class Callback : Java.Lang.Object
        {
            public const int DismissEventTimeout = 2;

            public virtual void OnDismissed(Snackbar transientBottomBar, int evt)
            {
            }
        }
    }

    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context)
        {
        }

        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CoordinatorLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CoordinatorLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The views that the child's layout depends on: none are tracked here.</summary>
        public IList<View> GetDependencies(View child)
        {
            return new List<View>();
        }

        public void OnMeasureChild(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            // widthUsed and heightUsed are ignored and the parent specs pass through unchanged.
            // The support CoordinatorLayout measures the child with its margins and the space
            // already used.
            child.Measure(parentWidthMeasureSpec, parentHeightMeasureSpec);
        }

        /// <summary>
        /// Empty body, so children are never positioned. The support CoordinatorLayout places them
        /// by gravity, anchors and behaviors.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public abstract class Behavior : Java.Lang.Object
        {
            protected Behavior()
            {
            }

            protected Behavior(Context context, IAttributeSet attrs)
            {
            }

            protected Behavior(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual bool LayoutDependsOn(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
            {
                return false;
            }

            public virtual bool OnDependentViewChanged(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
            {
                return false;
            }

            public virtual bool OnMeasureChild(CoordinatorLayout parent, View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
            {
                return false;
            }
        }
    }

    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context)
        {
        }

        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Always 0. The support AppBarLayout sums the heights of the children that carry scroll
        /// flags.
        /// </summary>
        public int TotalScrollRange => 0;

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public const int ScrollFlagScroll = 1;
            public const int ScrollFlagEnterAlways = 4;

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public int ScrollFlags { get; set; }
        }

        public class ScrollingViewBehavior : CoordinatorLayout.Behavior
        {
            public ScrollingViewBehavior()
            {
            }

            public ScrollingViewBehavior(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }
        }
    }

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Hint { get; set; }
        public bool HintAnimationEnabled { get; set; } = true;
        public bool ErrorEnabled { get; set; }

        public virtual Java.Lang.ICharSequence ErrorFormatted { get; set; }

        public string Error
        {
            get { return ErrorFormatted?.ToString(); }
            // Only stores the text: ErrorEnabled stays as it was and nothing is drawn. The support
            // TextInputLayout turns error display on for a non-empty error and shows it under the
            // field.
            set { ErrorFormatted = value == null ? null : new Java.Lang.String(value); }
        }

        /// <summary>The edit text inside the layout.</summary>
        public EditText EditText => FindEditText(this);

        static EditText FindEditText(ViewGroup group)
        {
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                var found = child as EditText ?? (child is ViewGroup inner ? FindEditText(inner) : null);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Empty body, so the appearance is ignored. The support TextInputLayout restyles its
        /// floating hint with it.
        /// </summary>
        public void SetHintTextAppearance(int resId)
        {
        }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void Show()
        {
            Visibility = ViewStates.Visible;
        }

        public void Hide()
        {
            Visibility = ViewStates.Gone;
        }
    }
}

namespace Android.Support.Design.Internal
{
    internal class InternalNamespace
    {
    }
}
