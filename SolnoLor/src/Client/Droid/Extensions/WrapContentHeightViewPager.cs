/*
 * ViewPager registered for XML inflation whose measuring is left to the base pager, plus a helper
 * deriving a height from a measure spec and a view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;

namespace SolnoLor.Client.Droid.Extensions
{
    [Register("solnolor.client.droid.extensions.WrapContentHeightViewPager")]
    public class WrapContentHeightViewPager : Android.Support.V4.View.ViewPager
    {
        public WrapContentHeightViewPager(Context context) : base(context) { }
        public WrapContentHeightViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Exactly returns the spec size. Otherwise it uses the view's measured height (0 for
        /// null), capped under AtMost; for example, AtMost 300 with a 450 view gives 300, and
        /// Unspecified gives 450.
        /// </summary>
        int GetMeasureHeight(int measureSpec, View view)
        {
            int measureHeight = 0;
            MeasureSpecMode heightMode = MeasureSpec.GetMode(measureSpec);
            int heightSize = MeasureSpec.GetSize(measureSpec);
            if (heightMode == MeasureSpecMode.Exactly)
            {
                measureHeight = heightSize;
            }
            else
            {
                if (view != null)
                {
                    measureHeight = view.MeasuredHeight;
                }

                if (heightMode == MeasureSpecMode.AtMost)
                {
                    measureHeight = Math.Min(measureHeight, heightSize);
                }
            }

            return measureHeight;
        }
    }
}
