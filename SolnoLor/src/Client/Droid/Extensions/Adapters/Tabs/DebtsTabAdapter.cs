/*
 * State pager adapter that shows one DebtsTabFragment for each entry of the view model's TabsList,
 * titled by that fragment's DebtsTabEntity. Tabs are built in the constructor only when the data
 * is already loaded; until then the adapter is empty. UpdateTabs replaces every fragment with a
 * new instance and notifies the pager, and GetItemPosition then reports the old instances as gone
 * so they are removed and rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Support.V4.App;
using Android.Support.V4.View;
using SolnoLor.Client.Droid.Views.CustomServices;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.CustomServices.DebtsTabs;

namespace SolnoLor.Client.Droid.Extensions.Adapters.Tabs
{
    public class DebtsTabAdapter : FragmentStatePagerAdapter
    {
        readonly DebtsViewModel _debtsViewModel;
        /// <summary>
        /// Starts as an empty list, so Count is 0 before any tabs are built.
        /// </summary>
        List<DebtsTabFragment> _fragments = new List<DebtsTabFragment>();
        readonly FragmentManager _fragmentManager;
        readonly ViewPager _contaner;

        public DebtsTabAdapter(FragmentManager fm, DebtsViewModel debtsViewModel, ViewPager contaner) : base(fm)
        {
            _debtsViewModel = debtsViewModel;
            _fragmentManager = fm;
            _contaner = contaner;
            if (debtsViewModel.IsDataLoaded)
            {
                UpdateTabs();
            }
        }

        public void UpdateTabs()
        {
            // A fresh list of new fragments means no instance from before the rebuild is still
            // present, which GetItemPosition relies on.
            _fragments = new List<DebtsTabFragment>();
            foreach (var item in _debtsViewModel.TabsList)
            {
                // Each fragment gets its tab entry both as a constructor argument and as its
                // DataContext.
                _fragments.Add(new DebtsTabFragment(item) { DataContext = item, RetainInstance = false});
            }
            NotifyDataSetChanged();
        }

       void DebtsViewModelOnOnDataLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the tabs only for a change to the TabsList property; other property changes are
        /// ignored.
        /// </summary>
        void DebtsViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("TabsList"))
            {
                UpdateTabs();
            }
        }

        public override int Count => _fragments?.Count ?? 0;

        public override Fragment GetItem(int position)
        {
            return _fragments[position];
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(_fragments[position].DebtsTabEntity?.Title);
        }

        /// <summary>
        /// A fragment still in the list keeps its index; any other object returns PositionNone,
        /// which makes the pager drop it and call GetItem for that position again.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            var frm = @object as DebtsTabFragment;
            var frmToFind = frm;
            if (frm != null && _fragments.Contains(frmToFind))
            {
                return _fragments.IndexOf(frmToFind);
            }
            else
            {
                return PositionNone;
            }
        }
    }
}
