/*
 * Estimates a view tree's content height by measuring views directly instead of reading their
 * laid-out sizes.
 */
using Android.Support.Design.Widget;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions
{
    public class ViewHelper
    {
        /// <summary>
        /// Sums heights of all leaves measured at the group's width, recursing into nested groups;
        /// padding, margins and group-level spacing are not counted.
        /// </summary>
        public static int GetFullHeight(ViewGroup layout)
        {
            int measurewidth = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            int measureheight = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            layout.Measure(measurewidth, measureheight);

            var height = 0;
            var visi = layout.Visibility;
            var childCount = layout.ChildCount;
            for (var i = 0; i < childCount; i++)
            {
                var view = layout.GetChildAt(i);
                
                if (view is ViewGroup)
                {
                    height += ViewHelper.GetFullHeight((ViewGroup)view);
                }
                else
                {
                    // The group's laid-out Width is used, so a group not yet laid out gives
                    // zero-width leaves. Visibility is not checked, so hidden leaves still add
                    // their height.
                    var vieww = View.MeasureSpec.MakeMeasureSpec(layout.Width, MeasureSpecMode.Exactly);
                    view.Measure(vieww, measureheight);
                    height += view.MeasuredHeight;
                }
            }
            return height;
        }
    }
}
