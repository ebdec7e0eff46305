using Android.Support.V4.View;

namespace SolnoLor.Business.Droid.Extensions
{
    /// <summary>
    /// A PageIndicator is responsible to show an visual indicator on the total views
    /// and the current view.
    /// </summary>
    public interface IPageIndicator : ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Bind the indicator to a ViewPager.
        /// </summary>
        void SetViewPager(ViewPager view);

        /// <summary>
        /// Bind the indicator to a ViewPager.
        /// </summary>
        void SetViewPager(ViewPager view, int initialPosition);

        /// <summary>
        /// The current page of both the ViewPager and indicator.
        /// </summary>
        int CurrentItem { get; set; }

        /// <summary>
        /// Set a page change listener which will receive forwarded events.
        /// </summary>
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        /// <summary>
        /// Notify the indicator that the fragment list has changed.
        /// </summary>
        void NotifyDataSetChanged();
    }
}
