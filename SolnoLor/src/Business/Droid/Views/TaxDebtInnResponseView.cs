/*
 * Shows the result screen of the tax-debt request as an MvvmCross-bound fragment in the root
 * content frame, added to the back stack. It inflates the bound layout, turns off first-letter
 * capitalization of the page title and enables the options menu.
 */
using Android.Views;
using SolnoLor.Business;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using MvvmCross.Binding.Droid.BindingContext;
using Android.OS;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions;

namespace SolnoLor.Business.Droid.Views
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(TaxDebtInnResponseViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class TaxDebtInnResponseView : BusyCapableMvxFragment<TaxDebtInnResponseViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base call runs for its side effects, and its returned view is discarded.
			base.OnCreateView(inflater, container, savedInstanceState);
			this._pageTitleCapitalizeFirst = false;
			View view = this.BindingInflate(Resource.Layout.fragment_tax_debt_inn_response, null);
			this.HasOptionsMenu = true;

			return view;
		}
	}
}
