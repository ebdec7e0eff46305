/*
 * Fragment for TaxDebtInnResponseViewModel, shown in RootViewModel's content_frame, added to the
 * back stack and cached. It displays the bound response layout and turns on the options menu.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using Android.Support.V7.App;
using static Android.Widget.ExpandableListView;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common;
using MvvmCross.Binding.Droid.BindingContext;
using CheeseBind;
using Android.Util;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(TaxDebtInnResponseViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.TaxDebtInnResponseView")]
    public class TaxDebtInnResponseView : BusyCapableMvxFragment<TaxDebtInnResponseViewModel>
    {
        /// <summary>
        /// The base class's view is not used. The fragment shows the bound layout, which is
        /// inflated with no parent.
        /// </summary>
        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _pageTitleCapitalizeFirst = false;

            var view = this.BindingInflate(Resource.Layout.custom_service_tax_debt_inn_response_screen, null);

            HasOptionsMenu = true;

            return view;
        }
    }
}
