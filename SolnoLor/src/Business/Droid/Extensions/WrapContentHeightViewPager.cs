/*
 * ViewPager registered for use in XML layouts; its measurement is the base ViewPager's.
 * GetMeasureHeight works out a height from a measure spec.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions
{
    [Register("solnolor.business.droid.extensions.WrapContentHeightViewPager")]
    public class WrapContentHeightViewPager : ViewPager
    {
        public WrapContentHeightViewPager(Context context) : base(context)
        {
        }

        public WrapContentHeightViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
        
        /// <summary>
        /// Exactly returns the spec size; otherwise the view's measured height, capped by the spec
        /// size under AtMost, or 0 for a null view. Example: AtMost 400 with a measured height of
        /// 550 gives 400; Unspecified gives 550.
        /// </summary>
        private int GetMeasureHeight(int measureSpec, View view)
        {
            var result = 0;
            var specMode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);
            if (specMode == MeasureSpecMode.Exactly)
            {
                result = specSize;
            }
            else
            {
                if (view != null)
                {
                    result = view.MeasuredHeight;
                    if (specMode == MeasureSpecMode.AtMost)
                        result = Math.Min(result, specSize);
                }
            }
            return result;
        }
    }
}
