/*
 * Estimates a layout's content height by adding up the measured heights of its leaf views,
 * descending into nested view groups.
 */
using Android.App;
using Android.Views;
using SolnoLor.Common.CustomPlugins;

namespace SolnoLor.Business.Droid.Extensions
{
    public class ViewHelper
    {
        public static int GetFullHeight(ViewGroup layout)
        {
            // Unspecified specs let the group size itself freely before its children are measured.
            int widthMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            int heightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            layout.Measure(widthMeasureSpec, heightMeasureSpec);

            var totalHeight = 0;
            var parentVisibility = layout.Visibility;

            for (int i = 0, count = layout.ChildCount; i < count; i++)
            {
                var childLayout = layout.GetChildAt(i);
                if (childLayout is ViewGroup)
                {
                    // A nested group contributes its summed leaf heights, not its own measured
                    // height, so group padding is not counted and side-by-side children are added
                    // as if stacked; visibility is not checked either.
                    totalHeight += GetFullHeight((ViewGroup)childLayout);
                }
                else
                {                      
                    // Leaves are measured at the parent's current Width, which is 0 before the
                    // parent has been laid out.
                    widthMeasureSpec = View.MeasureSpec.MakeMeasureSpec(layout.Width, MeasureSpecMode.Exactly);
                    childLayout.Measure(widthMeasureSpec, heightMeasureSpec);
                    totalHeight += childLayout.MeasuredHeight;
                }
            }

            return totalHeight;
        }
    }
}
