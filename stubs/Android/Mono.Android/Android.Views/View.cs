// Stand-in for Mono.Android (plain host stand-in): Android.Views.View and ViewGroup (id, visibility, state, listeners and events, children, layout params).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    public class View : Java.Lang.Object, KeyEvent.ICallback
    {
        public const int NoId = -1;

        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;
        IOnFocusChangeListener focusChangeListener;
        IOnKeyListener keyListener;
        readonly List<IOnLayoutChangeListener> layoutChangeListeners = new List<IOnLayoutChangeListener>();
        Dictionary<int, Java.Lang.Object> keyedTags;
        ViewTreeObserver observer;
        ViewStates visibility;
        bool enabled = true;
        int left, top, right, bottom, measuredWidth, measuredHeight;

        public View(Context context)
        {
            Context = context;
            Id = NoId;
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
            if (attrs == null)
                return;
            // Only id, visibility, enabled, clickable, tag and contentDescription are read here.
            // Android also reads padding, background, focusability, alpha and the rest, which stay
            // at their defaults in this stub.
            var id = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "id");
            if (id != null)
                Id = XmlAttributeSet.IdValue(id);
            switch (attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "visibility"))
            {
                case "gone": visibility = ViewStates.Gone; break;
                case "invisible": visibility = ViewStates.Invisible; break;
            }
            enabled = attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "enabled", true);
            Clickable = attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "clickable", false);
            var tag = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "tag");
            if (tag != null)
                Tag = Android.Content.Res.Resources.ResolveText(tag);
            var description = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "contentDescription");
            if (description != null)
                ContentDescription = Android.Content.Res.Resources.ResolveText(description);
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Context = Android.App.Application.Context;
            Id = NoId;
        }

        public Context Context { get; private set; }
        public Android.Content.Res.Resources Resources { get { return Context?.Resources ?? Android.Content.Res.Resources.System; } }
        public virtual int Id { get; set; }
        public IViewParent Parent { get; internal set; }
        public View RootView { get { var v = this; while (v.Parent is View p) v = p; return v; } }
        /// <summary>
        /// Handler is never null here, even for a detached view. Android's Handler is null until
        /// the view is attached to a window.
        /// </summary>
        public Android.OS.Handler Handler { get; } = new Android.OS.Handler();
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public string ContentDescription { get; set; }
        public ViewTreeObserver ViewTreeObserver { get { return observer ?? (observer = new ViewTreeObserver()); } }
        public virtual bool Clickable { get; set; }
        public virtual bool LongClickable { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public virtual bool Activated { get; set; }
        public virtual bool SaveEnabled { get; set; } = true;
        public virtual bool DrawingCacheEnabled { get; set; }

        /// <summary>What the view shows: an image view's bitmap, else a blank bitmap of the view's size.</summary>
        public Android.Graphics.Bitmap DrawingCache
        {
            get
            {
                if (!DrawingCacheEnabled)
                    return null;
                var image = this as Android.Widget.ImageView;
                return image?.Bitmap ?? (image?.Drawable as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap ?? Android.Graphics.Bitmap.FromData(null, Width, Height);
            }
        }

        public virtual bool VerticalScrollBarEnabled { get; set; }
        public virtual bool KeepScreenOn { get; set; }
        public virtual float Alpha { get; set; } = 1f;
        public virtual float TranslationX { get; set; }
        public virtual float TranslationY { get; set; }
        public virtual float TranslationZ { get; set; }
        public virtual float ScaleX { get; set; } = 1f;
        public virtual float ScaleY { get; set; } = 1f;
        public virtual float Rotation { get; set; }
        public virtual float X { get { return left + TranslationX; } set { TranslationX = value - left; } }
        public virtual float Y { get { return top + TranslationY; } set { TranslationY = value - top; } }
        public float GetX() { return X; }
        public float GetY() { return Y; }
        public void SetX(float x) { X = x; }
        public void SetY(float y) { Y = y; }
        public int Left { get { return left; } set { left = value; } }
        public int Top { get { return top; } set { top = value; } }
        public int Right { get { return right; } set { right = value; } }
        public int Bottom { get { return bottom; } set { bottom = value; } }
        public int Width { get { return right - left; } }
        public int Height { get { return bottom - top; } }
        public int MeasuredWidth { get { return measuredWidth; } }
        public int MeasuredHeight { get { return measuredHeight; } }
        /// <summary>
        /// There are no state bits here; Android sets high bits when the measured size was too
        /// small.
        /// </summary>
        public int MeasuredHeightAndState { get { return measuredHeight; } }
        public virtual int MinimumWidth { get; set; }
        public virtual int MinimumHeight { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public virtual int ScrollX { get; set; }
        public virtual int ScrollY { get; set; }
        public virtual LayoutDirection LayoutDirection { get; set; }
        public virtual TextAlignment TextAlignment { get; set; }
        public virtual OverScrollMode OverScrollMode { get; set; }
        public virtual ImportantForAccessibility ImportantForAccessibility { get; set; }
        public virtual Android.Graphics.Drawables.Drawable Background { get; set; }
        public virtual Android.Graphics.Drawables.Drawable Foreground { get; set; }
        public virtual GravityFlags ForegroundGravity { get; set; }
        public void SetForegroundGravity(GravityFlags gravity) { ForegroundGravity = gravity; }
        public virtual Android.Views.Animations.Animation Animation { get; set; }
        /// <summary>
        /// WindowToken is always null and IsLaidOut always true here. Android reports the window
        /// token once the view is attached, and reports IsLaidOut only after a first layout.
        /// </summary>
        public Android.OS.IBinder WindowToken { get { return null; } }
        public bool IsInEditMode { get { return false; } }
        public bool IsLaidOut { get { return true; } }
        public bool HasFocus { get { return IsFocused; } }
        public bool IsFocused { get; private set; }

        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public ViewStates Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value)
                    return;
                visibility = value;
                // Only this view's OnVisibilityChanged runs here; Android also passes the change
                // to every descendant.
                OnVisibilityChanged(this, value);
            }
        }

        public bool IsShown
        {
            get
            {
                // A view whose parent chain never reaches a window still counts as shown here;
                // Android returns false for it.
                for (var v = this; v != null; v = v.Parent as View)
                    if (v.visibility != ViewStates.Visible)
                        return false;
                return true;
            }
        }

        public void SetTag(int key, Java.Lang.Object tag)
        {
            (keyedTags ?? (keyedTags = new Dictionary<int, Java.Lang.Object>()))[key] = tag;
        }

        public virtual View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return FindViewById(id) as T;
        }

        internal virtual View FindViewTraversal(int id)
        {
            return id == Id && id != NoId ? this : null;
        }

        public View FindViewWithTag(Java.Lang.Object tag)
        {
            return FindViewWithTagTraversal(tag);
        }

        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            return tag != null && Equals(tag, Tag) ? this : null;
        }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        /// <summary>
        /// This does nothing here, so Background keeps its value; Android sets a color drawable as
        /// the background.
        /// </summary>
        public virtual void SetBackgroundColor(Android.Graphics.Color color) { }
        public virtual void SetBackgroundResource(int resid) { Background = resid == 0 ? null : Resources.GetDrawable(resid); }
        public virtual void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background) { Background = background; }
        public void SetMinimumHeight(int minHeight) { MinimumHeight = minHeight; }

        public virtual void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) Clickable = true; }
        public virtual void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; if (l != null) LongClickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) { touchListener = l; }
        /// <summary>
        /// The key listener is only stored: nothing here delivers key events to it.
        /// </summary>
        public void SetOnKeyListener(IOnKeyListener l) { keyListener = l; }
        public IOnFocusChangeListener OnFocusChangeListener { get { return focusChangeListener; } set { focusChangeListener = value; } }
        public void AddOnLayoutChangeListener(IOnLayoutChangeListener l) { layoutChangeListeners.Add(l); }
        public void RemoveOnLayoutChangeListener(IOnLayoutChangeListener l) { layoutChangeListeners.Remove(l); }

        EventHandler click;
        // As Xamarin's Click, a handler sets the click listener, which makes the view clickable.
        public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        public bool HasOnClickListeners { get { return clickListener != null || click != null; } }

        public virtual bool PerformClick()
        {
            if (!HasOnClickListeners)
                return false;
            clickListener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && touchListener.OnTouch(this, e))
                return true;
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                    return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Only an Up on an enabled clickable view does anything here, and other events give
            // false. Android consumes every event of a clickable view, and a disabled clickable
            // view consumes them without clicking.
            if (e != null && e.Action == MotionEventActions.Up && enabled && Clickable)
                return PerformClick();
            return false;
        }

        public bool RequestFocus() { return RequestFocus(FocusSearchDirection.Down); }
        public bool RequestFocusFromTouch() { return RequestFocus(); }

        public bool RequestFocus(FocusSearchDirection direction)
        {
            // Focus is always taken and true returned here. Android refuses, returning false, for
            // a view that is not focusable, visible and enabled.
            if (!IsFocused)
                SetFocused(true);
            return true;
        }

        public virtual void ClearFocus()
        {
            if (IsFocused)
                SetFocused(false);
        }

        void SetFocused(bool focused)
        {
            if (focused)
            {
                var focusedView = FocusedIn(RootView);
                if (focusedView != null && focusedView != this)
                    focusedView.ClearFocus();
            }
            IsFocused = focused;
            OnFocusChanged(focused, FocusSearchDirection.Down, null);
            focusChangeListener?.OnFocusChange(this, focused);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(focused));
        }

        static View FocusedIn(View v)
        {
            if (v.IsFocused)
                return v;
            if (v is ViewGroup g)
                for (var i = 0; i < g.ChildCount; i++)
                {
                    var f = FocusedIn(g.GetChildAt(i));
                    if (f != null)
                        return f;
                }
            return null;
        }

        internal View FindFocusInTree() { return FocusedIn(this); }

        public View FindFocus() { return FocusedIn(this); }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }

        public bool Post(Action action) { Android.App.Application.UiQueue.Post(action, 0, this); return true; }
        public bool Post(Java.Lang.IRunnable action) { Android.App.Application.UiQueue.Post(action.Run, 0, this, action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Android.App.Application.UiQueue.Post(action, delayMillis, this); return true; }
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) { Android.App.Application.UiQueue.Post(action.Run, delayMillis, this, action); return true; }

        /// <summary>
        /// Nothing is scheduled here: no measure, layout or draw pass follows, so sizes change only
        /// through direct Measure and Layout calls.
        /// </summary>
        public virtual void Invalidate() { }
        public virtual void RequestLayout() { }
        protected virtual void DrawableStateChanged() { }
        public virtual void Draw(Android.Graphics.Canvas canvas) { OnDraw(canvas); }
        protected virtual void OnDraw(Android.Graphics.Canvas canvas) { }
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() { OnFinishInflate(); }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
        /// <summary>
        /// This returns null here; Android's base returns an empty saved state rather than null.
        /// </summary>
        protected virtual Android.OS.IParcelable OnSaveInstanceState() { return null; }
        protected virtual void OnRestoreInstanceState(Android.OS.IParcelable state) { }

        internal void DispatchAttached()
        {
            // This runs from AddView for the added view alone, whether or not its parent is in a
            // window. Android attaches views when their tree joins a window and passes that to
            // every descendant.
            OnAttachedToWindow();
            ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
        }

        internal void DispatchDetached()
        {
            OnDetachedFromWindow();
            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { OnMeasure(widthMeasureSpec, heightMeasureSpec); }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            this.measuredWidth = measuredWidth;
            this.measuredHeight = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec)
        {
            return MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
        }

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != left || t != top || r != right || b != bottom;
            int ol = left, ot = top, or = right, ob = bottom;
            left = l;
            top = t;
            right = r;
            bottom = b;
            // OnSizeChanged runs here when any edge moves, even when the size is kept; Android
            // calls it only when the width or height changes.
            if (changed)
                OnSizeChanged(r - l, b - t, or - ol, ob - ot);
            OnLayout(changed, l, t, r, b);
            if (changed)
            {
                foreach (var listener in layoutChangeListeners.ToList())
                    listener.OnLayoutChange(this, l, t, r, b, ol, ot, or, ob);
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
            }
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        public virtual void ScrollTo(int x, int y)
        {
            // OnScrollChanged runs here even when the position is unchanged; Android returns early
            // in that case.
            int ox = ScrollX, oy = ScrollY;
            ScrollX = x;
            ScrollY = y;
            OnScrollChanged(x, y, ox, oy);
        }
        public void GetLocationOnScreen(int[] location) { GetLocationInWindow(location); }

        public void GetLocationInWindow(int[] location)
        {
            // This sums Left and Top up the parent chain, leaving out translation, scroll and the
            // window's place on screen, all of which Android includes.
            int x = 0, y = 0;
            for (var v = this; v != null; v = v.Parent as View)
            {
                x += v.left;
                y += v.top;
            }
            if (location != null && location.Length >= 2)
            {
                location[0] = x;
                location[1] = y;
            }
        }
        public event EventHandler<Android.Views.Animations.Animation.AnimationStartEventArgs> AnimationStart;
        public event EventHandler<Android.Views.Animations.Animation.AnimationEndEventArgs> AnimationEnd;

        /// <summary>The view animation runs in no time: the animation starts, and its end is reported from the UI queue after its own.</summary>
        public virtual void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            OnAnimationStart();
            animation.Start();
            Android.App.Application.UiQueue.Post(() =>
            {
                if (Animation == animation)
                    OnAnimationEnd();
            });
        }

        protected virtual void OnAnimationStart() { AnimationStart?.Invoke(this, new Android.Views.Animations.Animation.AnimationStartEventArgs(Animation)); }
        protected virtual void OnAnimationEnd() { AnimationEnd?.Invoke(this, new Android.Views.Animations.Animation.AnimationEndEventArgs(Animation)); }

        public class BaseSavedState : AbsSavedState
        {
            public BaseSavedState(Android.OS.IParcelable superState) : base(superState) { }
            public BaseSavedState(Android.OS.Parcel source) : base(source) { }
            public BaseSavedState(Android.OS.Parcel source, Java.Lang.ClassLoader loader) : base(source) { }
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) { return (size & 0x3FFFFFFF) | (int)mode; }
            public static MeasureSpecMode GetMode(int measureSpec) { return (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000)); }
            public static int GetSize(int measureSpec) { return measureSpec & 0x3FFFFFFF; }
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public interface IOnKeyListener : IJavaObject
        {
        }

        public interface IOnLayoutChangeListener : IJavaObject
        {
            void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; private set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; private set; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; private set; }
            public KeyEvent Event { get; private set; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
                OldLeft = oldLeft;
                OldTop = oldTop;
                OldRight = oldRight;
                OldBottom = oldBottom;
            }

            public int Left { get; private set; }
            public int Top { get; private set; }
            public int Right { get; private set; }
            public int Bottom { get; private set; }
            public int OldLeft { get; private set; }
            public int OldTop { get; private set; }
            public int OldRight { get; private set; }
            public int OldBottom { get; private set; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) { AttachedView = attachedView; }
            public View AttachedView { get; private set; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView) { DetachedView = detachedView; }
            public View DetachedView { get; private set; }
        }
    }

    public abstract class ViewGroup : View, IViewParent, IViewManager
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount { get { return children.Count; } }
        public DescendantFocusability DescendantFocusability { get; set; }
        public Android.Views.Animations.LayoutAnimationController LayoutAnimation { get; set; }

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public virtual View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public int IndexOfChild(View child) { return children.IndexOf(child); }

        public virtual void AddView(View child) { AddView(child, -1); }

        public virtual void AddView(View child, int index)
        {
            AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        }

        public virtual void AddView(View child, int width, int height)
        {
            var p = GenerateDefaultLayoutParams();
            p.Width = width;
            p.Height = height;
            AddView(child, -1, p);
        }

        public virtual void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null)
                throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = CheckLayoutParams(@params) ? @params : GenerateLayoutParams(@params);
            if (index < 0 || index > children.Count)
                children.Add(child);
            else
                children.Insert(index, child);
            child.Parent = this;
            OnViewAdded(child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            child.DispatchAttached();
            RequestLayout();
        }

        public virtual void RemoveView(View view)
        {
            var index = children.IndexOf(view);
            if (index >= 0)
                RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            child.Parent = null;
            OnViewRemoved(child);
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
            child.DispatchDetached();
            RequestLayout();
        }

        public virtual void RemoveAllViews()
        {
            for (var i = children.Count - 1; i >= 0; i--)
                RemoveViewAt(i);
        }

        public void RemoveAllViewsInLayout() { RemoveAllViews(); }

        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }
        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept); }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) { return false; }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Touches are not passed to children or run through OnInterceptTouchEvent here; the
            // group handles them as a plain view. Android sends them to the child under the touch
            // point.
            return base.DispatchTouchEvent(e);
        }

        protected override abstract void OnLayout(bool changed, int l, int t, int r, int b);

        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            if (childDimension >= 0)
                return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            // A wrap_content child of an unspecified spec gets AtMost with the parent's size less
            // padding here; Android keeps it unspecified. For example, spec Unspecified 500,
            // padding 20 and WrapContent give AtMost 480.
            return MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasureSpec.GetSize(spec) - padding), childDimension == LayoutParams.MatchParent ? MeasureSpec.GetMode(spec) : MeasureSpecMode.AtMost);
        }

        internal override View FindViewTraversal(int id)
        {
            var self = base.FindViewTraversal(id);
            if (self != null)
                return self;
            foreach (var c in children)
            {
                var v = c.FindViewTraversal(id);
                if (v != null)
                    return v;
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            var self = base.FindViewWithTagTraversal(tag);
            if (self != null)
                return self;
            foreach (var c in children)
            {
                var v = c.FindViewWithTagTraversal(tag);
                if (v != null)
                    return v;
            }
            return null;
        }

        /// <summary>
        /// Both methods give MarginLayoutParams here; Android's ViewGroup gives plain LayoutParams.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new MarginLayoutParams(Context, attrs); }
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) { return p; }
        protected virtual LayoutParams GenerateDefaultLayoutParams() { return new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent); }
        protected virtual bool CheckLayoutParams(LayoutParams p) { return p != null; }

        internal LayoutParams GenerateLayoutParamsFor(IAttributeSet attrs) { return GenerateLayoutParams(attrs); }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
            {
                Width = source.Width;
                Height = source.Height;
            }

            public LayoutParams(Context c, IAttributeSet attrs)
            {
                // A missing layout_width or layout_height falls back to WrapContent here; Android
                // throws for it.
                Width = XmlAttributeSet.Dimension(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_width"), WrapContent);
                Height = XmlAttributeSet.Dimension(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_height"), WrapContent);
            }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m)
                    SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }

            public MarginLayoutParams(MarginLayoutParams source) : this((LayoutParams)source) { }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs == null)
                    return;
                // Here a side's own margin wins over layout_margin, and start and end are read as
                // left and right. On Android, layout_margin wins when it is set, and start and end
                // follow the layout direction.
                var all = XmlAttributeSet.Dimension(attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_margin"), 0);
                LeftMargin = XmlAttributeSet.Dimension(attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_marginLeft") ?? attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_marginStart"), all);
                TopMargin = XmlAttributeSet.Dimension(attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_marginTop"), all);
                RightMargin = XmlAttributeSet.Dimension(attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_marginRight") ?? attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_marginEnd"), all);
                BottomMargin = XmlAttributeSet.Dimension(attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_marginBottom"), all);
            }

            protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public int MarginStart { get { return LeftMargin; } set { LeftMargin = value; } }
            public int MarginEnd { get { return RightMargin; } set { RightMargin = value; } }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; private set; }
            public View Child { get; private set; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; private set; }
            public View Child { get; private set; }
        }
    }
}
