/*
 * Fragment for UINPaymentViewModel that inflates the custom_services_uin_input layout and takes
 * part in the options menu. Its back handling also cleans up after the barcode scanner. When the
 * scanner activity is current, a back press closes it, hides the notifications badge and puts the
 * toolbar back as the action bar. Otherwise it restores the parent activity's toolbar and lets
 * normal back navigation continue.
 */
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V7.App;
using Android.Net;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using Plugin.Settings;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using ZXing.Mobile;
using SolnoLor.Common.ViewModels.CustomServices;
using Android.Text;
using Android.Support.V4.Content;
using Android.Graphics;

namespace SolnoLor.Business.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        IsCacheableFragment = true, ViewModelType = typeof(UINPaymentViewModel))]
    public class UINPaymentView : BusyCapableMvxFragment<UINPaymentViewModel>
    {
        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var result = this.BindingInflate(Resource.Layout.custom_services_uin_input, null);

            HasOptionsMenu = true;

            return result;
        }

        public override bool OnBackPressed()
        {
            // Detects that the barcode scanner activity is in front, based on the activity
            // AppCondition currently tracks.
            if (AppCondition.Instance.CurrentActivity is ZXing.Mobile.ZxingActivity)
            {

                var barcodePlugin = Mvx.Resolve<Common.CustomPlugins.IBarcodeScannerPlugin>();
                barcodePlugin.Close();

                // Looks for the toolbar inside this fragment's own view, not the activity's.
                var myToolbar = View.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);

                if (myToolbar != null)
                {
                    var textViewBadge = myToolbar.FindViewById<View>(Resource.Id.notifications_badge_text);

                    if (textViewBadge != null)
                    {
                        Utils.SetBooleanVisibility(textViewBadge, false);
                    }

                    var rootActivity = ParentActivity as MvvmCross.Droid.Support.V7.AppCompat.MvxCachingFragmentCompatActivity;

                    // The action bar is re-prepared only when the parent is a RootView, after the
                    // toolbar has been installed as the support action bar.
                    if(rootActivity != null && rootActivity is RootView)
                    {                        
                        rootActivity.SetSupportActionBar(myToolbar);
                        (rootActivity as RootView).PrepareActionBar();
                    }
                }

                // Returning true consumes the back press, so closing the scanner does not also
                // navigate back.
                return true;
            }

            if (ParentActivity != null && ParentActivity.Toolbar != null)
            {
                // Reinstalls the parent's toolbar with the home-up button enabled and the title,
                // logo and show/hide animation turned off.
                ParentActivity.SetSupportActionBar(ParentActivity.Toolbar);
                ParentActivity.SupportActionBar.SetHomeButtonEnabled(true);
                ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
                ParentActivity.SupportActionBar.SetShowHideAnimationEnabled(false);
                ParentActivity.SupportActionBar.SetDisplayUseLogoEnabled(false);
                ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            }

            // Returning false leaves the back press to the default handling.
            return false;
        }
    }
}
