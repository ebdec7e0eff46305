/*
 * Fades two ViewPager pages by scroll position and resizes the pager between two stored page
 * heights during a swipe. As a page-change listener it records the selected page; as a page
 * transformer it reads that index and DesiredHeights, keyed 0 and 1 and both 0 until callers fill
 * them. Pager must be set and every page must carry a Tag before a swipe, since both are
 * dereferenced while transforming. Only pages tagged with one of the two dashboard tag strings
 * drive the resize.
 */
using System;
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions
{
    public class DashboardTabsTransformer : Java.Lang.Object, ViewPager.IPageTransformer, ViewPager.IOnPageChangeListener
    {
        public float Position { get; set; }

        private int selectedIndex;
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
            }
        }

        public ViewPager Pager { get; set; }
        public Dictionary<int, int> DesiredHeights { get; set; } = new Dictionary<int, int>()
        {
            { 0, 0 },
            { 1, 0 }
        };
        
        private readonly float MinAlpha = 0.1f;

        public DashboardTabsTransformer()
        {
        }

        public void TransformPage(View view, float position)
        {
            Position = position;

            // Example: position 0.5 gives negPosition 0.5 and alpha 0.1 + 0.9 * 0.5 = 0.55;
            // position 0 gives 1, and ±1 gives MinAlpha.
            float negPosition = 1f - Math.Abs(position);

            if (position < -1f || position > 1f)
            {
                view.Alpha = 0f;
                return;
            }

            float alpha = MinAlpha + (1f - MinAlpha) * negPosition;
            view.Alpha = alpha;

            // Selected page's height minus the other page's height; its sign is dropped below and
            // direction chosen separately.
            int deltaHeight = DesiredHeights[SelectedIndex] - DesiredHeights[SelectedIndex == 0 ? 1 : 0];
            if (position != 0)
            {
                // Only the page that is not the selected one resizes the pager, so each frame
                // applies one height update.
                if ((SelectedIndex == 1 && view.Tag.ToString() == "services_dashboard")
                    || (SelectedIndex == 0 && view.Tag.ToString() == "feed_dashboard"))
                {
                    var lp = Pager.LayoutParameters;
                    // Example: heights {0: 800, 1: 500}, selected 0, position 0.4 on the other
                    // page: deltaHeight 300, |300 * 0.4| = 120, the selected page is taller so the
                    // sign is -1, and the pager height becomes 680.
                    var delta = (Math.Abs((int)(deltaHeight * position))) *
                                (DesiredHeights[SelectedIndex] > DesiredHeights[SelectedIndex == 0 ? 1 : 0] ? -1 : 1);
                    lp.Height = DesiredHeights[SelectedIndex] + delta;
                    Pager.LayoutParameters = lp;
                }
            }
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        /// <summary>
        /// The selection can change mid-swipe, after which heights are computed relative to the
        /// newly selected page.
        /// </summary>
        public void OnPageSelected(int position)
        {
            SelectedIndex = position;
        }
    }
}
