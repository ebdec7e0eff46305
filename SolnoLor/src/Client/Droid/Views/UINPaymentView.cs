/*
 * A UIN payment fragment, hosted in RootViewModel's content_frame, that inflates a data-bound
 * layout. Its back handling has two branches. While the ZXing scanner activity is in front, back
 * closes the scanner, hides the toolbar's back button, re-attaches this fragment's toolbar to
 * RootView and reports the press as consumed. Otherwise it restores the parent activity's toolbar
 * as the action bar, with home and up enabled and the title and logo hidden, and leaves the press
 * unconsumed.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Widget;
using Autofac;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Services;
using SolnoLor.SAL;
using ZXing.Mobile;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false,
       ViewModelType = typeof(UINPaymentViewModel),
       AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("rt.pririvan.client.droid.views.UINPaymentView")]
    public class UINPaymentView : BusyCapableMvxFragment<UINPaymentViewModel>
    {
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.FragmentUINPayment, null);
            HasOptionsMenu = true;
            return view;
        }

        public override bool OnBackPressed()
        {
            // The scanner counts as open when AppCondition reports the current activity as a
            // ZxingActivity.
            if (AppCondition.Instance.CurrentActivity is ZxingActivity)
            {
                Mvx.Resolve<IBarcodeScannerPlugin>().Close();
                // This looks up the toolbar inside this fragment's own view, not the parent
                // activity's toolbar.
                var toolbar = this.View.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
                if (toolbar != null)
                {
                    var backButton = toolbar.FindViewById<Android.Views.View>(Resource.Id.backButton);
                    if (backButton != null)
                        Utils.SetBooleanVisibility(backButton, false);
                    // Both the support action bar reset and PrepareActionBar are specific to
                    // RootView, so any other parent activity skips them.
                    if (ParentActivity != null && ParentActivity is RootView)
                    {
                        ((RootView)ParentActivity).SetSupportActionBar(toolbar);
                        (ParentActivity as RootView).PrepareActionBar();
                    }
                }
                // Returning true keeps the press from also leaving this fragment after the scanner
                // is closed.
                return true;
            }

            // If there is no parent activity or it has no toolbar, nothing is reset and the press
            // still goes back unconsumed.
            if (ParentActivity != null && ParentActivity.Toolbar != null)
            {
                ParentActivity.SetSupportActionBar(ParentActivity.Toolbar);
                ParentActivity.SupportActionBar.SetHomeButtonEnabled(true);
                ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
                ParentActivity.SupportActionBar.SetShowHideAnimationEnabled(false);
                ParentActivity.SupportActionBar.SetDisplayUseLogoEnabled(false);
                ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
            }

            return false;
        }
    }
}
