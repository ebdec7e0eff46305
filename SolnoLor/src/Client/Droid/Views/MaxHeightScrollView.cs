/*
 * Scroll view whose height is capped by a maximum read from its custom XML attribute. If
 * attributes are given but that one is missing, the cap falls back to 200 pixels.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using View = Android.Views.View;

namespace SolnoLor.Client.Droid.Views
{
    [Register("SolnoLor.Client.Droid.Views.MaxHeightScrollView")]
    public class MaxHeightScrollView : ScrollView
    {
        /// <summary>
        /// Stays 0 when the view is built from code alone or in the layout editor, because init is
        /// skipped in both cases.
        /// </summary>
        private int maxHeight;
        private int defaultHeight = 200;

        public MaxHeightScrollView(Context context): base(context)
        {
        }

        public MaxHeightScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!IsInEditMode)
            {
                init(context, attrs);
            }
        }

        public MaxHeightScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (!IsInEditMode)
            {
                init(context, attrs);
            }
        }

        public MaxHeightScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (!IsInEditMode)
            {
                init(context, attrs);
            }
        }
        
        /// <summary>
        /// Reads index 0 of the MaxHeightScrollView styleable as a pixel size, then recycles the
        /// TypedArray as the API requires.
        /// </summary>
        private void init(Context context, IAttributeSet attrs)
        {

            //Custom attributes
            if (attrs != null)
            {
                //Reading sttributes
                TypedArray attributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.MaxHeightScrollView);
                maxHeight = attributes.GetDimensionPixelSize(0, defaultHeight);
                attributes.Recycle();
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The parent's height spec is replaced by "at most maxHeight", so the view shrinks to
            // short content but never grows past the cap. With maxHeight 300 px, 1000 px of
            // content measures 300 and scrolls, and 100 px measures 100.
            heightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(maxHeight, Android.Views.MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
    }
}
