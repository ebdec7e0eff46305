/*
 * Page indicator contract that also receives ViewPager page changes. It binds to a pager,
 * optionally at a start position, forwards events to a listener, and refreshes on data changes.
 */
using Android.Support.V4.View;

namespace SolnoLor.Business.Droid.Extensions.PageIndicator
{
    public interface PageIndicator : ViewPager.IOnPageChangeListener
    {
        void SetViewPager (ViewPager view);
        void SetViewPager (ViewPager view, int initialPosition);
        void SetCurrentItem (int item);
        void SetOnPageChangeListener (ViewPager.IOnPageChangeListener listener);
        void NotifyDataSetChanged ();
    }
}
