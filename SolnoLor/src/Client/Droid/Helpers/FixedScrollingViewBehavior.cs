/*
 * Measures a match-parent scrolling child of a CoordinatorLayout so it fills the space below an
 * AppBarLayout plus the distance that bar can scroll away. OnMeasureChild looks for the first
 * AppBarLayout among the child's dependencies. Once that bar has been laid out, it measures the
 * child with an exact height and returns true. In every other case it returns false, so the
 * CoordinatorLayout measures the child itself.
 */
namespace SolnoLor.Client.Droid.Helpers
{
    using Android.Content;
    using Android.Runtime;
    using Android.Support.Design.Widget;
    using Android.Support.V4.View;
    using Android.Util;
    using Android.Views;
    using System.Collections.Generic;

    /// <summary>
    /// Register gives the class a fixed Java name, so layouts can name it as a behavior; the
    /// (Context, IAttributeSet) constructor is the one used when it is created from XML.
    /// </summary>
    [Register("SolnoLor.Client.Droid.Helpers.FixedScrollingViewBehavior")]
    public class FixedScrollingViewBehavior : AppBarLayout.ScrollingViewBehavior
    {
        public FixedScrollingViewBehavior()
        {
        }

        public FixedScrollingViewBehavior(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnMeasureChild(CoordinatorLayout p0, View p1, int p2, int p3, int p4, int p5)
        {
            var parent = p0;
            var child = p1;
            var parentWidthMeasureSpec = p2;
            var widthUsed = p3;
            var parentHeightUsed = p5;

            // -1 is MATCH_PARENT; children with any other height fall through to false.
            if (child.LayoutParameters.Height == -1)
            {
                var dependencies = parent.GetDependencies(child);
                var dependenciesList = new List<View>();
                for (var i = 0; i < dependencies.Count; i++)
                {
                    dependenciesList.Add(dependencies[i]);
                }

                if (dependenciesList.Count == 0)
                {
                    return false;
                }

                var firstAppBarLayout = FindFirstAppBarLayout(dependenciesList);
                if (firstAppBarLayout != null && ViewCompat.IsLaidOut(firstAppBarLayout))
                {
                    // The child copies the bar's fitsSystemWindows setting so both treat system
                    // insets the same way.
                    if (ViewCompat.GetFitsSystemWindows(firstAppBarLayout))
                    {
                        ViewCompat.SetFitsSystemWindows(child, true);
                    }

                    var scrollRange = firstAppBarLayout.TotalScrollRange;
                    // Example: a parent of 1000 px, a bar of 200 px, a scroll range of 150 and
                    // nothing used gives 1000 - 200 + min(150, 1000) = 950 px. When the bar
                    // scrolls away, the child still covers the freed space.
                    var heightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(parent.Height -
                                                                             firstAppBarLayout.MeasuredHeight +
                                                                             System.Math.Min(scrollRange, parent.Height - parentHeightUsed),
                                                                             MeasureSpecMode.Exactly);
                    parent.OnMeasureChild(child, parentWidthMeasureSpec, widthUsed,
                                          heightMeasureSpec, parentHeightUsed);
                    return true;
                }
            }
            return false;
        }

        private static AppBarLayout FindFirstAppBarLayout(List<View> views)
        {
            foreach (var view in views)
            {
                if (view is AppBarLayout)
                {
                    return (AppBarLayout)view;
                }
            }
            return null;
        }
    }
}
