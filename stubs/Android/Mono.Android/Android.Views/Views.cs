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
        NoGravity = 0,
        AxisSpecified = 1,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        FillHorizontal = 7,
        ClipHorizontal = 8,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        FillVertical = 112,
        Center = 17,
        Fill = 119,
        ClipVertical = 128,
        RelativeLayoutDirection = 8388608,
        Start = 8388611,
        End = 8388613,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        AdjustUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        MaskState = 15,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
        MaskAdjust = 240,
        IsForwardNavigation = 256,
    }

    [Flags]
    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 2,
        NotFocusable = 8,
        NotTouchable = 16,
        KeepScreenOn = 128,
        LayoutInScreen = 256,
        LayoutNoLimits = 512,
        Fullscreen = 1024,
        ForceNotFullscreen = 2048,
        Secure = 8192,
        ShowWhenLocked = 524288,
        TurnScreenOn = 2097152,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = -2147483648,
    }

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1,
        Progress = 2,
        ActionBar = 8,
        ActionBarOverlay = 9,
        ActionModeOverlay = 10,
        ContentTransitions = 12,
    }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LightNavigationBar = 16,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096,
        LightStatusBar = 8192,
    }

    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
        Inherit = 2,
        Locale = 3,
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }

    public enum OverScrollMode
    {
        Always = 0,
        IfContentScrolls = 1,
        Never = 2,
    }

    public enum ImportantForAccessibility
    {
        Auto = 0,
        Yes = 1,
        No = 2,
        NoHideDescendants = 4,
    }

    public enum FeedbackConstants
    {
        LongPress = 0,
        VirtualKey = 1,
        KeyboardTap = 3,
        ClockTick = 4,
        ContextClick = 6,
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        HoverMove = 7,
        Scroll = 8,
        HoverEnter = 9,
        HoverExit = 10,
        Pointer1Down = 5,
        Pointer2Down = 261,
        Pointer1Up = 6,
        Pointer2Up = 262,
        PointerIndexMask = 65280,
        PointerIndexShift = 8,
        Mask = 255,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2,
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
        ShiftOn = 1,
        AltOn = 2,
        CtrlOn = 4096,
    }

    public enum Keycode
    {
        Unknown = 0,
        Home = 3,
        Back = 4,
        Num0 = 7,
        Num1 = 8,
        Num9 = 16,
        DpadUp = 19,
        DpadDown = 20,
        DpadLeft = 21,
        DpadRight = 22,
        DpadCenter = 23,
        VolumeUp = 24,
        VolumeDown = 25,
        Tab = 61,
        Space = 62,
        Enter = 66,
        Del = 67,
        Menu = 82,
        Search = 84,
        Escape = 111,
        ForwardDel = 112,
        NumpadEnter = 160,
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
        public int RepeatCount { get; set; }
        public MetaKeyStates MetaState { get; set; }
        public long EventTime { get; set; }
        public bool IsShiftPressed { get { return MetaState.HasFlag(MetaKeyStates.ShiftOn); } }
        public int UnicodeChar { get { return 0; } }

        public interface ICallback : IJavaObject
        {
            bool OnKeyDown(Keycode keyCode, KeyEvent e);
            bool OnKeyLongPress(Keycode keyCode, KeyEvent e);
            bool OnKeyMultiple(Keycode keyCode, int count, KeyEvent e);
            bool OnKeyUp(Keycode keyCode, KeyEvent e);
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
        public float RawX { get { return x; } }
        public float RawY { get { return y; } }
        public float X { get { return x; } }
        public float Y { get { return y; } }
        public int PointerCount { get { return 1; } }
        public int HistorySize { get { return 0; } }
        public MetaKeyStates MetaState { get; private set; }
        public float GetX() { return x; }
        public float GetY() { return y; }
        public float GetX(int pointerIndex) { return x; }
        public float GetY(int pointerIndex) { return y; }
        public float GetRawX(int pointerIndex) { return x; }
        public float GetRawY(int pointerIndex) { return y; }
        public int GetPointerId(int pointerIndex) { return 0; }
        public int FindPointerIndex(int pointerId) { return pointerId == 0 ? 0 : -1; }
        public void SetLocation(float x, float y) { this.x = x; this.y = y; }
        public void OffsetLocation(float deltaX, float deltaY) { x += deltaX; y += deltaY; }
        public void Recycle() { }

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
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void SetTheme(int resid) { }
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
        public void AddView(View view, ViewGroup.LayoutParams @params) { }
        public void RemoveView(View view) { }
        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) { }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public WindowManagerFlags Flags { get; set; }
        public GravityFlags Gravity { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public float DimAmount { get; set; }
        public float Alpha { get; set; } = 1f;
        public float ScreenBrightness { get; set; } = -1f;
        public int X { get; set; }
        public int Y { get; set; }
        public int WindowAnimations { get; set; }
    }

    public class Display : Java.Lang.Object
    {
        public int Width { get { return Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels; } }
        public int Height { get { return Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels; } }
        public SurfaceOrientation Rotation { get { return SurfaceOrientation.Rotation0; } }
        public void GetMetrics(DisplayMetrics outMetrics) { outMetrics.SetTo(Android.Content.Res.Resources.System.DisplayMetrics); }
        public void GetRealMetrics(DisplayMetrics outMetrics) { GetMetrics(outMetrics); }

        public void GetSize(Android.Graphics.Point outSize)
        {
            outSize.X = Width;
            outSize.Y = Height;
        }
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
        public IWindowManager WindowManager { get { return (IWindowManager)Context.GetSystemService(Context.WindowService); } }
        public int StatusBarColor { get; set; }
        public int NavigationBarColor { get; set; }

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
        public void ClearFlags(WindowManagerFlags flags) { Attributes.Flags &= ~flags; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask); }
        public void SetStatusBarColor(Android.Graphics.Color color) { StatusBarColor = color.ToArgb(); }
        public void SetNavigationBarColor(Android.Graphics.Color color) { NavigationBarColor = color.ToArgb(); }
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetGravity(GravityFlags gravity) { Attributes.Gravity = gravity; }
        public void SetDimAmount(float amount) { Attributes.DimAmount = amount; }
        public void SetWindowAnimations(int resId) { Attributes.WindowAnimations = resId; }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) { }
        public void SetBackgroundDrawableResource(int resId) { }
        public bool RequestFeature(WindowFeatures featureId) { return true; }
        public void SetTitle(Java.Lang.ICharSequence title) { }
        public void SetType(int type) { }
    }

    public interface IMenu : IJavaObject
    {
        bool HasVisibleItems { get; }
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
        void RemoveGroup(int groupId);
        void RemoveItem(int id);
        void SetGroupCheckable(int group, bool checkable, bool exclusive);
        void SetGroupEnabled(int group, bool enabled);
        void SetGroupVisible(int group, bool visible);
        int Size();
    }

    public interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
        ISubMenu SetHeaderTitle(Java.Lang.ICharSequence title);
        ISubMenu SetIcon(int iconRes);
    }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(Java.Lang.ICharSequence title);
    }

    public interface IContextMenuContextMenuInfo : IJavaObject
    {
    }

    public interface IMenuItem : IJavaObject
    {
        View ActionView { get; }
        int GroupId { get; }
        bool HasSubMenu { get; }
        Android.Graphics.Drawables.Drawable Icon { get; }
        Intent Intent { get; }
        bool IsActionViewExpanded { get; }
        bool IsCheckable { get; }
        bool IsChecked { get; }
        bool IsEnabled { get; }
        bool IsVisible { get; }
        int ItemId { get; }
        IContextMenuContextMenuInfo MenuInfo { get; }
        int Order { get; }
        ISubMenu SubMenu { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        Java.Lang.ICharSequence TitleCondensedFormatted { get; }
        bool CollapseActionView();
        bool ExpandActionView();
        IMenuItem SetActionView(View view);
        IMenuItem SetActionView(int resId);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(Android.Graphics.Drawables.Drawable icon);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIntent(Intent intent);
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetTitle(int title);
        IMenuItem SetTitleCondensed(Java.Lang.ICharSequence title);
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenuItemOnMenuItemClickListener : IJavaObject
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    public static class IMenuExtensions
    {
        public static IMenuItem Add(this IMenu menu, string title) { return menu.Add(new Java.Lang.String(title ?? string.Empty)); }
        public static IMenuItem Add(this IMenu menu, int groupId, int itemId, int order, string title) { return menu.Add(groupId, itemId, order, new Java.Lang.String(title ?? string.Empty)); }
        public static ISubMenu AddSubMenu(this IMenu menu, string title) { return menu.AddSubMenu(new Java.Lang.String(title ?? string.Empty)); }
        public static ISubMenu AddSubMenu(this IMenu menu, int groupId, int itemId, int order, string title) { return menu.AddSubMenu(groupId, itemId, order, new Java.Lang.String(title ?? string.Empty)); }
    }

    public static class IMenuItemExtensions
    {
        public static IMenuItem SetTitle(this IMenuItem item, string title) { return item.SetTitle(new Java.Lang.String(title ?? string.Empty)); }
        public static IMenuItem SetTitleCondensed(this IMenuItem item, string title) { return item.SetTitleCondensed(new Java.Lang.String(title ?? string.Empty)); }
    }

    /// <summary>A menu that keeps its items (Android's Menu constants are here too).</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        public const int None = 0;
        public const int First = 1;
        public const int CategoryContainer = 65536;
        public const int CategorySystem = 131072;
        public const int CategorySecondary = 196608;
        public const int CategoryAlternative = 262144;

        readonly List<IMenuItem> items = new List<IMenuItem>();

        public Menu(Context context) { Context = context; }

        public Context Context { get; private set; }
        public IList<IMenuItem> Items { get { return items; } }
        public bool HasVisibleItems { get { return items.Any(i => i.IsVisible); } }

        public IMenuItem Add(Java.Lang.ICharSequence title) { return Add(0, 0, 0, title); }
        public IMenuItem Add(int titleRes) { return Add(0, 0, 0, titleRes); }
        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) { return Add(groupId, itemId, order, new Java.Lang.String(Context.GetString(titleRes))); }

        public IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title)
        {
            var item = new MenuItem(Context, groupId, itemId, order, title, null);
            items.Add(item);
            return item;
        }

        public ISubMenu AddSubMenu(Java.Lang.ICharSequence title) { return AddSubMenu(0, 0, 0, title); }

        public ISubMenu AddSubMenu(int groupId, int itemId, int order, Java.Lang.ICharSequence title)
        {
            var sub = new SubMenu(Context);
            var item = new MenuItem(Context, groupId, itemId, order, title, sub);
            sub.Item = item;
            items.Add(item);
            return sub;
        }

        public void Clear() { items.Clear(); }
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
        public void RemoveGroup(int groupId) { items.RemoveAll(i => i.GroupId == groupId); }
        public void RemoveItem(int id) { items.RemoveAll(i => i.ItemId == id); }
        public void SetGroupCheckable(int group, bool checkable, bool exclusive) { foreach (var i in items.Where(i => i.GroupId == group)) i.SetCheckable(checkable); }
        public void SetGroupEnabled(int group, bool enabled) { foreach (var i in items.Where(i => i.GroupId == group)) i.SetEnabled(enabled); }
        public void SetGroupVisible(int group, bool visible) { foreach (var i in items.Where(i => i.GroupId == group)) i.SetVisible(visible); }
        public int Size() { return items.Count; }

        sealed class SubMenu : Menu, ISubMenu
        {
            public SubMenu(Context context) : base(context) { }
            public IMenuItem Item { get; set; }
            public ISubMenu SetHeaderTitle(Java.Lang.ICharSequence title) { return this; }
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
        public bool HasSubMenu { get { return SubMenu != null; } }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }
        public Intent Intent { get; private set; }
        public bool IsActionViewExpanded { get; private set; }
        public bool IsCheckable { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsEnabled { get; private set; } = true;
        public bool IsVisible { get; private set; } = true;
        public int ItemId { get; private set; }
        public IContextMenuContextMenuInfo MenuInfo { get { return null; } }
        public int Order { get; private set; }
        public ISubMenu SubMenu { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted { get; private set; }
        public Java.Lang.ICharSequence TitleCondensedFormatted { get; private set; }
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
        public IMenuItem SetIntent(Intent intent) { Intent = intent; return this; }
        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener) { clickListener = menuItemClickListener; return this; }
        public void SetShowAsAction(ShowAsAction actionEnum) { ShowAsAction = actionEnum; }
        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) { ShowAsAction = actionEnum; return this; }
        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { TitleFormatted = title; return this; }
        public IMenuItem SetTitle(int title) { TitleFormatted = new Java.Lang.String(context.GetString(title)); return this; }
        public IMenuItem SetTitleCondensed(Java.Lang.ICharSequence title) { TitleCondensedFormatted = title; return this; }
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

        public bool IsAlive { get { return true; } }

        public event EventHandler GlobalLayout
        {
            add { globalLayout += value; Schedule(); }
            remove { globalLayout -= value; }
        }

        public event EventHandler<PreDrawEventArgs> PreDraw
        {
            add { preDraw += value; Schedule(); }
            remove { preDraw -= value; }
        }

        public event EventHandler ScrollChanged;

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
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) { globalLayoutListeners.Remove(victim); }
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim) { globalLayoutListeners.Remove(victim); }
        public void AddOnPreDrawListener(IOnPreDrawListener listener) { preDrawListeners.Add(listener); Schedule(); }
        public void RemoveOnPreDrawListener(IOnPreDrawListener victim) { preDrawListeners.Remove(victim); }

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
        public ViewPropertyAnimator AlphaBy(float value) { return Change(() => view.Alpha += value); }
        public ViewPropertyAnimator TranslationX(float value) { return Change(() => view.TranslationX = value); }
        public ViewPropertyAnimator TranslationY(float value) { return Change(() => view.TranslationY = value); }
        public ViewPropertyAnimator TranslationXBy(float value) { return Change(() => view.TranslationX += value); }
        public ViewPropertyAnimator TranslationYBy(float value) { return Change(() => view.TranslationY += value); }
        public ViewPropertyAnimator TranslationZ(float value) { return Change(() => view.TranslationZ = value); }
        public ViewPropertyAnimator X(float value) { return Change(() => view.X = value); }
        public ViewPropertyAnimator Y(float value) { return Change(() => view.Y = value); }
        public ViewPropertyAnimator ScaleX(float value) { return Change(() => view.ScaleX = value); }
        public ViewPropertyAnimator ScaleY(float value) { return Change(() => view.ScaleY = value); }
        public ViewPropertyAnimator Rotation(float value) { return Change(() => view.Rotation = value); }
        public ViewPropertyAnimator RotationBy(float value) { return Change(() => view.Rotation += value); }
        public ViewPropertyAnimator SetDuration(long duration) { return this; }
        public ViewPropertyAnimator SetStartDelay(long delay) { return this; }
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) { return this; }
        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener listener) { this.listener = listener; return this; }
        public ViewPropertyAnimator SetUpdateListener(Android.Animation.ValueAnimator.IAnimatorUpdateListener listener) { return this; }
        public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable runnable) { startAction = runnable.Run; return this; }
        public ViewPropertyAnimator WithStartAction(Action action) { startAction = action; return this; }
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { endAction = runnable.Run; return this; }
        public ViewPropertyAnimator WithEndAction(Action action) { endAction = action; return this; }
        public ViewPropertyAnimator WithLayer() { return this; }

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

        public bool IsLongpressEnabled { get; set; } = true;

        public void SetOnDoubleTapListener(IOnDoubleTapListener onDoubleTapListener) { }

        public virtual bool OnTouchEvent(MotionEvent ev)
        {
            if (ev == null || listener == null)
                return false;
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
            bool OnDoubleTapEvent(MotionEvent e);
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
            public virtual bool OnDoubleTapEvent(MotionEvent e) { return false; }
            public virtual bool OnSingleTapConfirmed(MotionEvent e) { return false; }
        }
    }

    public class ViewConfiguration : Java.Lang.Object
    {
        public static ViewConfiguration Get(Context context) { return new ViewConfiguration(); }
        public static int LongPressTimeout { get { return 500; } }
        public static int TapTimeout { get { return 100; } }
        public static int DoubleTapTimeout { get { return 300; } }
        public static int TouchSlop { get { return 8; } }
        public int ScaledTouchSlop { get { return 8; } }
        public int ScaledPagingTouchSlop { get { return 16; } }
        public int ScaledDoubleTapSlop { get { return 100; } }
        public int ScaledMinimumFlingVelocity { get { return 50; } }
        public int ScaledMaximumFlingVelocity { get { return 8000; } }
        public bool HasPermanentMenuKey { get { return false; } }
    }

    public sealed class VelocityTracker : Java.Lang.Object
    {
        public static VelocityTracker Obtain() { return new VelocityTracker(); }
        public float XVelocity { get { return 0f; } }
        public float YVelocity { get { return 0f; } }
        public void AddMovement(MotionEvent e) { }
        public void ComputeCurrentVelocity(int units) { }
        public void ComputeCurrentVelocity(int units, float maxVelocity) { }
        public float GetXVelocity(int id) { return 0f; }
        public float GetYVelocity(int id) { return 0f; }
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
