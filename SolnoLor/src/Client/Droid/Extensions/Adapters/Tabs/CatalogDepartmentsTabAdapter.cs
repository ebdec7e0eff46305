/*
 * Pages three fragments for categories, situations and departments, and all three share one
 * CatalogDepartmentsViewModel. Tab titles are the matching StringResources in upper case. The list
 * is built once in the constructor, so the count is fixed at three and GetItem returns the same
 * fragment instance for a position on each call.
 */
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Support.V4.View;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Client.Droid.Views.Catalog;
using SolnoLor.Client.Droid.Views.CustomServices;
using SolnoLor.Common;

namespace SolnoLor.Client.Droid.Extensions.Adapters.Tabs
{
    public class CatalogDepartmentsTabAdapter : FragmentPagerAdapter
    {
        private readonly List<System.Tuple<Java.Lang.String, Fragment>> _titleAndFragmentList;

        public CatalogDepartmentsTabAdapter(FragmentManager fm, CatalogDepartmentsViewModel viewModel) : base(fm)
        {
            var tmpViewModel = viewModel;
            // The order of the tuples sets the tab order, and each title is wrapped as a Java
            // string so it can be returned as an ICharSequence.
            this._titleAndFragmentList = new List<System.Tuple<Java.Lang.String, Fragment>>
            {
                new System.Tuple<Java.Lang.String, Fragment>(new Java.Lang.String(StringResources.Categories.ToUpper()), new CategoriesFragment { ViewModel = tmpViewModel }),
                new System.Tuple<Java.Lang.String, Fragment>(new Java.Lang.String(StringResources.Situations.ToUpper()), new SituationsFragment { ViewModel = tmpViewModel }),
                new System.Tuple<Java.Lang.String, Fragment>(new Java.Lang.String(StringResources.CatalogDepartments_Departments.ToUpper()), new DepartmentsFragment { ViewModel = tmpViewModel })
            };
        }

        public override int Count => _titleAndFragmentList.Count;

        /// <summary>
        /// An index outside 0 to 2 throws from the list indexer.
        /// </summary>
        public override Fragment GetItem(int position)
        {
            return _titleAndFragmentList[position].Item2;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return _titleAndFragmentList[position].Item1;
        }
    }
}
