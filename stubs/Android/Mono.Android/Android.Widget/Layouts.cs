// Stand-in for Mono.Android (plain host stand-in): Android.Widget layouts, scroll views, image views, progress and pickers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Imitates the Android.Widget layout, scroll, image, progress, picker, radio-group and tab
    /// classes so that views can be built and exercised on a plain host without drawing or
    /// measuring. Constructors read only a few attributes from an IAttributeSet, through
    /// XmlAttributeSet. Most widget state lives in ordinary fields and properties. Setters raise
    /// their change events in process.
    /// </summary>
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum LayoutRules
    {
        Above = 2,
        AlignParentRight = 11,
        CenterHorizontal = 14,
        CenterVertical = 15,
    }

    [Flags]
    public enum ShowDividers
    {
        None = 0,
        End = 4,
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The body is empty, so children are never positioned, unlike Android, where FrameLayout
        /// places each child by its gravity; LinearLayout, RelativeLayout and the other layouts
        /// here behave the same way.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent); }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public class LinearLayout : ViewGroup
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        /// <summary>
        /// Of the XML attributes, only android:orientation="vertical" is read here, whereas
        /// Android's LinearLayout also reads gravity, weightSum and divider attributes.
        /// </summary>
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "orientation") == "vertical")
                Orientation = Orientation.Vertical;
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Orientation Orientation { get; set; }
        public ShowDividers ShowDividers { get; set; }
        public GravityFlags Gravity { get; private set; }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return Orientation == Orientation.Horizontal ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                Weight = attrs == null ? 0f : attrs.GetAttributeFloatValue(XmlAttributeSet.AndroidNs, "layout_weight", 0f);
            }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public const int True = -1;

        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public GravityFlags Gravity { get; private set; }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }

        public new class LayoutParams : MarginLayoutParams
        {
            readonly int[] rules = new int[22];

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public void AddRule(LayoutRules verb) { rules[(int)verb] = True; }
            public void AddRule(LayoutRules verb, int subject) { rules[(int)verb] = subject; }
        }
    }

    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }
        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Space : View
    {
        public Space(Context context) : base(context) { }
        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        /// <summary>
        /// This jumps straight to the target offset, unlike Android, which animates the scroll over
        /// time.
        /// </summary>
        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, l, t, oldl, oldt));
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
    }

    public class ScrollChangeEventArgs : EventArgs
    {
        public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
        {
            V = v;
            ScrollX = scrollX;
            ScrollY = scrollY;
            OldScrollX = oldScrollX;
            OldScrollY = oldScrollY;
        }

        public View V { get; private set; }
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public int OldScrollX { get; private set; }
        public int OldScrollY { get; private set; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ImageResourceId = XmlAttributeSet.ResourceValue(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "src"), 0);
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The resource id last shown (0 when the image came from elsewhere).</summary>
        public int ImageResourceId { get; private set; }
        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
        public Android.Graphics.Bitmap Bitmap { get; private set; }
        public Android.Content.Res.ColorStateList ImageTintList { get; set; }
        ScaleType scaleType = ScaleType.FitCenter;

        public virtual void SetImageResource(int resId)
        {
            ImageResourceId = resId;
            Bitmap = null;
            Drawable = resId == 0 ? null : Resources.GetDrawable(resId);
        }

        public virtual void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            ImageResourceId = 0;
            Bitmap = null;
            Drawable = drawable;
        }

        /// <summary>
        /// Drawable is left null here, unlike Android, which wraps the bitmap in a BitmapDrawable,
        /// so Drawable is non-null after this call there.
        /// </summary>
        public virtual void SetImageBitmap(Android.Graphics.Bitmap bm)
        {
            ImageResourceId = 0;
            Bitmap = bm;
            Drawable = null;
        }

        /// <summary>
        /// The URI is ignored and the Drawable and Bitmap from any earlier call stay as they were,
        /// unlike Android, which loads and shows the image at the URI.
        /// </summary>
        public virtual void SetImageURI(Android.Net.Uri uri) { ImageResourceId = 0; }
        /// <summary>
        /// All the color-filter methods ignore their arguments, unlike Android, which applies the
        /// filter when drawing.
        /// </summary>
        public void SetColorFilter(Android.Graphics.Color color) { }
        public void SetColorFilter(Android.Graphics.Color color, Android.Graphics.PorterDuff.Mode mode) { }
        public void SetColorFilter(Android.Graphics.ColorFilter cf) { }
        public void ClearColorFilter() { }

        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string name;
            ScaleType(string name) { this.name = name; }
            public static readonly ScaleType Center = new ScaleType("CENTER");
            public static readonly ScaleType FitCenter = new ScaleType("FIT_CENTER");
            public override string ToString() { return name; }
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ProgressBar : View
    {
        int progress;

        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int Max { get; set; } = 100;
        /// <summary>The theme's spinner by default (a blank drawable here).</summary>
        public Android.Graphics.Drawables.Drawable IndeterminateDrawable { get; set; } = new Android.Graphics.Drawables.ColorDrawable();

        public virtual int Progress
        {
            get { return progress; }
            set
            {
                var v = Math.Max(0, Math.Min(Max, value));
                if (v == progress)
                    return;
                progress = v;
                OnProgressSet(v);
            }
        }

        internal virtual void OnProgressSet(int value) { }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class SeekBar : AbsSeekBar
    {
        IOnSeekBarChangeListener listener;

        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// fromUser is always passed as true, even when Progress was set from code, unlike Android,
        /// which passes false for a programmatic setProgress.
        /// </summary>
        internal override void OnProgressSet(int value)
        {
            listener?.OnProgressChanged(this, value, true);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, true));
        }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; private set; }
            public int Progress { get; private set; }
            public bool FromUser { get; private set; }
        }
    }

    public class RatingBar : AbsSeekBar
    {
        float rating;

        public RatingBar(Context context) : base(context) { }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            NumStars = attrs?.GetAttributeIntValue(XmlAttributeSet.AndroidNs, "numStars", 5) ?? 5;
        }
        protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        public int NumStars { get; set; } = 5;

        /// <summary>
        /// The value is neither clamped to NumStars nor snapped to a step, and the change event
        /// always reports fromUser as true, unlike Android, which bounds the rating and reports
        /// false for programmatic changes.
        /// </summary>
        public float Rating
        {
            get { return rating; }
            set
            {
                if (rating == value)
                    return;
                rating = value;
                RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, value, true));
            }
        }

        public class RatingBarChangeEventArgs : EventArgs
        {
            public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser)
            {
                RatingBar = ratingBar;
                Rating = rating;
                FromUser = fromUser;
            }

            public RatingBar RatingBar { get; private set; }
            public float Rating { get; private set; }
            public bool FromUser { get; private set; }
        }
    }

    public class DatePicker : FrameLayout
    {
        DateTime date = DateTime.Today;

        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int Year { get { return date.Year; } }
        public int Month { get { return date.Month - 1; } }
        public int DayOfMonth { get { return date.Day; } }
        public DateTime DateTime { get { return date; } set { date = value.Date; } }
        /// <summary>
        /// These are stored but never checked, so UpdateDate and Init accept dates outside them,
        /// unlike Android, which keeps the picker's date within MinDate and MaxDate.
        /// </summary>
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public event EventHandler<DateChangedEventArgs> DateChanged;

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            date = new DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1);
            DateChanged?.Invoke(this, new DateChangedEventArgs(Year, Month, DayOfMonth));
        }

        /// <summary>
        /// The listener argument is ignored and DateChanged is not raised, unlike Android, where
        /// init registers the listener for later date changes.
        /// </summary>
        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            date = new DateTime(year, 1, 1).AddMonths(monthOfYear).AddDays(dayOfMonth - 1);
        }

        public interface IOnDateChangedListener : IJavaObject
        {
        }

        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; private set; }
            public int MonthOfYear { get; private set; }
            public int DayOfMonth { get; private set; }
        }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public class NumberPicker : LinearLayout
    {
        int value;

        public NumberPicker(Context context) : base(context) { }
        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        string[] displayed;
        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        public int Value
        {
            get { return value; }
            // The value is not clamped to MinValue and MaxValue, and ValueChanged fires on a set
            // from code, unlike Android, where setValue keeps the value in range and does not
            // notify the value-change listener.
            set
            {
                var old = this.value;
                this.value = value;
                if (old != value)
                    ValueChanged?.Invoke(this, new ValueChangeEventArgs(this, old, value));
            }
        }

        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal)
            {
                Picker = picker;
                OldVal = oldVal;
                NewVal = newVal;
            }

            public NumberPicker Picker { get; private set; }
            public int OldVal { get; private set; }
            public int NewVal { get; private set; }
        }
    }

    public class RadioGroup : LinearLayout
    {
        int checkedId = NoId;
        IOnCheckedChangeListener listener;

        public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "orientation") != "horizontal")
                Orientation = Orientation.Vertical;
        }

        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) { listener = l; }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is RadioButton rb)
            {
                rb.OnCheckedChangedInternal = OnChildChecked;
                if (rb.Checked)
                    OnChildChecked(rb, true);
            }
        }

        void OnChildChecked(CompoundButton button, bool isChecked)
        {
            if (!isChecked)
            {
                if (button.Id == checkedId)
                    SetChecked(NoId);
                return;
            }
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton other && other != button && other.Checked)
                    other.Checked = false;
            SetChecked(button.Id);
        }

        void SetChecked(int id)
        {
            if (checkedId == id)
                return;
            checkedId = id;
            listener?.OnCheckedChanged(this, id);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(this, id));
        }

        public void Check(int id)
        {
            if (FindViewById(id) is RadioButton rb)
                rb.Checked = true;
            else
                SetChecked(id);
        }

        public void ClearCheck()
        {
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton rb)
                    rb.Checked = false;
            SetChecked(NoId);
        }

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(RadioGroup group, int checkedId)
            {
                Group = group;
                CheckedId = checkedId;
            }

            public RadioGroup Group { get; private set; }
            public int CheckedId { get; private set; }
        }
    }

    public class ViewAnimator : FrameLayout
    {
        public ViewAnimator(Context context) : base(context) { }
        public ViewAnimator(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ViewFlipper : ViewAnimator
    {
        public ViewFlipper(Context context) : base(context) { }
        public ViewFlipper(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ViewSwitcher : ViewAnimator
    {
        public ViewSwitcher(Context context) : base(context) { }
        public ViewSwitcher(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> tabs = new List<TabSpec>();

        public TabHost(Context context) : base(context) { }
        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int CurrentTab { get; set; }
        public string CurrentTabTag { get { return CurrentTab < tabs.Count ? tabs[CurrentTab].Tag : null; } }
        public TabWidget TabWidget { get { return FindViewById(16908307) as TabWidget ?? FindTabWidget(this); } }

        // "@android:id/tabs" in an app layout gets an id made up for the name, so the widget is also found by its type.
        static TabWidget FindTabWidget(ViewGroup group)
        {
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                var found = child as TabWidget ?? (child is ViewGroup inner ? FindTabWidget(inner) : null);
                if (found != null)
                    return found;
            }
            return null;
        }
        public event EventHandler<TabChangeEventArgs> TabChanged;

        /// <summary>
        /// This does nothing, unlike Android, where setup must be called first to find the tab
        /// widget and tab content.
        /// </summary>
        public void Setup() { }
        public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }
        public void AddTab(TabSpec tabSpec) { tabs.Add(tabSpec); }

        public void SetCurrentTabByTag(string tag)
        {
            var index = tabs.FindIndex(t => t.Tag == tag);
            if (index < 0)
                return;
            CurrentTab = index;
            TabChanged?.Invoke(this, new TabChangeEventArgs(tag));
        }

        public sealed class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }
            public string Tag { get; private set; }
            /// <summary>
            /// The SetIndicator and SetContent overloads ignore their arguments and return the same
            /// spec, unlike Android, which records the indicator and the content view for the tab.
            /// </summary>
            public TabSpec SetIndicator(string label) { return this; }
            public TabSpec SetIndicator(View view) { return this; }
            public TabSpec SetContent(int viewId) { return this; }
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) { TabId = tabId; }
            public string TabId { get; private set; }
        }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int TabCount { get { return ChildCount; } }
    }
}
