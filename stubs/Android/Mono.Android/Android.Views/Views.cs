// Stand-in for Mono.Android (plain host stand-in): Android.Views events, menus, window, tree observer, animator and view enums.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        Fill = 119,
        Start = 8388611,
        End = 8388613,
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    [Flags]
    public enum ShowAsAction
    {
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        LayoutInScreen = 256,
        ForceNotFullscreen = 2048,
        Secure = 8192,
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
        Progress = 2,
        ActionBar = 8,
    }

    public enum LayoutDirection
    {
        Rtl = 1,
        Locale = 3,
    }

    public enum TextAlignment
    {
        Gravity = 1,
        Center = 4,
    }

    public enum DescendantFocusability
    {
    }

    public enum FocusSearchDirection
    {
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public enum OverScrollMode
    {
        Always = 0,
    }

    public enum ImportantForAccessibility
    {
        Auto = 0,
        Yes = 1,
        No = 2,
    }

    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerUp = 6,
        Scroll = 8,
        Mask = 255,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
    }

    public enum Keycode
    {
        Unknown = 0,
        Home = 3,
        Back = 4,
        Tab = 61,
        Space = 62,
        Enter = 66,
        Menu = 82,
        Search = 84,
        Escape = 111,
    }

    public class Gravity : Java.Lang.Object
    {
    }

    public abstract class AbsSavedState : Java.Lang.Object, Android.OS.IParcelable
    {
        public static readonly AbsSavedState EmptyState = new EmptyAbsSavedState();

        protected AbsSavedState(Android.OS.IParcelable superState) { SuperState = superState; }
        protected AbsSavedState(Android.OS.Parcel source) { SuperState = source?.ReadParcelable(null) as Android.OS.IParcelable; }

        public Android.OS.IParcelable SuperState { get; private set; }
        public virtual int DescribeContents() { return 0; }
        public virtual void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) { dest.WriteParcelable(SuperState, flags); }

        sealed class EmptyAbsSavedState : AbsSavedState
        {
            public EmptyAbsSavedState() : base((Android.OS.IParcelable)null) { }
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; private set; }
        public Keycode KeyCode { get; private set; }
        public MetaKeyStates MetaState { get; set; }
        public long EventTime { get; set; }

        public interface ICallback : IJavaObject
        {
        }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        public MotionEventActions Action { get; set; }
        public MotionEventActions ActionMasked { get { return Action & MotionEventActions.Mask; } }
        public int ActionIndex { get { return ((int)Action & 65280) >> 8; } }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        /// <summary>
        /// RawX returns the same stored coordinate as X. In Android, RawX is relative to the screen
        /// while X is relative to the view, so the two values differ whenever the view is not at
        /// the screen origin.
        /// </summary>
        public float RawX { get { return x; } }
        public float X { get { return x; } }
        public float Y { get { return y; } }
        public MetaKeyStates MetaState { get; private set; }
        public float GetX() { return x; }
        public float GetY() { return y; }
        /// <summary>
        /// The pointer index is ignored, and every index gives the one stored point. Android
        /// returns each pointer's own coordinates for a multi-touch event.
        /// </summary>
        public float GetX(int pointerIndex) { return x; }
        public float GetY(int pointerIndex) { return y; }
        public int GetPointerId(int pointerIndex) { return 0; }
        public int FindPointerIndex(int pointerId) { return pointerId == 0 ? 0 : -1; }
        /// <summary>
        /// Recycle does nothing in this stub. In Android it hands the event back to a shared pool,
        /// and the event must not be used afterwards.
        /// </summary>
        public void Recycle() { }

        public void GetPointerCoords(int pointerIndex, PointerCoords outPointerCoords)
        {
            outPointerCoords.X = x;
            outPointerCoords.Y = y;
        }

        public sealed class PointerCoords : Java.Lang.Object
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Size { get; set; }
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y, MetaState = metaState };
        }

        public static MotionEvent Obtain(MotionEvent other)
        {
            return Obtain(other.DownTime, other.EventTime, other.Action, other.x, other.y, other.MetaState);
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() : base(null) { }
        /// <summary>
        /// The themeResId argument is dropped, so no theme is applied. Android's
        /// ContextThemeWrapper builds its Theme from that resource.
        /// </summary>
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// SetTheme is an empty body here, unlike Android, where it changes the theme that later
        /// style lookups use.
        /// </summary>
        public virtual void SetTheme(int resid) { }
    }

    public interface IWindowManager : IViewManager
    {
    }

    sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        /// <summary>
        /// Adding or removing a view does nothing here. In Android, WindowManager.addView puts a
        /// new window on screen, and removeView takes it away.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params) { }
        public void RemoveView(View view) { }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public WindowManagerFlags Flags { get; set; }
        public GravityFlags Gravity { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public float DimAmount { get; set; }
        public float Alpha { get; set; } = 1f;
        public int X { get; set; }
        public int Y { get; set; }
        public int WindowAnimations { get; set; }
        public float HorizontalMargin { get; set; }
        public float VerticalMargin { get; set; }
    }

    /// <summary>An activity's or dialog's window: the decor view holding the content frame.</summary>
    public class Window : Java.Lang.Object
    {
        public const int IdAndroidContent = 16908290;

        readonly Android.Widget.FrameLayout decor;
        readonly Android.Widget.FrameLayout content;

        public Window(Context context)
        {
            Context = context;
            decor = new Android.Widget.FrameLayout(context);
            content = new Android.Widget.FrameLayout(context) { Id = IdAndroidContent };
            decor.AddView(content);
        }

        public Context Context { get; private set; }
        public View DecorView { get { return decor; } }
        public View CurrentFocus { get { return decor.FindFocus(); } }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public int StatusBarColor { get; set; }

        public void SetContentView(int layoutResID)
        {
            content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, content, true);
        }

        public void SetContentView(View view)
        {
            content.RemoveAllViews();
            content.AddView(view);
        }

        public View FindViewById(int id) { return decor.FindViewById(id); }
        public void SetSoftInputMode(SoftInput mode) { Attributes.SoftInputMode = mode; }
        public void AddFlags(WindowManagerFlags flags) { Attributes.Flags |= flags; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask); }
        public void SetStatusBarColor(Android.Graphics.Color color) { StatusBarColor = color.ToArgb(); }
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetDimAmount(float amount) { Attributes.DimAmount = amount; }
        /// <summary>
        /// The background drawable and resource are ignored here. Android sets them as the window's
        /// background.
        /// </summary>
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) { }
        public void SetBackgroundDrawableResource(int resId) { }
        /// <summary>
        /// The title and window type are dropped here, while Android applies them to the window.
        /// </summary>
        public void SetTitle(Java.Lang.ICharSequence title) { }
        public void SetType(int type) { }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(Java.Lang.ICharSequence title);
        IMenuItem Add(int titleRes);
        IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title);
        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
        ISubMenu AddSubMenu(Java.Lang.ICharSequence title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, Java.Lang.ICharSequence title);
        void Clear();
        void Close();
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
    }

    public static class IMenuExtensions
    {
        public static IMenuItem Add(this IMenu menu, string title) { return menu.Add(new Java.Lang.String(title ?? string.Empty)); }
        public static IMenuItem Add(this IMenu menu, int groupId, int itemId, int order, string title) { return menu.Add(groupId, itemId, order, new Java.Lang.String(title ?? string.Empty)); }
        public static ISubMenu AddSubMenu(this IMenu menu, string title) { return menu.AddSubMenu(new Java.Lang.String(title ?? string.Empty)); }
    }

    public static class IMenuItemExtensions
    {
        public static IMenuItem SetTitle(this IMenuItem item, string title) { return item.SetTitle(new Java.Lang.String(title ?? string.Empty)); }
    }

    public interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
        ISubMenu SetIcon(int iconRes);
    }

    public interface IMenuItem : IJavaObject
    {
        View ActionView { get; }
        int GroupId { get; }
        Android.Graphics.Drawables.Drawable Icon { get; }
        Intent Intent { get; }
        bool IsActionViewExpanded { get; }
        bool IsCheckable { get; }
        bool IsChecked { get; }
        bool IsEnabled { get; }
        bool IsVisible { get; }
        int ItemId { get; }
        int Order { get; }
        ISubMenu SubMenu { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool CollapseActionView();
        bool ExpandActionView();
        IMenuItem SetActionView(View view);
        IMenuItem SetActionView(int resId);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon);
        IMenuItem SetIcon(int iconRes);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetTitle(int title);
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenuItemOnMenuItemClickListener : IJavaObject
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    /// <summary>A menu that keeps its items (Android's Menu constants are here too).</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        public const int None = 0;
        public const int First = 1;

        readonly List<IMenuItem> items = new List<IMenuItem>();

        /// <summary>Makes the menus' items; the AppCompat stand-in sets its own item class here.</summary>
        public static Func<Context, int, int, int, Java.Lang.ICharSequence, ISubMenu, MenuItem> ItemFactory = (c, g, i, o, t, s) => new MenuItem(c, g, i, o, t, s);

        public Menu(Context context) { Context = context; }

        public Context Context { get; private set; }
        public IList<IMenuItem> Items { get { return items; } }

        public IMenuItem Add(Java.Lang.ICharSequence title) { return Add(0, 0, 0, title); }
        public IMenuItem Add(int titleRes) { return Add(0, 0, 0, titleRes); }
        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) { return Add(groupId, itemId, order, new Java.Lang.String(Context.GetString(titleRes))); }

        public IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title)
        {
            var item = ItemFactory(Context, groupId, itemId, order, title, null);
            items.Add(item);
            return item;
        }

        public ISubMenu AddSubMenu(Java.Lang.ICharSequence title) { return AddSubMenu(0, 0, 0, title); }

        public ISubMenu AddSubMenu(int groupId, int itemId, int order, Java.Lang.ICharSequence title)
        {
            var sub = new SubMenu(Context);
            var item = ItemFactory(Context, groupId, itemId, order, title, sub);
            sub.Item = item;
            items.Add(item);
            return sub;
        }

        public void Clear() { items.Clear(); }
        /// <summary>
        /// Close has an empty body here. In Android it closes the menu if it is open.
        /// </summary>
        public void Close() { }
        public IMenuItem FindItem(int id)
        {
            foreach (var i in items)
            {
                if (i.ItemId == id)
                    return i;
                var inSub = i.SubMenu?.FindItem(id);
                if (inSub != null)
                    return inSub;
            }
            return null;
        }

        public IMenuItem GetItem(int index) { return items[index]; }
        public int Size() { return items.Count; }

        sealed class SubMenu : Menu, ISubMenu
        {
            public SubMenu(Context context) : base(context) { }
            public IMenuItem Item { get; set; }
            /// <summary>
            /// The icon resource is ignored, and the same submenu is returned. Android sets the
            /// icon shown on the submenu's header item.
            /// </summary>
            public ISubMenu SetIcon(int iconRes) { return this; }
        }
    }

    /// <summary>A menu item that keeps what is set on it; Click runs its click listener.</summary>
    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Context context;
        IMenuItemOnMenuItemClickListener clickListener;

        public MenuItem(Context context, int groupId, int itemId, int order, Java.Lang.ICharSequence title, ISubMenu subMenu)
        {
            this.context = context;
            GroupId = groupId;
            ItemId = itemId;
            Order = order;
            TitleFormatted = title;
            SubMenu = subMenu;
        }

        public View ActionView { get; private set; }
        public int GroupId { get; private set; }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }
        public Intent Intent { get; private set; }
        public bool IsActionViewExpanded { get; private set; }
        public bool IsCheckable { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsEnabled { get; private set; } = true;
        public bool IsVisible { get; private set; } = true;
        public int ItemId { get; private set; }
        public int Order { get; private set; }
        public ISubMenu SubMenu { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted { get; private set; }
        public ShowAsAction ShowAsAction { get; private set; }

        /// <summary>Runs the item's click listener; true when it handled the click.</summary>
        public bool Click() { return clickListener != null && clickListener.OnMenuItemClick(this); }

        public bool CollapseActionView() { IsActionViewExpanded = false; return true; }
        public bool ExpandActionView() { IsActionViewExpanded = true; return true; }
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
        public IMenuItem SetActionView(int resId) { ActionView = LayoutInflater.From(context).Inflate(resId, null); return this; }
        public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes == 0 ? null : context.Resources.GetDrawable(iconRes); return this; }
        public void SetShowAsAction(ShowAsAction actionEnum) { ShowAsAction = actionEnum; }
        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { TitleFormatted = title; return this; }
        public IMenuItem SetTitle(int title) { TitleFormatted = new Java.Lang.String(context.GetString(title)); return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public override string ToString() { return TitleFormatted?.ToString(); }
    }

    public abstract class ActionMode : Java.Lang.Object
    {
        public abstract IMenu Menu { get; }
        public abstract void Finish();
        public virtual string Title { get; set; }

        public interface ICallback : IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);
            bool OnCreateActionMode(ActionMode mode, IMenu menu);
            void OnDestroyActionMode(ActionMode mode);
            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    /// <summary>Tree observer: a GlobalLayout / PreDraw subscriber is called once from the UI queue, as after the next layout pass.</summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener>();
        readonly List<IOnPreDrawListener> preDrawListeners = new List<IOnPreDrawListener>();
        EventHandler globalLayout;
        EventHandler<PreDrawEventArgs> preDraw;
        bool posted;

        /// <summary>
        /// This always reports true. An Android observer turns not alive once it is replaced, and
        /// calls on it then throw.
        /// </summary>
        public bool IsAlive { get { return true; } }

        public event EventHandler ScrollChanged;

        /// <summary>
        /// Listeners run once, from one queued callback after an add, and several adds before that
        /// callback share it. Android instead calls global layout and pre-draw listeners on every
        /// layout and draw pass until they are removed.
        /// </summary>
        void Schedule()
        {
            if (posted)
                return;
            posted = true;
            Android.App.Application.UiQueue.Post(() =>
            {
                posted = false;
                DispatchOnGlobalLayout();
                DispatchOnPreDraw();
            });
        }

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { globalLayoutListeners.Add(listener); Schedule(); }
        public void AddOnPreDrawListener(IOnPreDrawListener listener) { preDrawListeners.Add(listener); Schedule(); }

        public void DispatchOnGlobalLayout()
        {
            foreach (var l in globalLayoutListeners.ToList())
                l.OnGlobalLayout();
            globalLayout?.Invoke(this, EventArgs.Empty);
        }

        public bool DispatchOnPreDraw()
        {
            var cancel = false;
            foreach (var l in preDrawListeners.ToList())
                cancel |= !l.OnPreDraw();
            if (preDraw != null)
            {
                var args = new PreDrawEventArgs(true);
                preDraw(this, args);
                cancel |= !args.Handled;
            }
            // ScrollChanged is raised on every pre-draw dispatch in this stub. Android raises it
            // only when a view in the tree has actually scrolled.
            ScrollChanged?.Invoke(this, EventArgs.Empty);
            return cancel;
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }

        public interface IOnPreDrawListener : IJavaObject
        {
            bool OnPreDraw();
        }

        public class PreDrawEventArgs : EventArgs
        {
            public PreDrawEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }
    }

    /// <summary>Applies the target values at once (no time passes here) and runs the end action from the UI queue.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        readonly List<Action> changes = new List<Action>();
        Action startAction;
        Action endAction;
        Android.Animation.Animator.IAnimatorListener listener;

        internal ViewPropertyAnimator(View view)
        {
            this.view = view;
            Android.App.Application.UiQueue.Post(Start);
        }

        ViewPropertyAnimator Change(Action a) { changes.Add(a); return this; }

        public ViewPropertyAnimator Alpha(float value) { return Change(() => view.Alpha = value); }
        public ViewPropertyAnimator TranslationX(float value) { return Change(() => view.TranslationX = value); }
        public ViewPropertyAnimator TranslationY(float value) { return Change(() => view.TranslationY = value); }
        public ViewPropertyAnimator TranslationZ(float value) { return Change(() => view.TranslationZ = value); }
        public ViewPropertyAnimator X(float value) { return Change(() => view.X = value); }
        public ViewPropertyAnimator Y(float value) { return Change(() => view.Y = value); }
        public ViewPropertyAnimator ScaleX(float value) { return Change(() => view.ScaleX = value); }
        public ViewPropertyAnimator ScaleY(float value) { return Change(() => view.ScaleY = value); }
        public ViewPropertyAnimator Rotation(float value) { return Change(() => view.Rotation = value); }
        /// <summary>
        /// The duration is ignored, so the queued values land at once when Start runs. Android
        /// animates toward them over the duration, which is 300 ms unless set.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) { return this; }
        /// <summary>
        /// The interpolator is ignored here, since no time passes. Android uses it to shape the
        /// animation's progress.
        /// </summary>
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) { return this; }

        public void Start()
        {
            if (changes.Count == 0 && startAction == null && endAction == null && listener == null)
                return;
            var run = changes.ToList();
            changes.Clear();
            var start = startAction;
            var end = endAction;
            var l = listener;
            startAction = endAction = null;
            listener = null;
            start?.Invoke();
            l?.OnAnimationStart(null);
            foreach (var c in run)
                c();
            l?.OnAnimationEnd(null);
            end?.Invoke();
        }

        public void Cancel()
        {
            changes.Clear();
            startAction = endAction = null;
            listener?.OnAnimationCancel(null);
            listener = null;
        }
    }

    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;

        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(Context context, IOnGestureListener listener, Android.OS.Handler handler) { this.listener = listener; }

        public virtual bool OnTouchEvent(MotionEvent ev)
        {
            if (ev == null || listener == null)
                return false;
            // Only Down and Up are handled, so scroll, fling, long press, show press and double
            // tap are never reported. Android's GestureDetector raises all of these from Move,
            // timing and velocity data.
            switch (ev.ActionMasked)
            {
                case MotionEventActions.Down: return listener.OnDown(ev);
                case MotionEventActions.Up:
                    var handled = listener.OnSingleTapUp(ev);
                    if (listener is IOnDoubleTapListener dt)
                        handled |= dt.OnSingleTapConfirmed(ev);
                    return handled;
                default: return false;
            }
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) { return false; }
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) { return false; }
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) { return false; }
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) { return false; }
            public virtual bool OnDoubleTap(MotionEvent e) { return false; }
            public virtual bool OnSingleTapConfirmed(MotionEvent e) { return false; }
        }
    }

    public class ViewConfiguration : Java.Lang.Object
    {
        public static ViewConfiguration Get(Context context) { return new ViewConfiguration(); }
        /// <summary>
        /// This is a fixed value of 16. In Android, the scaled paging touch slop depends on the
        /// screen density.
        /// </summary>
        public int ScaledPagingTouchSlop { get { return 16; } }
    }

    public sealed class VelocityTracker : Java.Lang.Object
    {
        public static VelocityTracker Obtain() { return new VelocityTracker(); }
        public void Clear() { }
        public void Recycle() { }
    }

    public sealed class ViewStub : View
    {
        readonly int layout;

        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            layout = XmlAttributeSet.ResourceValue(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout"), 0);
            InflatedId = XmlAttributeSet.ResourceValue(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "inflatedId"), NoId);
            Visibility = ViewStates.Gone;
        }

        public int LayoutResource { get; set; }
        public int InflatedId { get; set; }

        public View Inflate()
        {
            var parent = (ViewGroup)Parent;
            var index = parent.IndexOfChild(this);
            var view = LayoutInflater.From(Context).Inflate(LayoutResource != 0 ? LayoutResource : layout, parent, false);
            if (InflatedId != NoId)
                view.Id = InflatedId;
            parent.RemoveViewAt(index);
            parent.AddView(view, index, LayoutParameters ?? view.LayoutParameters);
            return view;
        }
    }
}
