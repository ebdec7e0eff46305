/*
 * Edit screen for one vehicle, shown in the root view model's content frame. The bound layout
 * holds the number plate, registration certificate and name fields. The certificate field gets a
 * Decoro input mask when it is inflated. Between OnStart and OnStop, the view reports each field's
 * loss of focus to the view model by property name. It also listens to the view model to flip the
 * help arrow and to show or hide one error label per field. SetupToolbar swaps the activity's
 * shared toolbar for this layout's own toolbar, whose back arrow runs the view model's
 * GoBackCommand.
 */
namespace SolnoLor.Business.Droid.Views.Profile
{
    using System.ComponentModel;
    using Android.Runtime;
    using SolnoLor.Business.Droid.Views.Base;
    using MvvmCross.Droid.Shared.Attributes;

    using SolnoLor.Common.Business.ViewModels.Vehicle;
    using SolnoLor.Common.ViewModels;

    using Android.OS;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;

    using CheeseBind;

    using RU.Tinkoff.Decoro;
    using RU.Tinkoff.Decoro.Watchers;
    
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, IsCacheableFragment = true, AddToBackStack = true, ViewModelType = typeof(VehicleDetailViewModel))]
    [Register("solnolor.business.droid.views.profile.VehicleDetailView")]
    public class VehicleDetailView : BusyCapableMvxFragment<VehicleDetailViewModel>
    {
        const string TAG = "VehicleDetailView";

        [BindView(Resource.Id.tv_help_toggle_icon)]
        ImageView _helpToggleIcon;

        [BindView(Resource.Id.profile_toolbar)]
        Android.Support.V7.Widget.Toolbar _vehicle_toolbar;

        [BindView(Resource.Id.previous_page_btn)]
        View back_arrow_btn;

        [BindView(Resource.Id.tv_number_error)]
        TextView tv_number_error;

        [BindView(Resource.Id.tv_regCert_error)]
        TextView tv_regCert_error;

        [BindView(Resource.Id.tv_name_error)]
        TextView tv_name_error;

        [BindView(Resource.Id.et_regCert)]
        EditText et_regCert;

        [BindView(Resource.Id.et_number)]
        EditText et_number;

        [BindView(Resource.Id.et_name)]
        EditText et_name;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.profile_vehicle_detail, null);

            Cheeseknife.Bind(this, view);  

            // A terminated Decoro mask accepts no input beyond the slots of the certificate
            // pattern.
            var mask = MaskImpl.CreateTerminated(DecoroMasks.VEHICLE_REGISTRATION_CERT);
            // The field's current text goes into the mask before the watcher is installed, so a
            // prefilled certificate is already formatted to the pattern.
            mask.InsertFront(et_regCert.Text);
            new MaskFormatWatcher(mask).InstallOn(et_regCert);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // These handlers are added in OnStart and removed in OnStop, so field and view model
            // events reach the fragment only while it is started.
            et_number.FocusChange += FocusListener;
            et_regCert.FocusChange += FocusListener;
            et_name.FocusChange += FocusListener;

            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        public override void OnStop()
        {
            base.OnStop();

            et_number.FocusChange -= FocusListener;
            et_regCert.FocusChange -= FocusListener;
            et_name.FocusChange -= FocusListener;

            ViewModel.PropertyChanged -= OnPropertyChanged;
        }

        /// <summary>
        /// Reacts only to losing focus. The view id picks the view model property name passed to
        /// OnFieldLostFocus, and views with other ids are ignored.
        /// </summary>
        private void FocusListener(object sender, View.FocusChangeEventArgs args)
        {
            if (!args.HasFocus)
            {
                var editText = sender as View;
                if (editText != null)
                {
                    switch (editText.Id)
                    {
                        case Resource.Id.et_number:
                            ViewModel.OnFieldLostFocus(nameof(VehicleDetailViewModel.NumberPlate));
                            break;
                        case Resource.Id.et_regCert:
                            ViewModel.OnFieldLostFocus(nameof(VehicleDetailViewModel.RegCertificateString));
                            break;
                        case Resource.Id.et_name:
                            ViewModel.OnFieldLostFocus(nameof(VehicleDetailViewModel.Name));
                            break;
                    }
                }
            }
        }

        public override void SetupToolbar()
        {            
            // The activity's shared toolbar is hidden, and this layout's toolbar takes its place
            // as the support action bar without a title.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;            
            ParentActivity.IsShowCustomToolbar = true;


            ParentActivity.SetSupportActionBar(_vehicle_toolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            // The layout's own back arrow runs the view model's GoBackCommand rather than the
            // activity's back handling.
            back_arrow_btn.Click += (sender, args) =>
            {
                ViewModel.GoBackCommand.Execute(null);
            };
        }
        
        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(VehicleDetailViewModel.IsHelpInfoCertificateVisible):
                    // The arrow points up while the certificate help is shown and down while it is
                    // hidden.
                    int iconSrc = ViewModel.IsHelpInfoCertificateVisible ?
                        Resource.Drawable.ic_arrow_up_red :
                        Resource.Drawable.ic_arrow_down_red;
                    _helpToggleIcon.SetImageResource(iconSrc);
                    break;
                case nameof(VehicleDetailViewModel.NumberPlateError):
                    // Each error label shows only while its error property is non-null; these
                    // branches change visibility, not the label text.
                    tv_number_error.Visibility = ViewModel.NumberPlateError == null ? ViewStates.Gone : ViewStates.Visible;
                    break;
                case nameof(VehicleDetailViewModel.RegCertificateStringError):
                    tv_regCert_error.Visibility = ViewModel.RegCertificateStringError == null ? ViewStates.Gone : ViewStates.Visible;
                    break;
                case nameof(VehicleDetailViewModel.NameError):
                    tv_name_error.Visibility = ViewModel.NameError == null ? ViewStates.Gone : ViewStates.Visible;
                    break;
            }
        }
    }
}
