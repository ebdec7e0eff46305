/*
 * A fragment for the UIN payment "about" page, shown in RootViewModel's content_frame and added to
 * the back stack. It inflates a data-bound layout and turns off first-letter capitalisation of the
 * page title.
 */
using Android.App;
using Android.OS;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false,
       ViewModelType = typeof(UINPaymentAboutViewModel),
       AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("rt.pririvan.client.droid.views.UINPaymentAboutView")]
    public class UINPaymentAboutView : BusyCapableMvxFragment<UINPaymentAboutViewModel>
    {
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            // The base view returned here is discarded, and the bound layout inflated on the next
            // line is returned instead.
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.FragmentUINPaymentAbout, null);
            _pageTitleCapitalizeFirst = false;
            // This lets the fragment add items to the host activity's options menu.
            HasOptionsMenu = true;
            return view;
        }
    }
}
