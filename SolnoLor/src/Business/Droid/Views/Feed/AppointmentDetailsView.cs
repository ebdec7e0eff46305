/*
 * Shows one appointment's details inside the root screen. It inflates a bound layout and wires its
 * fields, then keeps the root view hidden until the view model has data. The root becomes visible
 * either at once, if `IsDataLoaded` is already true, or when `OnDataLoaded` fires. The action bar
 * title follows the service name of `AppointmentDetails` each time that property changes. The
 * action buttons layout is always collapsed here.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Feed;
using Entities = SolnoLor.Entities;
using CheeseBind;
using RelativeLayout = Android.Widget.RelativeLayout;
using Android.Content;

namespace SolnoLor.Business.Droid.Views.Feed
{
    /// <summary>
    /// Registers the fragment for the root view model's `content_frame` container, with back stack
    /// entry and caching enabled, bound to `AppointmentDetailsViewModel`.
    /// </summary>
    [MvvmCross.Droid.Shared.Attributes.MvxFragment
        (typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame
            , false, ViewModelType = typeof(AppointmentDetailsViewModel), 
            AddToBackStack = true, IsCacheableFragment = true)]
    public class AppointmentDetailsView : BusyCapableMvxFragment<AppointmentDetailsViewModel>
    {
        #region Locals
        [BindView(Resource.Id.action_buttons)]
        public RelativeLayout ButtonLayout;
        [BindView(Resource.Id.root_view)]
        public View RootView;
        public override bool ReplaceFragment
        {
            get { return true; }
        }

        #endregion

        #region Overrided methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the view returned is the one inflated below.
            base.OnCreateView(inflater, container, savedInstanceState);

            var ig = this.BindingInflate(Resource.Layout.appointment_details_view, null);
            // Binding must follow inflation, because `RootView` and `ButtonLayout` are only filled
            // in by it.
            Cheeseknife.Bind(this, ig);

            Utils.SetBooleanVisibility(this.RootView, false);
            this.ButtonLayout.Visibility = ViewStates.Gone;
            // Only `AppointmentDetails` changes reach the title; a null value leaves the previous
            // title in place.
            this.ViewModel.PropertyChanged += (sender, e) =>
             {
                 switch (e.PropertyName)
                 {
                     case nameof(ViewModel.AppointmentDetails):
                         if (this.ViewModel.AppointmentDetails != null)
                             this.ActionBar.Title = this.ViewModel.AppointmentDetails.Detail.EqueueServiceName;
                         break;
                 }
             };
            // Checked before subscribing so a view model that finished loading earlier still shows
            // its content.
            if (this.ViewModel.IsDataLoaded)
                Utils.SetBooleanVisibility(this.RootView, true);
            this.ViewModel.OnDataLoaded += (sender, e) =>
            {
                Utils.SetBooleanVisibility(this.RootView, true);
            };
            this.HasOptionsMenu = true;

            return ig;
        }
        #endregion


    }
}
