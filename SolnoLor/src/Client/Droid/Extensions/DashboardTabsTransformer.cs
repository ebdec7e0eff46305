/*
 * Fades the pages of a two-page ViewPager by their distance from the centre and stretches the
 * pager's height between two desired heights while scrolling. OnPageSelected records the index
 * that TransformPage reads. Pager must be set, and DesiredHeights must hold keys 0 and 1, before
 * the first scroll.
 */
using Android.Support.V4.View;
using Android.Views;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace SolnoLor.Client.Droid.Extensions
{
    public class DashboardTabsTransformer : Java.Lang.Object, ViewPager.IPageTransformer, ViewPager.IOnPageChangeListener
    {
        private const float MIN_ALPHA = 0.1f;
        public Dictionary<int, int> DesiredHeights { get; set; } = new Dictionary<int, int>() { { 0, 0 }, { 1, 0} };

        public float Position { get; set; }

        int selectedIndex;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; }
        }
        public ViewPager Pager { get; set; }

        /// <summary>
        /// Alpha runs from MIN_ALPHA at one page away to 1 at the centre. For example, position 0.5
        /// gives 0.1 + 0.9 × 0.5 = 0.55; pages beyond ±1 are hidden.
        /// </summary>
        public void TransformPage(View view, float position)
        {
            Position = position;
            float scaleFactor = 1 - System.Math.Abs(position);

            if (position < -1 || position > 1)
            {
                view.Alpha = 0;
            }
            else
            {
                float alpha = MIN_ALPHA + (1 - MIN_ALPHA) * scaleFactor;
                view.Alpha = alpha;

                // The height moves linearly from the selected page's value toward the other's.
                // With heights 400 and 600, selected 0 and position 0.5: diff -200, plus 100, sign
                // +1, pager 500. Every page needs a non-null Tag.
                var diff = DesiredHeights[SelectedIndex] - DesiredHeights[SelectedIndex == 0 ? 1 : 0];

                if (position != 0)
                    if (SelectedIndex == 1 && view.Tag.ToString() == "services_dashboard" || SelectedIndex == 0 && view.Tag.ToString() == "feed_dashboard")
                {
                    var layoutParams = Pager.LayoutParameters;
                    int plus = System.Math.Abs((int)(diff * position));
                    int sign = DesiredHeights[SelectedIndex] > DesiredHeights[SelectedIndex == 0 ? 1 : 0] ? -1 : 1;
                    int realPlus = plus * sign;
                    layoutParams.Height = DesiredHeights[SelectedIndex] + realPlus;
                    Pager.LayoutParameters = layoutParams;
                }
            }
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
            SelectedIndex = position;
        }
    }
}
