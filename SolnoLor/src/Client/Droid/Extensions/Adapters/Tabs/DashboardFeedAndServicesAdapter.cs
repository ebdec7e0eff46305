/*
 * Pager for two dashboard tabs that share one ServicesViewModel: position 0 is the feed fragment,
 * and every other position is the services fragment. Each fragment is created on first request and
 * cached in a field, so later GetItem calls return the same instance.
 */
using Android.Support.V4.App;
using SolnoLor.Client.Droid.Views.Service;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Extensions.Adapters.Tabs
{
    public class DashboardFeedAndServicesAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// The fixed count must match the two entries of _tabTitles, or GetPageTitleFormatted
        /// indexes past the array.
        /// </summary>
        private const int PAGE_COUNT = 2;

        public override int Count => PAGE_COUNT;

        readonly ServicesViewModel _servicesViewModel;

        ServicesTabFragment _servicesFragment;
        FeedTabFragment _feedFragment;

        /// <summary>
        /// Titles follow page order: notifications for the feed at 0, services at 1.
        /// </summary>
        Java.Lang.String[] _tabTitles = new Java.Lang.String[]
        {
            new Java.Lang.String(StringResources.Notifications.ToUpper()),
            new Java.Lang.String(StringResources.Services.ToUpper()),
        };

        public DashboardFeedAndServicesAdapter(FragmentManager fm, ServicesViewModel servicesViewModel) : base(fm)
        {
            _servicesViewModel = servicesViewModel;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return _tabTitles[position];
        }

        public override Fragment GetItem(int position)
        {
            if (position == 0)
            {
                // The ?? with an assignment creates the feed fragment once and reuses it
                // afterwards.
                return _feedFragment ?? (_feedFragment = new FeedTabFragment() { ViewModel = _servicesViewModel });
            }

            // Every position other than 0 resolves to the services fragment.
            return _servicesFragment ?? (_servicesFragment = new ServicesTabFragment() { ViewModel = _servicesViewModel });
        }
    }
}
