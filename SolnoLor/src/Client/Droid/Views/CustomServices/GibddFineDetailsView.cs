/*
 * Android fragments for the detail screens of a Gibdd fine, a violation reason, a state fee and a
 * judicial debt. Each screen inflates its layout with MvvmCross binding and binds widget fields
 * through CheeseBind. On the fine screen, view-model events drive the updates: when data loads or
 * coordinates change, it resolves a latitude and longitude from the view model, or else by
 * geocoding the offense text, and then lets a tap on the violation place start an embedded map.
 * Photo taps decode the Base64 body into a file in the camera folder and open it through a file
 * provider. The judicial debt screen builds a banner whose icon, texts and tappable links depend
 * on the banner state, and it redeploys or updates that banner on resume and on state changes.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.CustomServices;
using Android.Net;
using Android.Gms.Maps;
using System;
using Java.IO;
using System.IO;
using Android.Webkit;
using SolnoLor.Utilities.Helpers;
using Android.Gms.Maps.Model;
using System.Threading.Tasks;
using Android.Util;
using SolnoLor.Client.Droid.Extensions;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views.CustomServices
{
	/// <summary>
	/// Cacheable back-stack fragment shown in the root content frame. It implements
	/// IOnMapReadyCallback so that MapView.GetMapAsync(this) calls back into OnMapReady.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(GibddFineDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.customServices.GibddFineDetailsView")]
	public class GibddFineDetailsView : BusyCapableMvxFragment<GibddFineDetailsViewModel>, IOnMapReadyCallback
	{


		[BindView(Resource.Id.mapView)]
		CustomMapView MapView;

		[BindView(Resource.Id.oldSummValue)]
		RubbleTextView OldSumm;

		[BindView(Resource.Id.saleInfoView)]
		LinearLayout SaleInfoView;

		[BindView(Resource.Id.gibddSaleInfoImage)]
		ImageView GibddSaleInfoImage;

		[BindView(Resource.Id.fineShowInMapImage)]
		ImageView FineShowInMapImage;

		[BindView(Resource.Id.fine_violation_place_block)]
		View ViolationPlaceView;

		[BindView(Resource.Id.fine_violation_place_text)]
		TextView ViolationPlaceText;

		[BindView(Resource.Id.offenseDivisionText)]
		TextView OffenseDivisionText;

		[BindView(Resource.Id.violation_block)]
		RelativeLayout ViolationBlock;

		[BindView(Resource.Id.attachments_view)]
		View AttachmentsView;

		/// <summary>
		/// Picks the child layout variant when true, so it must be set before OnCreateView runs.
		/// </summary>
		public bool IsChild { get; set; }

		/// <summary>
		/// Filled by InitCoordinates. If either value is still zero, SetMap treats the location as
		/// missing and hides the map.
		/// </summary>
		double _lat;
		double _lng;
		bool _pinAdded;
		/// <summary>
		/// Set while the click handler runs the MapView lifecycle calls, and cleared at the end of
		/// that same handler.
		/// </summary>
		bool _mapBusy;
		bool _mapCreated;

		/// <summary>
		/// Root of the inflated layout. SetMap does nothing while this is null.
		/// </summary>
		Android.Views.View _view;

		GoogleMap _googleMap;

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// The layout is inflated without a parent, and it is returned as the fragment's view.
			_view = this.BindingInflate(!IsChild ? Resource.Layout.gibdd_fine_details_fragment : Resource.Layout.gibdd_fine_details_fragment_child, null);
			// Binding has to run right after inflation, because the [BindView] fields such as
			// OldSumm and GibddSaleInfoImage are used just below.
			Cheeseknife.Bind(this, _view);
			_pageTitleCapitalizeFirst = false;
			HasOptionsMenu = true;
			// OR-ing the flag adds strike-through and keeps the paint flags the TextView already
			// had.
			OldSumm.PaintFlags |= PaintFlags.StrikeThruText;

			GibddSaleInfoImage.Click += (object o, EventArgs args) =>
			 {
				 SetTipExpandedView();
			 };

			// Without a fine, the status view keeps whatever the layout defines.
			if (ViewModel.Fine != null)
			{
				TextView statusStr = _view.FindViewById<TextView>(Resource.Id.status);
				SpannableString str = GetStatusString();
				// Blank status text hides the view. For example, an unknown status yields "" plus
				// a space, which trims to empty and so is hidden.
				if (str != null && str.ToString().Trim().IsNotNullOrEmpty())
				{
					statusStr.TextFormatted = str;
					Utils.SetBooleanVisibility(statusStr, true);
				}
				else
				{
					Utils.SetBooleanVisibility(statusStr, false);
				}

				if (ViewModel.IsImpossibleToPay == true)
				{
					SpannableString s = new SpannableString(StringResources.GibddFineDetails_IsImpossibleToPay);
					s.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.inputError))), 78, 96, SpanTypes.ExclusiveExclusive);
				}
			}

			// A fine selected by the white list gets a violation block that does not react to
			// taps.
			if (ViewModel.SelectedByWhiteList)
			{
				ViolationBlock.Clickable = false;
			}
			return _view;
		}

		/// <summary>
		/// Subscriptions are made once the view model exists. The handlers touch bound widgets, so
		/// they rely on the view having been inflated.
		/// </summary>
		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
			ViewModel.PhotoClicked += OnPhotoClicked;
			ViewModel.PropertyChanged += PropyPopy;
		}

		/// <summary>
		/// Coordinates are resolved first, because InitCoordinates ends in SetMap, which needs
		/// them. Then the text colour and the attachments block are refreshed.
		/// </summary>
		private void ViewModelOnOnDataLoaded(object sender, EventArgs e)
		{
			InitCoordinates();
			ResetOffenseDivisionTextColor();
			ResetPhotoVisibility();
		}

		/// <summary>
		/// Always reports the back press as handled, after the base handling has run.
		/// </summary>
		public override bool OnBackPressed()
		{
			base.OnBackPressed();
			return true;
		}

		/// <summary>
		/// Runs when GetMapAsync finishes. It centres the camera at zoom 15 on the current
		/// _lat/_lng and adds a marker titled with the offense text. It uses the coordinates as
		/// they are at callback time.
		/// </summary>
		public async void OnMapReady(GoogleMap googleMap)
		{
			_googleMap = googleMap;
			var markerLocation = new LatLng(_lat, _lng);
			_googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(_lat, _lng), 15));
			_googleMap.AddMarker(new MarkerOptions().SetPosition(markerLocation).SetTitle(ViewModel.GibddDetails.Offense)
				.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ContactBubble)));
			_googleMap.UiSettings.ZoomControlsEnabled = true;
			_googleMap.UiSettings.CompassEnabled = false;
			_googleMap.UiSettings.RotateGesturesEnabled = false;
			_googleMap.UiSettings.IndoorLevelPickerEnabled = false;
			await Task.Delay(500).ConfigureAwait(continueOnCapturedContext: true);
		}

		/// <summary>
		/// With a known location, it highlights the place text in the error colour, shows the map
		/// icon and makes the place block toggle the map. Without one, it hides the map, then
		/// either recolours the text or hides the whole block when there is no offense text.
		/// </summary>
		void SetMap()
		{
			if (_view != null && ViewModel.GibddDetails != null)
			{
				// Both values must be nonzero, so a point lying exactly on the equator or the
				// prime meridian counts as missing.
				if (_lat != 0 && _lng != 0)
				{
					ViolationPlaceText.SetTextColor(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.inputError)));
					Utils.SetBooleanVisibility(FineShowInMapImage, true);
					ViolationPlaceView.Click += (object sender, EventArgs e) =>
					{
						// Debounce: a tap within 0.5 s of the previous accepted tap is ignored.
						// lastClick starts at fragment creation, so taps in the first half second
						// are ignored as well.
						if (DateTime.Now - lastClick < TimeSpan.FromSeconds(.5))
						{
							return;
						}
						lastClick = DateTime.Now;
						if (!_mapBusy)
						{
							_mapBusy = true;
							// Flips the map's visibility, so taps alternate between showing and
							// hiding it.
							Utils.SetBooleanVisibility(MapView, MapView.Visibility != ViewStates.Visible);
							
							// MapView needs the host's lifecycle forwarded before it renders. Each
							// tap replays OnCreate, OnStart, GetMapAsync and OnResume in that
							// order.
							MapView.OnCreate(null);
							MapView.OnStart();
							MapView.GetMapAsync(this);

							MapView.OnLowMemory();
							MapView.OnResume();
							_mapBusy = false;
						}
					};
				}
				else
				{
					Utils.SetBooleanVisibility(MapView, false);
					if (!string.IsNullOrEmpty(ViewModel.GibddDetails.Offense))
					{
						ViolationPlaceText.SetTextColor(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.primaryText)));
					}
					else
					{
						ViolationPlaceView.Visibility = ViewStates.Gone;
					}
				}
			}
		}

		/// <summary>
		/// Writes the photo into the camera folder and returns the file. It returns null when there
		/// is no Base64 body, when the name resolves outside the folder, or after any exception,
		/// which is logged.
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
					var folderPath = folder.CanonicalPath;
					// A trailing separator makes the prefix test match whole directory names.
					// Without it, a folder "/a/cam" would also accept "/a/camera/x".
					if (!folderPath.EndsWith(Java.IO.File.Separator, StringComparison.Ordinal))
					{
						folderPath += Java.IO.File.Separator;
					}
					// The canonical path resolves ".." segments, so a FileName such as "../x.jpg"
					// lands outside the folder and yields null.
					if (!file.CanonicalPath.StartsWith(folderPath, StringComparison.Ordinal))
					{
						return null;
					}
					FileStream f = new FileStream(file.Path, FileMode.OpenOrCreate);

					// Malformed Base64 throws a FormatException, which the catch below turns into
					// a null result.
					byte[] bytes = Convert.FromBase64String(photo.Base64Body);
					f.Write(bytes, 0, bytes.Length);
					f.Flush();
					f.Close();

					return file;
				}
			}
			catch (Exception e)
			{
				var stackTrace = e.StackTrace;
				Log.Debug("OrderHistoryAttachmentAdapter", e.Message + "\r\n" + stackTrace);
			}
			return null;
		}

		/// <summary>
		/// Handles photo taps. It waits for storage permission and returns silently if it is
		/// refused; otherwise it saves the photo and offers apps that can view it.
		/// </summary>
		private async void OnPhotoClicked(GibddPhotoDecor photo)
		{
			bool result = await PermissionsCheckHelper.GetInstance().CheckPermissions(Common.Helpers.PermissionType.Storage);
			if (!result)
				return;

			try
			{
				var file = SaveFile(photo);
				if (file != null)
				{
					// The MIME type comes from Android's MimeTypeMap first. When that knows no
					// type, it falls back to FileHelper's own extension lookup.
					var extension = MimeTypeMap.GetFileExtensionFromUrl(photo.FileName);
					var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
					if (mimeType == null)
					{
						extension = FileHelper.FileExtensionFromFileName(photo.FileName);
						mimeType = FileHelper.GetMimeType(extension);
					}

					// Viewer apps receive a content URI from FileProvider with the authority
					// "<package>.fileProvider", not a raw file path.
					var fileUri = Android.Support.V4.Content.FileProvider.GetUriForFile(ParentActivity, ParentActivity.PackageName + ".fileProvider", file);
					Intent myIntent = new Intent(Android.Content.Intent.ActionView);
					myIntent.SetDataAndType(fileUri, mimeType);
					// On API 19 and above, SetFlags replaces all flags with read permission for
					// the URI. NewTask is then added in every case.
					if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
					{
						myIntent.SetFlags(ActivityFlags.GrantReadUriPermission);
					}
					myIntent.AddFlags(ActivityFlags.NewTask);
					// Wraps the intent in a chooser, so the user picks the viewer app.
					Intent chooserIntent = Intent.CreateChooser(myIntent, "Открыть..");
					ParentActivity.StartActivity(chooserIntent);
				}
			}
			catch (Exception e)
			{
				var stackTrace = e.StackTrace;
				Log.Debug("OrderHistoryAttachmentAdapter.Attachments", e.Message + "\r\n" + stackTrace);
			}
		}

		/// <summary>
		/// Time of the last accepted tap on the violation place, used for the 0.5 s debounce.
		/// </summary>
		DateTime lastClick = DateTime.Now;

		/// <summary>
		/// Toggles the sale info panel. When expanding, it also subscribes to the animation end so
		/// that the panel is scrolled into view.
		/// </summary>
		private void SetTipExpandedView()
		{
			if (SaleInfoView.Visibility == ViewStates.Gone)
			{
				TranslateAnimatorHelper.Expand(SaleInfoView, ParentActivity);
				SaleInfoView.AnimationEnd += OnSliderAnimationEnd;
			}
			else
			{
				TranslateAnimatorHelper.Collapse(SaleInfoView, ParentActivity);
			}
		}

		/// <summary>
		/// After the animation ends, it scrolls the nearest enclosing ScrollView. The target y is
		/// the view's window y minus the root's window y; for example, 900 − 0 scrolls to 900.
		/// </summary>
		void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			if (sender is View)
			{
				var animationView = sender as View;
				var scrollView = animationView.FindParentByType<ScrollView>();
				if (scrollView != null)
				{
					animationView.Invalidate();

					var rootView = animationView.RootView;
					var animationViewInWindowCoordinates = new int[2];
					animationView.GetLocationInWindow(animationViewInWindowCoordinates);
					var rootViewInWindowCoordinates = new int[2];
					rootView.GetLocationInWindow(rootViewInWindowCoordinates);
					var y = animationViewInWindowCoordinates[1] - rootViewInWindowCoordinates[1];
					scrollView.SmoothScrollTo(0, y);
				}
			}
		}

		/// <summary>
		/// Prefers the first coordinate from the view model. Otherwise it geocodes the offense text
		/// and takes the single best match. Failures are logged and leave the previous values.
		/// SetMap runs in every case.
		/// </summary>
		private void InitCoordinates()
		{
			if (ViewModel.Coordinates != null && ViewModel.Coordinates.Count > 0)
			{
				_lat = ViewModel.Coordinates[0].Latitude;
				_lng = ViewModel.Coordinates[0].Longitude;
			}
			else
				if (ViewModel.Fine != null && ViewModel.GibddDetails != null)
			{
				try
				{
					Geocoder coder = new Geocoder(ParentActivity);
					if (!String.IsNullOrEmpty(ViewModel.GibddDetails.Offense))
					{
						var address = coder.GetFromLocationName(ViewModel.GibddDetails.Offense, 1);
						// An empty geocoder result leaves _lat/_lng unchanged, possibly still
						// zero, so SetMap treats the place as unmapped.
						if (address.Count > 0)
						{
							_lat = address[0].Latitude;
							_lng = address[0].Longitude;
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
		/// Maps changed property names to partial refreshes. The names are compared as literal
		/// strings, so renaming a view-model property means updating these cases.
		/// </summary>
		private void PropyPopy(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Fine":
					// View is null before the layout is created and after it is destroyed; the
					// status is not updated then.
					if (View != null)
					{
						View.FindViewById<TextView>(Resource.Id.status).TextFormatted = GetStatusString();
					}
					break;
				case "GibddDetails":
					ResetOffenseDivisionTextColor();
					break;
				case "Coordinates":
					InitCoordinates();
					break;
				case "PhotoVisible":
					ResetPhotoVisibility();
					break;
			}
		}

		/// <summary>
		/// Recolours the division text only when a division name exists; otherwise the current
		/// colour is kept.
		/// </summary>
		private void ResetOffenseDivisionTextColor()
		{
			if (!string.IsNullOrEmpty(ViewModel.GibddDetails?.OffenseDivisionName))
			{
				OffenseDivisionText.SetTextColor(!string.IsNullOrEmpty(ViewModel.GibddDetails.OffenseDivisionName) ?
					new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.inputError)) :
					new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.primaryText)));
			}
		}

		/// <summary>
		/// Animates the attachments block closed or open to match PhotoVisible.
		/// </summary>
		private void ResetPhotoVisibility()
		{
			if (!ViewModel.PhotoVisible)
				TranslateAnimatorHelper.Collapse(AttachmentsView, ParentActivity);
			else
				TranslateAnimatorHelper.Expand(AttachmentsView, ParentActivity);
		}

		/// <summary>
		/// Builds the coloured status line as label + " " + date, with the colour span covering
		/// only the label. It returns null when there is no view model or fine.
		/// </summary>
		public SpannableString GetStatusString()
		{
			if (ViewModel != null && ViewModel.Fine != null)
			{
				var status = ViewModel.Fine.Status;
				// Empty when the fine has no pay-before date, so the result then ends with a lone
				// space.
				var payBefore = ViewModel.Fine.PayBefore.HasValue ? ViewModel.Fine.PayBefore.Value.ToString("dd.MM.yyyy") : string.Empty;
				Color color;
				string text;

				// A linked judicial debt overrides the fine's own status, giving a red label and
				// no date.
				if (ViewModel.LinkedJudicalDebt != null)
				{
					text = StringResources.GibddLinkedJudicialDebtExist2;
					color = Color.Rgb(238, 63, 88);
					payBefore = "";
				}
				else
				{
					switch (status)
					{
						case DebtStatus.Paid:
							color = Color.Rgb(143, 143, 148);
							text = "Оплачено";
							payBefore = "";
							break;
						case DebtStatus.Removed:
							color = Color.Rgb(143, 143, 148);
							text = "Штраф отменен";
							payBefore = "";
							break;
						// Only PayedExpired and Unpaid keep the date after the label; every other
						// branch clears it.
						case DebtStatus.PayedExpired:
							color = Color.Rgb(143, 143, 148);
							text = "Оплатить до";
							break;
						case DebtStatus.Unpaid:
							color = Color.Rgb(143, 143, 148);
							text = "Оплатить до";
							if (string.IsNullOrEmpty(payBefore))
								text = "К оплате";
							break;
						case DebtStatus.Overdue:
							color = Color.Rgb(238, 63, 88);
							text = "Оплата просрочена";
							payBefore = "";
							break;
						// An unknown status gives an empty label. The caller in OnCreateView hides
						// the resulting blank string.
						default:
							color = Color.Rgb(143, 143, 148);
							text = "";
							break;
					}
				}

				var ss = new SpannableString(text + " " + payBefore);
				try
				{
					// The span covers characters 0 to text.Length, which is the label without the
					// date. A failure only logs and still returns the uncoloured string.
					ss.SetSpan(new ForegroundColorSpan(color), 0, text.Length, SpanTypes.ExclusiveExclusive);
				}
				catch (Exception e)
				{
					Android.Util.Log.Debug("GetStatusString", e.Message);
				}
				return ss;
			}
			return null;
		}
	}


	/// <summary>
	/// Fragment whose content comes entirely from layout bindings to its view model.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(GibddFineViolationReasonViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.customServices.GibddFineViolationReasonView")]
	public class GibddFineViolationReasonView : BusyCapableMvxFragment<GibddFineViolationReasonViewModel>
	{
		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.gibdd_fine_violation_reason_fragment, null);
			Cheeseknife.Bind(this, view);
			return view;
		}
	}


	/// <summary>
	/// Fragment for state fee details. Its only view code is the strike-through on the old sum.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(StateFeeDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.customServices.StateFeeDetaillView")]
	public class StateFeeDetaillView : BusyCapableMvxFragment<StateFeeDetailsViewModel>
	{

		[BindView(Resource.Id.oldSummValue)]
		RubbleTextView OldSumm;

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.state_fee_details_fragment, null);
			Cheeseknife.Bind(this, view);

			return view;
		}

		public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// Applied in OnViewCreated, after OnCreateView has bound OldSumm, and OR-ed in so the
			// existing paint flags are kept.
			OldSumm.PaintFlags |= PaintFlags.StrikeThruText;
		}

		/// <summary>
		/// Scrolls the enclosing ScrollView to the animated view's offset from the root view,
		/// computed as on the fine screen.
		/// </summary>
		private void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
		{
			if (sender is View)
			{
				var animationView = sender as View;
				var scrollView = animationView.FindParentByType<Android.Widget.ScrollView>();
				if (scrollView != null)
				{
					animationView.Invalidate();

					var rootView = animationView.RootView;
					var animationViewInWindowCoordinates = new int[2];
					animationView.GetLocationInWindow(animationViewInWindowCoordinates);
					var rootViewInWindowCoordinates = new int[2];
					rootView.GetLocationInWindow(rootViewInWindowCoordinates);
					var y = animationViewInWindowCoordinates[1] - rootViewInWindowCoordinates[1];
					scrollView.SmoothScrollTo(0, y);
				}
			}
		}
	}


	/// <summary>
	/// Fragment for judicial debt details that shows a state-dependent banner in the
	/// bannerContainer layout.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(JudicialDebtDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.CustomServices.JudicialDebtDetailsView")]
	public class JudicialDebtDetailsView : BusyCapableMvxFragment<JudicialDebtDetailsViewModel>
	{
		View _phoneBlock;

		/// <summary>
		/// Title and subtitle texts for each banner state. The link labels passed in GetBuilder are
		/// phrases taken from these texts.
		/// </summary>
		const string TITLE_1 = "Вы можете подать заявление о прекращении исполнительного производства. Подать заявление";
		const string SUBTITLE_1 = "Просмотреть данные об оплате штрафа в моих событиях";

		const string TITLE_2 = "Платеж в обработке";
		const string SUBTITLE_2 = "Платеж по этому начислению проведен и обрабатывается в ФССП России.\nПодробнее";

		const string TITLE_3 = "Ваш платеж обработан ФССП России";
		const string SUBTITLE_3 = "Узнать о ходе исполнительного производства вы можете по телефону +7 (495) 310-98-83 или подав заявление в ФССП";

		const string TITLE_4 = "";
		const string SUBTITLE_4 = "Для оплаты этой задолженности недостаточно сведений. Для уточнения данных и оплаты обратитесь в ФССП по телефону 8 (800) 250-39-32 (fssprus.ru)";

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.judical_debt_details_fragment, null);

			// Banner changes arrive through this subscription, which is made on every view
			// creation.
			ViewModel.PropertyChanged += PropyPopy;
			HasOptionsMenu = true;

			return view;
		}

		/// <summary>
		/// Prepares a banner builder for the state, parented to bannerContainer. It returns null
		/// without an activity or view. Each state sets an icon, texts and links that run a
		/// view-model command or start an intent. Any other state removes the current banner and
		/// returns a builder with only its parent set.
		/// </summary>
		private Extensions.DebtDetailBanner.Builder GetBuilder(JudicialDebtBannerState state)
		{
			if (ParentActivity != null && View != null)
			{
				LinearLayout bannerContainer = View.FindViewById<LinearLayout>(Resource.Id.bannerContainer);

				var builder = Extensions.DebtDetailBanner.GetBuilder(ParentActivity);
				builder.SetParent(bannerContainer);

				switch (state)
				{
					case JudicialDebtBannerState.CloseEnfExecProd:
						builder.SetIcon(Resource.Drawable.stage_debt);
						builder.SetTitle(TITLE_1);
						builder.AddTitleLink("Подать заявление", Extensions.DebtDetailBanner.SpanStyle.Underline, Color.DimGray, () =>
						{
							ViewModel.OpenFsspServiceCommand.Execute(null);
						});
						builder.SetSubTitle(SUBTITLE_1);
						builder.AddSubTitleLink("моих событиях", Extensions.DebtDetailBanner.SpanStyle.Underline, Color.DimGray, () =>
						{
							ViewModel.ShowPaymentsCommand.Execute(null);
						});
						break;

					case JudicialDebtBannerState.ChargeProcessed:
						builder.SetIcon(Resource.Drawable.finish_debt);
						builder.SetTitle(TITLE_3);
						builder.SetSubTitle(SUBTITLE_3);
						builder.AddSubTitleLink("+7 (495) 310-98-83", Extensions.DebtDetailBanner.SpanStyle.Normal, Color.SkyBlue, () =>
						{
							// ActionDial opens the dialer with the number filled in; it does not
							// place the call.
							var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:+7(495)310-98-83"));
							StartActivity(intent);
						});
						builder.AddSubTitleLink("подав заявление", Extensions.DebtDetailBanner.SpanStyle.Underline, Color.DimGray, () =>
						{
							ViewModel.OpenFsspServiceCommand.Execute(null);
						});
						break;

					case JudicialDebtBannerState.PaymentInProcess:
						builder.SetIcon(Resource.Drawable.finish_debt);
						builder.SetTitle(TITLE_2);
						builder.SetSubTitle(SUBTITLE_2);
						builder.AddSubTitleLink("Подробнее", Extensions.DebtDetailBanner.SpanStyle.Underline, Color.DimGray, () =>
						{
							ViewModel.GoToFaqCommand.Execute(null);
						});
						break;

					case JudicialDebtBannerState.NotUpdated:
						builder.SetIcon(Resource.Drawable.stage_debt);
						builder.SetTitle(TITLE_4);
						builder.SetSubTitle(SUBTITLE_4);
						builder.AddSubTitleLink("8 (800) 250-39-32", Extensions.DebtDetailBanner.SpanStyle.Normal, Color.SkyBlue, () =>
						{
							var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:8(800)250-39-32"));
							StartActivity(intent);
						});
						builder.AddSubTitleLink("fssprus.ru", Extensions.DebtDetailBanner.SpanStyle.Underline, Color.DimGray, () =>
						{
							// Opens the web page in whatever app handles ActionView for the URI.
							var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://fssprus.ru/"));
							StartActivity(intent);
						});
						break;
					default:
						if (bannerHolder != null)
							bannerHolder.RemoveBanner();
						break;
				}
				return builder;
			}
			return null;
		}

		/// <summary>
		/// Holder for the deployed banner. It stays null until a banner is deployed, and it is
		/// replaced on each resume.
		/// </summary>
		Extensions.DebtDetailBanner.BannerViewHolder bannerHolder;

		/// <summary>
		/// On every resume, a fresh banner is built and deployed unless the state is Hidden or
		/// PaymentInProcessAndCanNoPay. If GetBuilder returns null, the holder becomes null.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			if (ViewModel.JudicialDebtBannerState != JudicialDebtBannerState.Hidden && 
				ViewModel.JudicialDebtBannerState != JudicialDebtBannerState.PaymentInProcessAndCanNoPay)
			{
				bannerHolder = GetBuilder(ViewModel.JudicialDebtBannerState)?.BuildAndDeploy();
			}
		}

		/// <summary>
		/// Reacts only to banner state changes. For the four banner states it updates the shown
		/// banner in place, or deploys a new one when none exists; other states change nothing
		/// here.
		/// </summary>
		private void PropyPopy(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "JudicalDebt":
					break;

				case "JudicialDebtBannerState":
					if (ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.CloseEnfExecProd ||
						ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.ChargeProcessed ||
						ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.PaymentInProcess ||
						ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.NotUpdated)
					{
						var builder = GetBuilder(ViewModel.JudicialDebtBannerState);
						// An update needs both an existing holder and a builder. If the builder is
						// null because the view is gone, the ?. leaves the holder null.
						if (bannerHolder != null && builder != null)
							bannerHolder.Update(builder);
						else
							bannerHolder = builder?.BuildAndDeploy();
					}
					break;
			}
		}
	}
}
