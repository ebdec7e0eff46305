using Android.Support.V4.View;

namespace SolnoLor.Client.Droid.Extensions
{
    /// <summary>
    /// Indicator that tracks a ViewPager by listening to its page changes.
    /// </summary>
    public interface IPageIndicator : ViewPager.IOnPageChangeListener
    {
        /**
     * Bind the indicator to a ViewPager.
     *
     * @param view
     */
        void SetViewPager(ViewPager view);

        /**
         * Bind the indicator to a ViewPager.
         *
         * @param view
         * @param initialPosition
         */
        void SetViewPager(ViewPager view, int initialPosition);

        /// <summary>
        /// Setting the current item should move both the pager and the indicator.
        /// </summary>
        int CurrentItem { set; get; }

        /**
         * Set a page change listener which will receive forwarded events.
         *
         * @param listener
         */
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        /**
         * Notify the indicator that the fragment list has changed.
         */
        void NotifyDataSetChanged();

    }
}
