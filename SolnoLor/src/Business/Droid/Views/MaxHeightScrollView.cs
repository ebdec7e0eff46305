/*
 * Scroll view whose height is capped at a pixel size read from its custom styleable attributes:
 * content shorter than the cap sizes the view to the content, and taller content scrolls within
 * the cap.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;



namespace SolnoLor.Business.Droid.Views
{
    [Register("solnolor.business.droid.views.MaxHeightScrollView")]
    public class MaxHeightScrollView : ScrollView
    {
        /// <summary>
        /// Stays 0 when the view is created from code only or in the layout editor, since init runs
        /// only when attributes are given outside edit mode.
        /// </summary>
        private int maxHeight;
        /// <summary>
        /// Fallback of 200 pixels, used when attributes are given but the max-height attribute is
        /// not set.
        /// </summary>
        int defaultHeight = 200;
        public MaxHeightScrollView(Context context)
            : base(context)
        {
        }

        public MaxHeightScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            if (!IsInEditMode)
                init(context, attrs);
        }

        public MaxHeightScrollView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            if (!IsInEditMode)
                init(context, attrs);
        }

        public MaxHeightScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (!IsInEditMode)
                init(context, attrs);
        }

        /// <summary>
        /// Reads the first attribute of the MaxHeightScrollView styleable as a pixel size and
        /// recycles the TypedArray, which must be returned after use.
        /// </summary>
        void init(Context context, IAttributeSet attrs)
        {
            
            if (attrs != null)
            {
                TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.MaxHeightScrollView);
                maxHeight = a.GetDimensionPixelSize(0, defaultHeight);
                a.Recycle();
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Replaces the parent's height spec with AT_MOST maxHeight, so the parent's height
            // limit is ignored. With a cap of 200, content of 150 measures 150, and content of 500
            // measures 200 and scrolls.
            heightMeasureSpec = MeasureSpec.MakeMeasureSpec(maxHeight, MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
    }
}
