using System.Collections.Generic;
using Android.Support.V4.App;
using Java.Lang;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Common;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Tabs
{
    /// <summary>
    /// Adapter for pager of Feed and Services screen.
    /// </summary>
    public class DashboardFeedAndServicesAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// Tab-titles list.
        /// </summary>
        private readonly Java.Lang.String[] _tabTitles = new Java.Lang.String[] {
            new Java.Lang.String(StringResources.Notifications.ToUpper()),
            new Java.Lang.String(StringResources.Services.ToUpper())
        };

        /// <summary>
        /// May stay null when no list is passed; Fragments creates it on first use.
        /// </summary>
        private List<MvxFragment> _fragments;

        /// <summary>
        /// Lazily creates the list so Add works on an adapter built without fragments.
        /// </summary>
        private List<MvxFragment> Fragments => _fragments ?? (_fragments = new List<MvxFragment>());

        /// <summary>
        /// Count of pager item.
        /// </summary>
        public override int Count => _fragments?.Count ?? 0;

        /// <summary>
        /// Adapter constructor.
        /// </summary>
        public DashboardFeedAndServicesAdapter(FragmentManager fm, List<MvxFragment> fragments = null) : base(fm)
        {
            // Keeps the caller's list, not a copy, so outside changes show up only after
            // NotifyDataSetChanged.
            _fragments = fragments;
        }

        /// <summary>
        /// Title provider by item position.
        /// </summary>
        /// <param name="position">Item position.</param>
        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // Positions past the two titles get an empty title instead of an index error.
            return position >= _tabTitles.Length ? new Java.Lang.String(string.Empty) : _tabTitles[position];
        }

        /// <inheritdoc />
        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // Throws for a position outside the list; the pager must ask only below Count.
            return Fragments[position];            
        }

        /// <summary>
        /// Adds new Fragment to ViewPager using Adapter.
        /// </summary>
        /// <param name="fragment">Fragment to add.</param>
        public void Add(MvxFragment fragment)
        {
            Fragments.Add(fragment);
            // Tells the pager to read the page count again after the change.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Remove Fragment to ViewPager using Adapter.
        /// </summary>
        /// <param name="fragment">Fragment to remove.</param>
        public void Remove(MvxFragment fragment)
        {
            if (!Fragments.Contains(fragment))
            {
                return;
            }

            Fragments.Remove(fragment);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Remove Fragment to ViewPager using Adapter.
        /// </summary>
        /// <param name="index">Number of fragment in mass.</param>
        public void Remove(int index)
        {
            // Indexes at or past the end are ignored; a negative index still throws in RemoveAt.
            if (Fragments.Count <= index)
            {
                return;
            }

            Fragments.RemoveAt(index);
            NotifyDataSetChanged();
        }
    }
}
