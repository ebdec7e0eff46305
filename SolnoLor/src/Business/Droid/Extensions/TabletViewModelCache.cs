/*
 * Holds one view model across a state save, tagging the Bundle with a counter that must match on
 * retrieval.
 */
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;

namespace SolnoLor.Business.Droid.Extensions
{
    public class TabletViewModelCache : IMvxSingleViewModelCache
    {
        private const string BundleCacheKey = "__mvxVMCacheKey";
        private int _counter;
        private IMvxViewModel _currentViewModel;

        public void Cache(IMvxViewModel toCache, Bundle bundle)
        {
            _currentViewModel = toCache;
            // Incremented even for null, so earlier bundles stop matching.
            _counter++;

            if (_currentViewModel == null)
                return;

            bundle.PutInt(BundleCacheKey, _counter);
        }

        public IMvxViewModel GetAndClear(Bundle bundle)
        {
            IMvxViewModel res = _currentViewModel;
            // Cleared before the checks, so each view model is handed out at most once.
            _currentViewModel = null;

            if (bundle == null) return null;

            // For example, Cache(A) writes 1 and Cache(B) writes 2, so A's bundle reads 1 and gets
            // null.
            if (bundle.GetInt(BundleCacheKey) != _counter) return null;

            return res;
        }
    }
}
