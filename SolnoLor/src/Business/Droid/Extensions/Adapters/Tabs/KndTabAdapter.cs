/*
 * Pages over tab fragments while keeping one KndListViewModel per KndType, taken from the
 * fragments' view models, and pushes one shared search query to all of them. Count is the number
 * of cached view models, not fragments, so fragments without a KndListViewModel or with a repeated
 * type add no page. FinishUpdate writes any exception from the base to the console instead of
 * letting it propagate, and RestoreState ignores saved state.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Entities.KND;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Tabs
{
    public class KndTabAdapter : MvxCachingFragmentStatePagerAdapter
    {
        private string _searchQuery;

        /// <summary>
        /// Filled only in the constructor. For each type, the first view model met in fragment
        /// order is kept.
        /// </summary>
        private readonly Dictionary<KndType, KndListViewModel> _cached = new Dictionary<KndType, KndListViewModel>();

        public KndTabAdapter(Context context, FragmentManager fm, List<FragmentInfo> fragments) : base(context, fm, fragments)
        {
            CreateCache(fragments);
        }

        public string SearchQuery
        {
            get
            {
                return _searchQuery;
            }
            set
            {
                // Null is treated as an empty query. Because the field starts null, the first
                // assignment of "" still passes the equality check below and reaches every view
                // model. A later repeat of the same value returns early.
                if (value == null)
                {
                    value = string.Empty;
                }
                if (value.Equals(_searchQuery))
                {
                    return;
                }

                _searchQuery = value;
                foreach (var cachedItem in _cached)
                {
                    cachedItem.Value.SearchQuery = _searchQuery;
                }
            }
        }

        public override int Count => _cached.Count;

        public override void FinishUpdate(ViewGroup container)
        {
            try
            {
                base.FinishUpdate(container);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void CreateCache(IEnumerable<FragmentInfo> fragments)
        {
            foreach (var fragment in fragments)
            {
                // The "as" cast yields null for any other view model type, and such fragments are
                // skipped.
                var fragmentViewModel = fragment.ViewModel as KndListViewModel;
                if (fragmentViewModel == null)
                {
                    continue;
                }
                // A later fragment with an already cached type is skipped, so its view model never
                // receives the search query.
                if (!_cached.ContainsKey(fragmentViewModel.Type))
                {
                    _cached[fragmentViewModel.Type] = fragmentViewModel;
                }
            }
        }

        public override void RestoreState(IParcelable state, Java.Lang.ClassLoader loader)
        {
        }
    }
}
