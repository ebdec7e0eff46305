/*
 * Shows the automatic verification screen in the root view model's content frame. It inflates a
 * data-bound layout and routes the toolbar Home button to back navigation. Its resume and pause
 * overrides only call the base.
 */
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using Android.OS;
using Android.Views;

namespace SolnoLor.Client.Droid.Views
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(AutoVerificationViewModel))]
	public class AutoVerificationView : BusyCapableMvxFragment<AutoVerificationViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			return this.BindingInflate(Resource.Layout.fragment_auto_verification, null);
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		public override void OnPause()
		{
			base.OnPause();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Home is the toolbar's up arrow. Back navigation runs first, and the item is then
			// still passed to the base handler.
			if (item.ItemId == Android.Resource.Id.Home)
			{
				OnBackPressed();
			}
			return base.OnOptionsItemSelected(item);
		}
	}
}
