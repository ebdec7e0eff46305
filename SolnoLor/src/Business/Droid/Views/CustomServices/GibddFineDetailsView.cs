/*
 * Shows the details of one fine from the view model and wires its buttons to view-model commands.
 * OnCreateView inflates one of two layouts, chosen by IsChild, and binds the widgets.
 * OnViewModelSet subscribes to view-model events, and OnDestroy removes the same handlers. When
 * data loads or the place is geocoded, GetCoordinates picks the first view-model coordinate or
 * geocodes the offense text. It then calls SetMap, which makes the address block reveal a map
 * centred by OnMapReady. Photos are decoded from base64 into a file and opened through a
 * FileProvider chooser, the charge PDF is fetched and shared, and GetStatusString builds the
 * coloured status line.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Graphics;
using Android.Locations;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.AppCompat;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Utilities.Helpers;
using Environment = System.Environment;
using Object = Java.Lang.Object;
using CheeseBind;
using SolnoLor.Common.Business.ViewModels.CustomServices;

namespace SolnoLor.Business.Droid.Views.CustomServices
{
    /// <summary>
    /// MvvmCross shows this fragment in the root activity's content_frame for
    /// GibddFineDetailsViewModel, puts it on the back stack and caches it.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(GibddFineDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.customServices.GibddFineDetailsView")]
    public class GibddFineDetailsView: BusyCapableMvxFragment<GibddFineDetailsViewModel>, IOnMapReadyCallback
    {
        /// <summary>
        /// Must be set before OnCreateView, because it selects the child or the full layout there.
        /// </summary>
        public bool IsChild { get; set; }

        /// <summary>
        /// This is null when ViewModel is not the business subtype; the resulting exception in
        /// SendPdfTo then ends in that method's catch.
        /// </summary>
        public GibddFineDetailsViewModel_Business GibddFineDetailsViewModel => ViewModel as GibddFineDetailsViewModel_Business;

        /// <summary>
        /// The BindView fields are filled by Cheeseknife.Bind in OnCreateView and are null before
        /// it runs.
        /// </summary>
        [BindView(Resource.Id.map_view)] private CustomMapView MapView;

        [BindView(Resource.Id.old_cost)] private RubbleTextView OldSumm;

        [BindView(Resource.Id.sale_info_view)] private LinearLayout SaleInfoView;

        [BindView(Resource.Id.discount_image)] private ImageView GibddSaleInfoImage;

        [BindView(Resource.Id.call_link_button)] private Button CallLinkButton;

        [BindView(Resource.Id.maplink)] private ImageView FineShowInMapImage;

        [BindView(Resource.Id.mapaddress)] private TextView ReportPlaceTextView;

        [BindView(Resource.Id.fineAdress)] private RelativeLayout FineAdressBlock;

        [BindView(Resource.Id.offense_division_button)]
        private Button OffenseDivisionButton;

        [BindView(Resource.Id.violationBlock)] private RelativeLayout ViolationBlock;

        [BindView(Resource.Id.violation_date_ll)]
        protected View ViolationDateLL;

        [BindView(Resource.Id.impossible_to_pay)]
        protected TextView ImpossibleToPayText;

        [BindView(Resource.Id.get_pdf)] private Button GetPdf;

        #region Fields

        /// <summary>
        /// Written by SetTipExpandedView: true after an expand, false after a collapse.
        /// </summary>
        private bool _isTipExpanded;

        /// <summary>
        /// Offense place coordinates filled by GetCoordinates; SetMap treats a zero in either one
        /// as no location.
        /// </summary>
        private double _lat;
        private double _lng;
        /// <summary>
        /// Holds the inflated root; SetMap does nothing while this is still null.
        /// </summary>
        private View _view;
        private GoogleMap _googleMap;

        #endregion        

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the fragment's view is the binding-inflated layout
            // below.
            base.OnCreateView(inflater, container, savedInstanceState);
            _view =
                this.BindingInflate( IsChild? Resource.Layout.fragment_fine_details_child :
                    Resource.Layout.fragment_fine_details, null);

            // Must follow inflation so that every BindView field resolves against _view; all the
            // code below depends on those fields.
            Cheeseknife.Bind(this, _view);

            _pageTitleCapitalizeFirst = false;

            CallLinkButton.Click += (sender, args) =>
            {
                // Passes the fine's source phone number as the command parameter.
                ViewModel.CallCommand.Execute(ViewModel.Fine.SourcePhone);
            };

            HasOptionsMenu = true;
            // Adds strike-through to the old sum while keeping the paint flags already set.
            OldSumm.PaintFlags |= PaintFlags.StrikeThruText;
            GibddSaleInfoImage.Click += (o, args) => { SetTipExpandedView(); };

            // When the fine was selected from the white list, the violation block stops taking
            // taps.
            if (ViewModel.SelectedByWhiteList)
                ViolationBlock.Clickable = false;

            // The division button is blue when the fine has a DeptCode and plain text colour
            // otherwise, and only in the blue case does it get a click handler.
            OffenseDivisionButton.SetTextColor(!string.IsNullOrEmpty(ViewModel.Fine.DeptCode)
                ? new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.blue))
                : new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.text_color)));

            if (!string.IsNullOrEmpty(ViewModel.Fine.DeptCode))
            {
                // Removing before adding keeps exactly one subscription; PropyPopy repeats this
                // pair when the division name changes.
                OffenseDivisionButton.Click -= OnOffenseDivisionButtonClick;
                OffenseDivisionButton.Click += OnOffenseDivisionButtonClick;
            }

            try
            {
                GetPdf.Click += (sender, e) => { SendPdfTo(); };
            }
            catch
            {
            }

            return _view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Each subscription here has a matching removal in OnDestroy.
            ViewModel.PhotoClicked += OnPhotoClicked;
            ViewModel.PropertyChanged += PropyPopy;
            ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            if (ViewModel.PhotoClicked != null)
                ViewModel.PhotoClicked -= OnPhotoClicked;
            ViewModel.PropertyChanged -= PropyPopy;
            ViewModel.OnDataLoaded -= ViewModelOnOnDataLoaded;
        }

        /// <summary>
        /// As an async void, nothing is awaited by the caller, so every failure ends in the catch
        /// below. A null PDF does nothing. Otherwise the PDF is saved through FileOperationsPlugin,
        /// and the returned value becomes the stream extra of a send intent with the PDF MIME type,
        /// offered in a chooser.
        /// </summary>
        private async void SendPdfTo()
        {
            try
            {
                var pdf = await GibddFineDetailsViewModel.GetChargePdf();
                if (pdf != null)
                {
                    var uriFormat = FileOperationsPlugin.SaveAttachmentAndGetPath(pdf);

                    Intent intent = new Intent(Intent.ActionSend);
                    intent.PutExtra(Intent.ExtraStream, uriFormat);
                    intent.SetType("application/pdf");
                    Intent shareIntent = Intent.CreateChooser(intent, "отправить...");
                    ParentActivity.StartActivity(shareIntent);
                }
            }
            catch (Exception)
            {

            }
        }
        
        /// <summary>
        /// Writes the photo's base64 body to a file named photo.FileName in the camera folder,
        /// creating the folder if needed, and returns that file. It returns null when Base64Body is
        /// null or when any step throws; the exception is logged.
        /// </summary>
        private Java.IO.File SaveFile(GibddPhotoDecor photo)
        {
            try
            {
                var folder = new Java.IO.File(AppCondition.Instance.Settings.CameraFolder);
                if (!folder.Exists())
                {
                    folder.Mkdirs();
                }
                if (photo.Base64Body != null)
                {
                    var file = new Java.IO.File(folder, photo.FileName);
                    // OpenOrCreate opens an existing file of the same name or creates it, then
                    // writes from its start.
                    using (var fs = new System.IO.FileStream(file.Path, System.IO.FileMode.OpenOrCreate))
                    {
                        // Invalid base64 throws FormatException here, which leads to the logged
                        // null result.
                        var fileToWrite = Convert.FromBase64String(photo.Base64Body);
                        fs.Write(fileToWrite,0,fileToWrite.Length);
                        fs.Flush();
                        fs.Close();
                        return file;
                    }
                }
            }
            catch (Exception e)
            {
                var stack = e.StackTrace;
                Log.Debug("OrderHistoryAttachmentAdapter", e.Message + "\r\n" + stack);
            }
            return null;
        }

        /// <summary>
        /// Opens the saved photo in an external app picked through a chooser; a null file from
        /// SaveFile does nothing, and other exceptions are logged.
        /// </summary>
        private void OnPhotoClicked(GibddPhotoDecor photo)
        {
            try
            {
                var imageFile = SaveFile(photo);
                if (imageFile != null)
                {
                    // The MIME type comes from Android's table by extension, for example
                    // "scan.jpg" gives "jpg" and then "image/jpeg". FileHelper is used only when
                    // Android knows no type.
                    var extension = MimeTypeMap.GetFileExtensionFromUrl(photo.FileName);
                    var fileType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
                    if (fileType == null)
                    {
                        extension = FileHelper.FileExtensionFromFileName(photo.FileName);
                        fileType = FileHelper.GetMimeType(extension);
                    }

                    // The authority, the package name plus ".fileProvider", has to match a
                    // FileProvider declared by the app for the URI to resolve.
                    var uriFormat = FileProvider.GetUriForFile(ParentActivity,
                        ParentActivity.PackageName + ".fileProvider", imageFile);

                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(uriFormat, fileType);
                    // SetFlags replaces the flags to grant read access on API 19 and later;
                    // AddFlags then adds NewTask without dropping that grant.
                    if ((int)Build.VERSION.SdkInt >= 19)
                    {
                        intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                    }
                    intent.AddFlags(ActivityFlags.NewTask);
                    Intent shareIntent = Intent.CreateChooser(intent, "Открыть..");
                    ParentActivity.StartActivity(shareIntent);
                }

            }
            catch (Exception ex)
            {
                var stack = ex.StackTrace;
                Log.Debug("OrderHistoryAttachmentAdapter.Attachments", ex.Message + "\r\n" + stack);
            }
        }

        /// <summary>
        /// Toggles the discount tip by its current visibility: gone expands, anything else
        /// collapses. On expand it subscribes OnSliderAnimationEnd to scroll to the panel.
        /// </summary>
        private void SetTipExpandedView()
        {
            if (SaleInfoView.Visibility == ViewStates.Gone)
            {
                _isTipExpanded = true;
                TranslateAnimatorHelper.Expand(SaleInfoView, ParentActivity);
                SaleInfoView.AnimationEnd += OnSliderAnimationEnd;
            }
            else
            {
                _isTipExpanded = false;
                TranslateAnimatorHelper.Collapse(SaleInfoView, ParentActivity);
            }
        }

        /// <summary>
        /// Scrolls the nearest ScrollView ancestor to the panel. Its y offset is its window
        /// position minus the root's, for example 900 - 0 = 900 gives SmoothScrollTo(0, 900).
        /// </summary>
        private void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is View)
            {
                var view = sender as View;
                var parentScrollView = view.FindParentByType<ScrollView>();

                if (parentScrollView != null)
                {
                    view.Invalidate();

                    View root = view.RootView;

                    var listLocation = new int[2];
                    view.GetLocationInWindow(listLocation);

                    var rootLocation = new int[2];
                    root.GetLocationInWindow(rootLocation);

                    int yView = listLocation[1] - rootLocation[1];

                    parentScrollView.SmoothScrollTo(0, yView);
                }
            }
        }

        /// <summary>
        /// Runs the base back handling, then reports the press as handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            base.OnBackPressed();
            return true;
        }

        /// <summary>
        /// Prefers the first view-model coordinate. Without one, it geocodes the fine's Offense
        /// text and takes the first match. If geocoding fails or finds nothing, the previous values
        /// stay. SetMap runs in every case.
        /// </summary>
        private void GetCoordinates()
        {
            if (ViewModel.Coordinates != null && ViewModel.Coordinates.Count > 0)
            {
                _lat = ViewModel.Coordinates[0].Latitude;
                _lng = ViewModel.Coordinates[0].Longitude;
            }
            else
                if (ViewModel.Fine != null)
            {
                try
                {
                    var addressList = new Geocoder(ParentActivity);

                    if (!string.IsNullOrEmpty(ViewModel.Fine.Offense))
                    {
                        // A synchronous lookup that asks for at most one result.
                        var addresses = addressList.GetFromLocationName(ViewModel.Fine.Offense, 1);
                        if (addresses.Count > 0)
                        {
                            _lat = addresses[0].Latitude;
                            _lng = addresses[0].Longitude;
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    Log.Error("Geocoder", ex.Message);
                }
            }

            SetMap();
        }

        /// <summary>
        /// With a location, the address turns blue, the map icon shows and a tap toggles the map.
        /// Without one, the map stays hidden, and the whole block is hidden too if there is no
        /// offense text.
        /// </summary>
        private void SetMap()
        {
            if (_view != null)
            {
                if (_lat != 0 && _lng != 0)
                {
                    ReportPlaceTextView.SetTextColor(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.blue)));
                    Utils.SetBooleanVisibility(FineShowInMapImage, true);

                    // Each tap flips the map's visibility and drives the MapView through create,
                    // start and resume by hand; GetMapAsync(this) later calls OnMapReady.
                    FineAdressBlock.Click += (sender, e) =>
                    {
                        Utils.SetBooleanVisibility(MapView, MapView.Visibility != ViewStates.Visible);
                        MapView.OnCreate(null);
                        MapView.OnStart();
                        MapView.GetMapAsync(this);
                        MapView.OnLowMemory();
                        MapView.OnResume();
                    };
                }
                else
                {
                    Utils.SetBooleanVisibility(MapView, false);

                    if (!string.IsNullOrEmpty(ViewModel.Fine.Offense))
                    {
                        ReportPlaceTextView.SetTextColor(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.text_color)));
                    }
                    else
                    {
                        FineAdressBlock.Visibility = ViewStates.Gone;
                    }

                }

            }
        }

        #region MapStuff

        /// <summary>
        /// Called from GetMapAsync. It centres the camera at zoom 15 on _lat/_lng and adds a marker
        /// titled with the offense text, using the app's pointer icon.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            var latLng = new Android.Gms.Maps.Model.LatLng(_lat, _lng);

            _googleMap.MoveCamera(Android.Gms.Maps.CameraUpdateFactory.NewLatLngZoom(new Android.Gms.Maps.Model.LatLng(_lat, _lng), 15));

            _googleMap.AddMarker(new Android.Gms.Maps.Model.MarkerOptions()
                .SetPosition(latLng)
                .SetTitle(ViewModel.Fine.Offense)
                .SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.map_pointer)));

            _googleMap.UiSettings.ZoomControlsEnabled = true;
            _googleMap.UiSettings.CompassEnabled = false;
            _googleMap.UiSettings.RotateGesturesEnabled = false;
            _googleMap.UiSettings.IndoorLevelPickerEnabled = false;
        }

        #endregion

        /// <summary>
        /// Reacts to view-model property changes by name; properties not listed here are ignored.
        /// </summary>
        private void PropyPopy(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Fine):
                {
                    // this.View is null while the fragment has no view, so the status refresh is
                    // skipped then.
                    if (this.View != null)
                        this.View.FindViewById<TextView>(Resource.Id.status_view).TextFormatted = GetStatusString();

                    break;
                }
                case nameof(ViewModel.OffenseDivisionName):
                {
                    if (!string.IsNullOrEmpty(ViewModel.OffenseDivisionName))
                    {
                        OffenseDivisionButton.SetTextColor(!string.IsNullOrEmpty(ViewModel.Fine.DeptCode)
                            ? new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.blue))
                            : new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.text_color)));

                        // The click handler is attached at most once, however often the division
                        // name changes.
                        if (!string.IsNullOrEmpty(ViewModel.Fine.DeptCode))
                        {
                            OffenseDivisionButton.Click -= OnOffenseDivisionButtonClick;
                            OffenseDivisionButton.Click += OnOffenseDivisionButtonClick;
                        }
                    }

                    break;
                }
                // The view model's geocoding of the place ends with AddressGeocoded (raised once, after
                // the coordinates), which may come after the data loaded.
                case nameof(ViewModel.AddressGeocoded):
                {
                    GetCoordinates();
                    break;
                }
            }
        }

        private void OnOffenseDivisionButtonClick(object sender, EventArgs e)
        {
            ViewModel.ShowOffenseDivisionCommand.Execute(null);
        }

        /// <summary>
        /// The data-loaded event also resolves coordinates; AddressGeocoded can trigger the same
        /// work again later.
        /// </summary>
        private void ViewModelOnOnDataLoaded(object sender, EventArgs e)
        {
            GetCoordinates();
        }

        /// <summary>
        /// Returns the status label, a space and a date, with only the label coloured, or null when
        /// there is no view model or fine. A linked judicial debt overrides the status. Paid,
        /// Removed and Overdue drop the date, so "Оплачено" becomes "Оплачено " with a trailing
        /// space.
        /// </summary>
        public SpannableString GetStatusString()
        {
            if (ViewModel != null && ViewModel.Fine != null)
            {
                var status = ViewModel.Fine.Status;
                var date = ViewModel.Fine.PayBeforeDate;

                Color color;
                string text;

                if (ViewModel.LinkedJudicalDebt != null)
                {
                    text =  StringResources.GibddLinkedJudicialDebtExist2;
                    color = Color.Rgb(238, 63, 88);
                    date = "";
                }
                else
                {
                    switch (status)
                    {
                        case DebtStatus.Paid:
                            color = Color.Rgb(143, 143, 148);
                            text = "Оплачено";
                            date = "";
                            break;
                        case DebtStatus.Removed:
                            color = Color.Rgb(143, 143, 148);
                            text = "Штраф отменен";
                            date = "";
                            break;
                        case DebtStatus.Incentives:
                            color = Color.Rgb(143, 143, 148);
                            text = "Оплатить до";
                            break;
                        case DebtStatus.Unpaid:
                            color = Color.Rgb(143, 143, 148);
                            text = "Оплатить до";
                            // Unpaid status with no pay-before date shows "К оплате" instead of a
                            // deadline.
                            if (string.IsNullOrEmpty(date))
                            {
                                text = "К оплате";
                            }
                            break;
                        case DebtStatus.Overdue:
                            color = Color.Rgb(238, 63, 88);
                            text = "Оплата просрочена";
                            date = "";
                            break;
                        default:
                            color = Color.Rgb(143, 143, 148);
                            text = "";
                            break;
                    }

                }

                var spanString = new SpannableString(text + " " + date);
                try
                {
                    // For an unknown status the label is empty; Android rejects zero-length
                    // exclusive spans, so the exception is logged and the string is returned
                    // uncoloured.
                    spanString.SetSpan(new ForegroundColorSpan(color),
                        0, text.Length, SpanTypes.ExclusiveExclusive);
                }
                catch (Exception e)
                {
                    Log.Debug("GetStatusString", e.Message);
                }

                return spanString;
            }
            return null;
        }
    }
}
