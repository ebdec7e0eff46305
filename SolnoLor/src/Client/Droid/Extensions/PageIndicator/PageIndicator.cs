using Android.Support.V4.View;

namespace SolnoLor.Client.Droid.Extensions.PageIndicator
{
    /// <summary>
    /// Same contract as IPageIndicator, but with a setter method in place of the CurrentItem
    /// property.
    /// </summary>
    public interface PageIndicator : ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Bind the indicator to a ViewPager.
        /// </summary>
        /// <param name="view"/>
        void SetViewPager(ViewPager view);

        /// <summary>
        /// Bind the indicator to a ViewPager.
        /// </summary>
        /// <param name="view"/>
        /// <param name="initialPosition"/>
        void SetViewPager(ViewPager view, int initialPosition);

        /// <summary>
        /// Set the current page of both the ViewPager and indicator.
        /// </summary>
        /// <param name="item"/>
        void SetCurrentItem(int item);

        /// <summary>
        /// Set a page change listener which will receive forwarded events.
        /// </summary>
        /// <param name="listener"/>
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        /// <summary>
        /// Notify the indicator that the fragment list has changed.
        /// </summary>
        void NotifyDataSetChanged();
    }
}
