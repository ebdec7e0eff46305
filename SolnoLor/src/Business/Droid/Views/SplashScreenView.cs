/*
 * Fragment shown in content_frame for SplashScreenViewModel; it inflates the splash_screen layout,
 * and a back press runs the view model's CloseCommand instead of the default navigation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(SplashScreenViewModel))]
    public class SplashScreenView : BusyCapableMvxFragment<SplashScreenViewModel>
    {
        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.splash_screen, null);
        }

        public override bool OnBackPressed()
        {
            ViewModel.CloseCommand.Execute(null);
            // Returning true marks the back press as handled.
            return true;
        }
    }

}
