/*
 * Shows the bill phone payment screen from a data-bound layout. It keeps the pay button's caption
 * in step with the view model's total: the caption is set once at creation if a total exists, and
 * again whenever TotalSumm changes. The caption is "Оплатить" followed by the total, formatted by
 * RoubleWithCentsConverter.
 */
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Extensions;
using Android.Content;

namespace SolnoLor.Client.Droid.Views
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(BillPhonePaymentViewModel))]
	public class BillPhonePaymentView : BusyCapableMvxFragment<BillPhonePaymentViewModel>
	{
		private ListView _payOptionsListView;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var base_view = base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.bill_ps_payment, null);

			// The total may still be unknown when the view is created. In that case the caption is
			// left as the layout has it until the PropertyChanged handler below fills it.
			if (ViewModel?.TotalSumm != null)
			{
				SetPayButton(view);
			}

			return view;
		}

		/// <summary>
		/// Looks up the button in the given view on every call rather than caching it, so it works
		/// on whichever view is passed in.
		/// </summary>
		void SetPayButton(View view)
		{
			var button = view.FindViewById<RubbleTextView>(Resource.Id.payment_button);
			button.Text = "Оплатить " + RoubleWithCentsConverter.GetConvertedValue(ViewModel.TotalSumm.ToString());
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
			if (ViewModel != null)
			{
				// Reacts only to TotalSumm changes. It uses this.View, the view returned from
				// OnCreateView, because no view is passed in here.
				ViewModel.PropertyChanged += (sender, e) =>
				{
					if (e.PropertyName.Equals(nameof(ViewModel.TotalSumm)))
					{
						SetPayButton(this.View);
					}
				};
			}
		}
	}
}
