/*
 * Shows the splash screen layout, bound to SplashScreenViewModel, in the root content frame. The
 * back button does not navigate: it runs the view model's CloseCommand and returns true, reporting
 * the press as handled.
 */
using Android.OS;
using Android.Runtime;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Views;
using MvvmCross.Localization;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Splash screen view
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SplashScreenViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.SplashScreenView")]
    public class SplashScreenView : BusyCapableMvxFragment<SplashScreenViewModel>
    {
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container,
                Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflating through the binding inflater connects the layout's bindings to the view
            // model.
            return this.BindingInflate(Resource.Layout.splash_screen, null);
        }

        public override bool OnBackPressed()
        {
            ViewModel.CloseCommand.Execute(null);
            return true;
        }
    }
}
