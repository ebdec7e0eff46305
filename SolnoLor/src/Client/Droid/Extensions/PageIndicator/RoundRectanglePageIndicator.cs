/*
 * Draws a row or column of page markers for a bound ViewPager: one circle per page in the page
 * paint, plus a filled circle whose position follows the current page and, unless snapping, the
 * live scroll offset. The class listens to the pager's page-change callbacks to update its current
 * page, offset and page size, then invalidates itself to redraw. Touches on the indicator either
 * drag the pager through its fake-drag API or, on a tap, step one page left or right. Colours,
 * stroke and flags come from resource defaults overridden by CirclePageIndicator style attributes,
 * and the current page survives state saving through SavedState. SetViewPager must be called
 * before SetCurrentItem, and the pager needs an adapter first.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

using Java.Interop;
using Java.Lang;
using Math = System.Math;
using Android.Support.V4.Content;

namespace SolnoLor.Client.Droid.Extensions.PageIndicator
{
    /// <summary>
    /// Also implements IOnPageChangeListener so it can register itself on the pager and forward
    /// every callback to an optional outside listener.
    /// </summary>
    public class RoundRectanglePageIndicator : View, SolnoLor.Client.Droid.Extensions.PageIndicator.PageIndicator, ViewPager.IOnPageChangeListener
    {
        private float _recRound = 4;
        private const int Horizontal = 0;

        private const int Vertical = 1;

        /// <summary>
        /// Recomputed as half of _rectWidth on every draw, so SetRadius only lasts until the next
        /// OnDraw.
        /// </summary>
        private float _mRadius;
        private readonly Paint _mPaintPageFill;
        private readonly Paint _mPaintStroke;
        private readonly Paint mPaintFill;
        private ViewPager _mViewPager;
        private ViewPager.IOnPageChangeListener _mListener;
        private int _mCurrentPage;
        /// <summary>
        /// Page the filled circle sits on in snap mode; it changes only in OnPageSelected or on
        /// restore, never during a scroll.
        /// </summary>
        private int _mSnapPage;
        /// <summary>
        /// Pixel offset of the current scroll from OnPageScrolled; divided by _mPageSize to place
        /// the filled circle between two markers.
        /// </summary>
        private int _mCurrentOffset;
        private int _mScrollState;
        /// <summary>
        /// Pager width or height, depending on orientation; zero until measured, in which case the
        /// scroll offset is left out of the drawing.
        /// </summary>
        private int _mPageSize;
        private int _mOrientation;
        private bool _mCentered;
        private bool _mSnap;

        private const int InvalidPointer = -1;

        /// <summary>
        /// Distance a pointer must move before the indicator starts dragging the pager.
        /// </summary>
        private readonly int _mTouchSlop;
        /// <summary>
        /// X of the previous motion event for the active pointer; each move drags the pager by the
        /// difference from it.
        /// </summary>
        private float _mLastMotionX = -1;
        private int _mActivePointerId = InvalidPointer;
        private bool _mIsDragging;
        /// <summary>
        /// Divides the radius of the unfilled page circles only; at 2.0 they are drawn half the
        /// size of the filled circle.
        /// </summary>
        public float DecRadius { get; set; } =1.0f;
        public RoundRectanglePageIndicator(Context context) :
    this(context, null)
        {
        }

        public RoundRectanglePageIndicator(Context context, IAttributeSet attrs) :
            this(context, attrs, 0)
        { }
        /// <summary>
        /// Half of this becomes the circle radius in OnDraw, so it sets both marker size and
        /// spacing.
        /// </summary>
        private float _rectWidth = 35;

        private float _rectHeight = 8;
        /// <summary>
        /// Resource values supply the defaults, and any styled attribute from the XML or the
        /// CirclePageIndicator style overrides them.
        /// </summary>
        public RoundRectanglePageIndicator(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            //Load defaults from Xml.  
            var res = Resources;
            var defaultPageColor = ContextCompat.GetColor(context,Resource.Color.page_indicator_page);

            var defaultFillColor = ContextCompat.GetColor(context, Resource.Color.default_circle_indicator_fill_color);
            var defaultOrientation = res.GetInteger(Resource.Integer.default_circle_indicator_orientation);
            var defaultStrokeColor = ContextCompat.GetColor(context, Resource.Color.default_circle_indicator_stroke_color);
            var defaultStrokeWidth = res.GetDimension(Resource.Dimension.default_circle_indicator_stroke_width);
            var defaultRadius = res.GetDimension(Resource.Dimension.default_circle_indicator_radius);
            var defaultCentered = res.GetBoolean(Resource.Boolean.default_circle_indicator_centered);
            var defaultSnap = res.GetBoolean(Resource.Boolean.default_circle_indicator_snap);

            // Retrieve styles attributes 
            var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.CirclePageIndicator, defStyle, Resource.Style.Widget_CirclePageIndicator);
            _mCentered = a.GetBoolean(Resource.Styleable.CirclePageIndicator_centered, defaultCentered);
            _mOrientation = a.GetInt(Resource.Styleable.CirclePageIndicator_android_orientation, defaultOrientation);
            _mPaintPageFill = new Paint(PaintFlags.AntiAlias);
            _mPaintPageFill.SetStyle(Paint.Style.Fill);
            _mPaintPageFill.Color = a.GetColor(Resource.Styleable.CirclePageIndicator_pageColor, defaultPageColor);
            _mPaintStroke = new Paint(PaintFlags.AntiAlias);
            _mPaintStroke.SetStyle(Paint.Style.Stroke);
            _mPaintStroke.Color = a.GetColor(Resource.Styleable.CirclePageIndicator_strokeColor, defaultStrokeColor);
            _mPaintStroke.StrokeWidth = a.GetDimension(Resource.Styleable.CirclePageIndicator_strokeWidth, defaultStrokeWidth);
            mPaintFill = new Paint(PaintFlags.AntiAlias);
            mPaintFill.SetStyle(Paint.Style.Fill);
            mPaintFill.Color = a.GetColor(Resource.Styleable.CirclePageIndicator_fillColor, defaultFillColor);
            _mRadius = a.GetDimension(Resource.Styleable.CirclePageIndicator_radius, defaultRadius);
            _mSnap = a.GetBoolean(Resource.Styleable.CirclePageIndicator_snap, defaultSnap);

            // Every attribute is read before the typed array is recycled, since it can't be used
            // afterwards.
            a.Recycle();

            var configuration = ViewConfiguration.Get(context);
            // Uses the paging touch slop rather than the plain one, so small finger movement on
            // the indicator still counts as a tap.
            _mTouchSlop = ViewConfigurationCompat.GetScaledPagingTouchSlop(configuration);
        }


        public void SetCentered(
        bool centered)
        {
            _mCentered = centered;
            Invalidate();
        }


        public bool IsCentered()
        {
            return _mCentered;
        }


        public void SetPageColor(Color pageColor)
        {
            _mPaintPageFill.Color = pageColor;
            Invalidate();
        }


        public int GetPageColor()
        {
            return (int)_mPaintPageFill.Color;
        }


        public void SetFillColor(Color fillColor)
        {
            mPaintFill.Color = fillColor;
            Invalidate();
        }


        public int GetFillColor()
        {
            return (int)mPaintFill.Color;
        }


        /// <summary>
        /// Only Horizontal (0) or Vertical (1) are accepted; changing axis swaps which pager
        /// dimension counts as page size and asks for a new measure.
        /// </summary>
        public void SetOrientation(int orientation)
        {
            switch (orientation)
            {
                case Horizontal:
                case Vertical:
                    _mOrientation = orientation;
                    UpdatePageSize();
                    RequestLayout();
                    break;

                default:
                    throw new IllegalArgumentException("Orientation must be either HORIZONTAL or VERTICAL.");
            }
        }


        public int GetOrientation()
        {
            return _mOrientation;
        }


        public void SetStrokeColor(Color strokeColor)
        {
            _mPaintStroke.Color = strokeColor;
            Invalidate();
        }


        public int GetStrokeColor()
        {
            return (int)_mPaintStroke.Color;
        }


        public void SetStrokeWidth(float strokeWidth)
        {
            _mPaintStroke.StrokeWidth = strokeWidth;
            Invalidate();
        }


        public float GetStrokeWidth()
        {
            return _mPaintStroke.StrokeWidth;
        }

        public void SetWidth(float width)
        {
            _rectWidth = width;
            Invalidate();
        }

        public void SetRoundRadius(float radius)
        {
            _recRound = radius;
            Invalidate();
        }
        public void SetHeight(float height)
        {
            _rectHeight = height;
            Invalidate();
        }

        public void SetRadius(float radius)
        {
            _mRadius = radius;
            Invalidate();
        }

        public float GetRadius()
        {
            return _mRadius;
        }


        public void SetSnap(bool snap)
        {
            _mSnap = snap;
            Invalidate();
        }


        public bool IsSnap()
        {
            return _mSnap;
        }
        /// <summary>
        /// Extra gap added to the spacing between neighbouring circle centres.
        /// </summary>
        public int MarginRectangle { get => _marginRectangle; set => _marginRectangle = value; }
        /// <summary>
        /// Centres are spaced by three radii plus MarginRectangle along the long axis; the filled
        /// circle is drawn last, so it covers the page circle it sits on.
        /// </summary>
        protected override void OnDraw(
           Canvas canvas)
        {
            base.OnDraw(canvas);

            if (_mViewPager == null)
            {
                return;
            }

            // A pager with an empty adapter draws nothing.
            var count = _mViewPager.Adapter.Count;
            if (count == 0)
            {
                return;
            }

            // If pages were removed and the stored page is now past the end, move to the last page
            // and let the resulting invalidate redraw it.
            if (_mCurrentPage >= count)
            {
                SetCurrentItem(count - 1);
                return;
            }

            int longSize;
            int longPaddingBefore;
            int longPaddingAfter;
            int shortPaddingBefore;
            if (_mOrientation == Horizontal)
            {
                longSize = Width;
                longPaddingBefore = PaddingLeft;
                longPaddingAfter = PaddingRight;
                shortPaddingBefore = PaddingTop;
            }
            else
            {
                longSize = Height;
                longPaddingBefore = PaddingTop;
                longPaddingAfter = PaddingBottom;
                shortPaddingBefore = PaddingLeft;
            }
            // With the default width of 35 the radius is 17.5 and the spacing 52.5 plus the
            // margin.
            _mRadius = _rectWidth / 2;
            var threeRadius = _mRadius * 3 + MarginRectangle;
            var shortOffset = shortPaddingBefore + _rectHeight / 2;
            var longOffset = longPaddingBefore + _mRadius;
            if (_mCentered)
            {
                // Shifts the first centre so the whole row sits in the middle of the padded
                // length; e.g. width 400, no padding, radius 17.5, margin 0, count 3: 17.5 + 200 −
                // 78.75 = 138.75, giving centres at 138.75, 191.25 and 243.75.
                longOffset += (longSize - longPaddingBefore - longPaddingAfter) / 2.0f - count * threeRadius / 2.0f;
            }


            // Draw the page circles  
            for (var iLoop = 0; iLoop < count; iLoop++)
            {
                float dLong = longOffset + (iLoop * threeRadius);

                float dX, dY;

                if (_mOrientation == Horizontal)
                {
                    dX = dLong;
                    dY = shortOffset;
                }
                else
                {
                    dX = shortOffset;
                    dY = dLong;
                }

                // A fully transparent page paint skips drawing the page circles.
                if (_mPaintPageFill.Alpha > 0)
                {
                    canvas.DrawCircle(dX,
                                          dY,
                                          (float)(_mRadius / DecRadius),
                                          _mPaintPageFill);
                }
            }


            // Draw the filled circle according to the current scroll  
            var cx = (_mSnap ? _mSnapPage : _mCurrentPage) * threeRadius;
            // Without snapping, the fractional scroll moves the fill between centres; e.g. page 1
            // with 100 px scrolled of a 400 px page gives 52.5 + 0.25 × 52.5 = 65.625 past the
            // first centre.
            if (!_mSnap && _mPageSize != 0)
            {
                cx += _mCurrentOffset * 1.0f / _mPageSize * threeRadius;
            }

            float rdX, rdY;
            if (_mOrientation == Horizontal)
            {
                rdX = longOffset + cx;
                rdY = shortOffset;
            }
            else
            {
                rdX = shortOffset;
                rdY = longOffset + cx;
            }
            // The filled circle always uses the full radius, not the one divided by DecRadius.
            canvas.DrawCircle(rdX, rdY, _mRadius, mPaintFill);
        }


        /// <summary>
        /// Takes over all touch input while a non-empty pager is bound, returning true so it keeps
        /// getting the rest of the gesture.
        /// </summary>
        public override bool OnTouchEvent(
           MotionEvent ev)
        {
            if (base.OnTouchEvent(ev))
            {
                return true;
            }

            if ((_mViewPager == null) || (_mViewPager.Adapter.Count == 0))
            {
                return false;
            }

            // Masking removes the pointer index bits, so multi-touch actions match the switch
            // cases.
            var action = (int) ev.Action & MotionEventCompat.ActionMask;
            switch (action)
            {
                case (int) MotionEventActions.Down:
                    _mActivePointerId = MotionEventCompat.GetPointerId(ev, 0);
                    _mLastMotionX = ev.GetX();
                    break;

                case (int) MotionEventActions.Move:
                    var pointerIndex = MotionEventCompat.FindPointerIndex(ev, _mActivePointerId);
                    var x = MotionEventCompat.GetX(ev, pointerIndex);
                    var deltaX = x - _mLastMotionX;

                    // Dragging starts only once the finger has moved past the touch slop from the
                    // last recorded X.
                    if (!_mIsDragging)
                    {
                        if (Math.Abs(deltaX) > _mTouchSlop)
                        {
                            _mIsDragging = true;
                        }
                    }

                    if (_mIsDragging)
                    {
                        if (!_mViewPager.IsFakeDragging)
                        {
                            // A fake drag lets this view scroll the pager as if the finger were on
                            // the pager itself.
                            _mViewPager.BeginFakeDrag();
                        }

                        _mLastMotionX = x;

                        _mViewPager.FakeDragBy(deltaX);
                    }

                    break;

                case (int) MotionEventActions.Up:
                case (int) MotionEventActions.Cancel:
                    // A release without dragging is a tap: on a 600 px wide view, taps left of 200
                    // go back a page and taps right of 400 go forward, unless already at the first
                    // or last page.
                    if (!_mIsDragging)
                    {
                        var count = _mViewPager.Adapter.Count;
                        var width = Width;
                        var halfWidth = width/2F;
                        var sixthWidth = width/6F;

                        if ((_mCurrentPage > 0) && (ev.GetX() < halfWidth - sixthWidth))
                        {
                            _mViewPager.CurrentItem = _mCurrentPage - 1;
                            return true;
                        }
                        else if ((_mCurrentPage < count - 1) && (ev.GetX() > halfWidth + sixthWidth))
                        {
                            _mViewPager.CurrentItem = _mCurrentPage + 1;
                            return true;
                        }
                    }

                    // Reached after a drag or a tap in the middle band; ending the fake drag lets
                    // the pager settle on a page.
                    _mIsDragging = false;
                    _mActivePointerId = InvalidPointer;

                    if (_mViewPager.IsFakeDragging)
                    {
                        _mViewPager.EndFakeDrag();
                    }

                    break;

                // A new finger becomes the active pointer, and its X becomes the reference for the
                // next move.
                case MotionEventCompat.ActionPointerDown:
                    var index = MotionEventCompat.GetActionIndex(ev);
                    var x2 = MotionEventCompat.GetX(ev, index);
                    _mLastMotionX = x2;
                    _mActivePointerId = MotionEventCompat.GetPointerId(ev, index);
                    break;

                case MotionEventCompat.ActionPointerUp:
                    var liftedPointerIndex = MotionEventCompat.GetActionIndex(ev);
                    var pointerId = MotionEventCompat.GetPointerId(ev, liftedPointerIndex);
                    if (pointerId == _mActivePointerId)
                    {
                        // When the active finger lifts, the other of the first two pointers takes
                        // over, and the reference X is reset to that pointer's position so the
                        // drag does not jump.
                        var newPointerIndex = liftedPointerIndex == 0 ? 1 : 0;
                        _mActivePointerId = MotionEventCompat.GetPointerId(ev, newPointerIndex);
                    }

                    _mLastMotionX = MotionEventCompat.GetX(ev, MotionEventCompat.FindPointerIndex(ev, _mActivePointerId));

                    break;
            }

            return true;
        }


        /// <summary>
        /// Throws if the pager has no adapter yet, because drawing, measuring and touch all read
        /// the adapter's page count.
        /// </summary>
        public void SetViewPager(
            ViewPager view)
        {
            if (view.Adapter == null)
            {
                throw new IllegalStateException("ViewPager does not have adapter instance.");
            }
            _mViewPager = view;
            _mViewPager.AddOnPageChangeListener(this);
            UpdatePageSize();
            Invalidate();
        }

        /// <summary>
        /// Does nothing until a pager is bound; it runs again on every scroll callback, since the
        /// pager may not have been laid out when bound.
        /// </summary>
        private void UpdatePageSize()
        {
            if (_mViewPager != null)
            {
                _mPageSize = _mOrientation == Horizontal ? _mViewPager.Width : _mViewPager.Height;
            }
        }

        /// <summary>
        /// Binds first, because SetCurrentItem throws when no pager is set.
        /// </summary>
        public void SetViewPager(ViewPager view, int initialPosition)
        {
            SetViewPager(view);
            SetCurrentItem(initialPosition);
        }


        /// <summary>
        /// Sets both the pager and the local page, so the indicator is correct even before the
        /// pager reports the change.
        /// </summary>
        public void SetCurrentItem(
            int item)
        {
            if (_mViewPager == null)
            {
                throw new IllegalStateException("ViewPager has not been bound.");
            }
            _mViewPager.CurrentItem = item;
            _mCurrentPage = item;
            Invalidate();
        }


        public void NotifyDataSetChanged()
        {
            Invalidate();
        }


        /// <summary>
        /// The stored state decides in OnPageSelected whether a selection is applied at once or
        /// left to the scroll callbacks.
        /// </summary>
        public void OnPageScrollStateChanged(
           int state)
        {
            _mScrollState = state;

            if (_mListener != null)
            {
                _mListener.OnPageScrollStateChanged(state);
            }
        }


        /// <summary>
        /// Runs on every scroll frame, so the filled circle follows the finger in non-snap mode.
        /// </summary>
        public void OnPageScrolled(
            int position,
            float positionOffset,
            int positionOffsetPixels)
        {
            _mCurrentPage = position;
            _mCurrentOffset = positionOffsetPixels;
            UpdatePageSize();
            Invalidate();

            if (_mListener != null)
            {
                _mListener.OnPageScrolled(position, positionOffset, positionOffsetPixels);
            }
        }


        public void OnPageSelected(
          int position)
        {
            // During a scroll in non-snap mode the selection is ignored, because OnPageScrolled
            // already keeps the current page in step; in snap mode or when idle, the fill jumps to
            // the selected page.
            if (_mSnap || _mScrollState == ViewPager.ScrollStateIdle)
            {
                _mCurrentPage = position;
                _mSnapPage = position;
                Invalidate();
            }

            if (_mListener != null)
            {
                _mListener.OnPageSelected(position);
            }
        }


        /// <summary>
        /// Only one outside listener is kept; setting another replaces it.
        /// </summary>
        public void SetOnPageChangeListener(
            ViewPager.IOnPageChangeListener listener)
        {
            _mListener = listener;
        }


        /// <summary>
        /// The long side is sized for the circles and the short side for one diameter, swapped by
        /// orientation.
        /// </summary>
        protected override void OnMeasure(
            int widthMeasureSpec,
            int heightMeasureSpec)
        {
            if (_mOrientation == Horizontal)
            {
                SetMeasuredDimension(MeasureLong(widthMeasureSpec), MeasureShort(heightMeasureSpec));
            }
            else
            {
                SetMeasuredDimension(MeasureShort(widthMeasureSpec), MeasureLong(heightMeasureSpec));
            }
        }

        private int MeasureLong(
            int measureSpec)
        {
            int result;

            var specMode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);

            if ((specMode == MeasureSpecMode.Exactly) || (_mViewPager == null))
            {
                result = specSize;
            }
            else
            {
                var count = _mViewPager.Adapter.Count;
                // Space for count diameters plus count − 1 single radii; e.g. count 3, radius 10,
                // no padding: 60 + 20 + 1 = 81 px, capped by an AtMost limit.
                result = (int)(PaddingLeft + PaddingRight
                                 + (count * 2 * _mRadius) + (count - 1) * _mRadius + 1);
                if (specMode == MeasureSpecMode.AtMost)
                {
                    result = Math.Min(result, specSize);
                }
            }
            return result;
        }

        private int MeasureShort(
            int measureSpec)
        {
            int result;
            var specMode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);

            if (specMode == MeasureSpecMode.Exactly)
            {
                // We were told how big to be
                result = specSize;
            }
            else
            {
                // Calculate the width according the views count
                result = (int)(2 * _mRadius + PaddingTop + PaddingBottom + 1);
                // Respect AT_MOST value if that was what is called for by measureSpec
                if (specMode == MeasureSpecMode.AtMost)
                {
                    result = Math.Min(result, specSize);
                }
            }
            return result;
        }


        /// <summary>
        /// State that is not a SavedState fails the cast and is passed to the base class unchanged;
        /// otherwise both the current page and the snap page are restored.
        /// </summary>
        protected override void OnRestoreInstanceState(
          IParcelable state)
        {
            try
            {
                var savedState = (SavedState)state;
                base.OnRestoreInstanceState(savedState.SuperState);
                _mCurrentPage = savedState.CurrentPage;
                _mSnapPage = savedState.CurrentPage;
            }
            catch (System.Exception)
            {
                base.OnRestoreInstanceState(state);
            }
            RequestLayout();
        }

        /// <summary>
        /// Wraps the base view state so the current page survives recreation of the view.
        /// </summary>
        protected override IParcelable OnSaveInstanceState()
        {
            var superState = base.OnSaveInstanceState();
            var savedState = new SavedState(superState);
            savedState.CurrentPage = _mCurrentPage;
            return savedState;
        }

        private int _marginRectangle;

        /// <summary>
        /// Parcels the base state followed by the current page.
        /// </summary>
        public class SavedState : BaseSavedState
        {
            /// <summary>
            /// Android looks up a static CREATOR field to rebuild the parcelable, and this export
            /// supplies it.
            /// </summary>
            [ExportField("CREATOR")]
            public static SavedStateCreator InitializeCreator()
            {
                return new SavedStateCreator();
            }

            public int CurrentPage { get; set; }

            public SavedState(
           IParcelable superState)
                : base(superState)
            { }


            /// <summary>
            /// Reads the base state first and then the page, the same order WriteToParcel writes
            /// them.
            /// </summary>
            private SavedState(
            Parcel parcel)
                : base(parcel)
            {
                CurrentPage = parcel.ReadInt();
            }


            public override void WriteToParcel(
           Parcel dest,
           [GeneratedEnum] ParcelableWriteFlags flags)
            {
                base.WriteToParcel(dest, flags);
                dest.WriteInt(CurrentPage);
            }

            public class SavedStateCreator : Java.Lang.Object, IParcelableCreator
            {
                public Java.Lang.Object CreateFromParcel(
           Parcel source)
                {
                    return new SavedState(source);
                }


                public Java.Lang.Object[] NewArray(
               int size)
                {
                    // Returns a typed SavedState array as the Java object array the creator
                    // contract requires.
                    Java.Lang.Object[] holder = new SavedState[size];
                    return holder;
                }
            }
        }
    }
}
