/*
 * Fragment placed in content_frame for UINPaymentAboutViewModel, added to the back stack and
 * cacheable; it inflates the custom_services_uin_about layout with bindings and takes part in the
 * options menu.
 */
using Android.Media;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Android.OS;
using MvvmCross.Platform;
using SolnoLor.Common.Services;
using Plugin.Settings;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Business.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        IsCacheableFragment = true, ViewModelType = typeof(UINPaymentAboutViewModel))]
    public class UINPaymentAboutView : BusyCapableMvxFragment<UINPaymentAboutViewModel>
    {
        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var result = this.BindingInflate(Resource.Layout.custom_services_uin_about, null);
          
            _pageTitleCapitalizeFirst = false;
            // Makes Android call this fragment's options-menu callbacks; it is set here, during
            // view creation.
            HasOptionsMenu = true;

            return result;
        }
    }
}
