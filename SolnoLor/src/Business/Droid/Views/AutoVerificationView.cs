/*
 * Shows the automatic verification screen as an MvvmCross fragment placed in RootViewModel's
 * content frame. It inflates a bound layout and handles the toolbar's home button. The resume and
 * pause overrides only forward to the base class.
 */
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;
using Android.Support.V4.Content;
using Android.Graphics;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Uses the same presenter setup as the other content-frame screens: a back-stack entry, a
    /// cacheable fragment, and a binding to AutoVerificationViewModel.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, IsCacheableFragment = true,
        ViewModelType = typeof(AutoVerificationViewModel))]
    [Register("solnolor.business.droid.views.AutoVerificationView")]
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
            switch (item.ItemId)
            {
                // The home (up) arrow calls OnBackPressed. The method then still falls through to
                // the base handler, so its return value is whatever the base returns.
                case Android.Resource.Id.Home:
                    {
                        this.OnBackPressed();
                    }
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
        
    }
}
