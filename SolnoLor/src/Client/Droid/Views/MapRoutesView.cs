/*
 * Shows a route from the user's coordinates to a destination on a bundled Yandex Maps HTML page
 * inside a WebView, with a toolbar spinner to pick car or walking. OnCreateView binds the views,
 * builds the spinner and installs a web client, then loads the page once both coordinate sets are
 * known. If they are missing, the view model's events retry the load later. The page calls back
 * through the "Android" JavaScript object: initialInject makes the fragment inject the route
 * points and mode, and updateRouteDistance fills the distance label. Spinner changes call
 * setRouteMode in the page. Any link the page opens is handed to an external activity.
 */
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Map;
using System.Collections.Generic;

using System;
using System.Linq;
using Java.Interop;
using System.IO;
using MvvmCross.Platform;
using System.Globalization;

namespace SolnoLor.Client.Droid.Views {
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(MapRoutesViewModel))]
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(MapRoutesViewModel))]
	[Android.Runtime.Register("solnolor.client.droid.views.map.MapRoutesView")]
	public class MapRoutesView : BusyCapableMvxFragment<MapRoutesViewModel> {

		private const string ROUTE_TYPE_CAR = "drive";
		private const string ROUTE_TYPE_WALK = "walking";

		private string _routeType;
		/// <summary>
		/// Keys are the route-type codes the spinner adapter returns; values are the captions shown
		/// in the spinner.
		/// </summary>
		private readonly Dictionary<string, string> _vehicleTypes = new Dictionary<string, string>{
			{ROUTE_TYPE_CAR, "На автомобиле"},
			{ROUTE_TYPE_WALK, "Пешком"}
		};

		private List<Android.Gms.Maps.Model.LatLng> _points;
		private Android.Gms.Maps.Model.LatLngBounds _bounds;

		private int _distance;
		private int _duration;
		private bool _showTraffic = false;
		private bool _webViewInitialized = false;
		private bool _yandexInit = false;

		private Android.Gms.Maps.Model.Polyline _polyline;
		private Android.Widget.Spinner _spinnerView;
		private float _lastZoom;
		private Android.Gms.Maps.GoogleMap _map;
		private Android.Gms.Maps.Model.LatLng _myLocation;
		private Android.Gms.Maps.Model.LatLng _target;
		private string route_type;
		private RouteTypeAdapter _spinnerAdapter;

		/// <summary>
		/// These fields are filled by Cheeseknife.Bind in OnCreateView and are null before that
		/// call.
		/// </summary>
		[CheeseBind.BindView(Resource.Id.toolbar)]
		Android.Support.V7.Widget.Toolbar CustomToolbar;

		[CheeseBind.BindView(Resource.Id.toolbar_title_text_view)]
		Android.Widget.TextView ToolbarTitle;

		[CheeseBind.BindView(Resource.Id.txtDistance)]
		Android.Widget.TextView DistanceText;

		[CheeseBind.BindView(Resource.Id.webview_routes)]
		Android.Webkit.WebView RoutesWebView;
		private RoutesWebViewClient _routesWebViewClient;


		public string JsCoordsArray
		{
			get
			{
				// Invariant culture keeps "." as the decimal separator in the JavaScript literal.
				// For example, 55.75,37.62 to 55.7,37.5 becomes "[[55.75, 37.62], [55.7, 37.5]]":
				// the start point first, then the destination.
				string value = string.Format("[[{0}, ", ViewModel.MyCoordinates.Latitude.ToString(CultureInfo.InvariantCulture)) +
						string.Format("{0}], ", ViewModel.MyCoordinates.Longitude.ToString(CultureInfo.InvariantCulture)) +
						string.Format("[{0}, ", ViewModel.DestinationCoords.Latitude.ToString(CultureInfo.InvariantCulture)) +
						string.Format("{0}]]", ViewModel.DestinationCoords.Longitude.ToString(CultureInfo.InvariantCulture));

				return value;
			}
		}

		private string JsRouteType
		{
			// Maps the spinner code to the page's mode. "walking" gives "pedestrian"; anything
			// else, including null before the spinner has fired, gives "auto".
			get { return _routeType == ROUTE_TYPE_WALK ? "pedestrian" : "auto"; }
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.map_routes, null);
			CheeseBind.Cheeseknife.Bind(this, view);

			PrepareToolBar();

			// The client is installed before InitWebview, so the first page load already goes
			// through it.
			_routesWebViewClient = new RoutesWebViewClient(RoutesWebView, ViewModel, this);
			RoutesWebView.SetWebViewClient(_routesWebViewClient);
			InitWebview();

			return view;
		}

		void InitWebview()
		{
			// Loads the page at most once, and only when both coordinate sets exist. The flag is
			// set only after a successful load, so a failed asset read is retried on the next view
			// model event.
			if (ViewModel.MyCoordinates != null && ViewModel.DestinationCoords != null && !_webViewInitialized)
			{
				RoutesWebView.Settings.JavaScriptEnabled = true;
				// Registered before loading, so page scripts can call Android.initialInject,
				// Android.log and Android.updateRouteDistance as soon as they run.
				RoutesWebView.AddJavascriptInterface(new YandexMapsWebViewInterface(this), "Android");

				try
				{
					var reader = new StreamReader(Context.Assets.Open("YandexMapsRoute/YandexMapsRoute.html"));
					string fileContent = reader.ReadToEnd();
					reader.Close();

					// Using the asset folder as base URL lets the page refer to the other bundled
					// files by relative paths.
					RoutesWebView.LoadDataWithBaseURL("file:///android_asset/", fileContent, "text/html", "UTF-8", null);
					_webViewInitialized = true;
				}
				catch (Exception e)
				{
					Mvx.Trace(string.Format("Error opening android assets: {0}", e.StackTrace));
				}
			}
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			ViewModel.PropertyChanged += (sender, args) =>
			{
				// An IsDriving change only calls InitWebview. Once the page has loaded, the flag
				// makes this do nothing, so the mode is not reapplied here.
				if (args.PropertyName.Equals("MyCoordinates") || args.PropertyName.Equals("IsDriving"))
				{
					InitWebview();
				}
			};

			ViewModel.OnDataLoaded += (sender, args) =>
			{
				InitWebview();
			};
		}

		private void PrepareToolBar()
		{
			var backButton = CustomToolbar.FindViewById<View>(Resource.Id.arrow_back);
			if (backButton != null)
				backButton.SetBooleanVisibility(false);

			ToolbarTitle?.SetBooleanVisibility(false);
			// The spinner replaces the hidden back arrow and title inside the fragment's own
			// toolbar.
			_spinnerView = (Spinner)LayoutInflater.Inflate(Resource.Layout.vehicle_types_spinner_layout, CustomToolbar, false);

			FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
			CustomToolbar.AddView(_spinnerView, layoutParams);

			_spinnerAdapter = new RouteTypeAdapter(this.Context, _vehicleTypes.ToList());
			_spinnerView.Prompt = "Выбрать тип";
			_spinnerView.Adapter = _spinnerAdapter;
			var itemCount = 0;

			// Picks the initial spinner entry from IsDriving. For example, with "drive" enumerated
			// first, IsDriving true selects 0 and stops. IsDriving false skips "drive" (count
			// becomes 1) and selects "walking" at 1.
			foreach (var item in _vehicleTypes) {
				if (ViewModel.IsDriving) {
					if (item.Key == ROUTE_TYPE_CAR)
						_spinnerView.SetSelection(itemCount);
					break;
				}

				if (item.Key == ROUTE_TYPE_WALK) {
					_spinnerView.SetSelection(itemCount);
					break;
				}

				itemCount++;
			}
			// The handler is attached after the initial selection is set.
			_spinnerView.ItemSelected += SpinnerItemSelected;
		}

		public override void SetupToolbar()
		{
			base.SetupToolbar();

			// Прячем основной toolbar
			ParentActivity.Toolbar.Visibility = ViewStates.Gone;
			ParentActivity.IsShowCustomToolbar = true;
			ParentActivity.SetSupportActionBar(CustomToolbar);

			ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
		}

		private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			_routeType = _spinnerAdapter.GetItemKey(e.Position);
			string scriptStr = String.Format("setRouteMode('{0}');", JsRouteType);
			
			// EvaluateJavascript has to run on the UI thread. If the fragment is detached,
			// Activity is null and the call is skipped.
			Activity?.RunOnUiThread(() => 
			{
				RoutesWebView.EvaluateJavascript(scriptStr, new JsCallback());
			});

			// Shows "..." alone, since an empty duration drops the "~ (…)" form, until the page
			// reports the new route's figures.
			UpdateRouteDistance("...", string.Empty);
		}

		#region Errors
		private void ShowErrorView()
		{
			try
			{
				// Marks the error screen as shown in the shared AppCondition, then opens ErrorView
				// with a title and message and the support option turned off. Any failure to start
				// it is only logged.
				AppCondition.IsErrorShow = true;
				var messageFormat = "Отсутствует подключение к Интернет. Проверьте подключение и попробуйте еще раз.";
				var title = "Отсутствует Интернет подключение";

				var intent = new Android.Content.Intent(Android.App.Application.Context, typeof(ErrorView));
				intent.PutExtra("show_support", false);
				intent.PutExtra("title", title);
				intent.PutExtra("message", messageFormat);
				this.StartActivity(intent);
			}
			catch (Exception e)
			{
				Android.Util.Log.Debug("ErrorMessageView", e.Message);
			}
		}
		#endregion

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home)
			{
				OnBackPressed();
			}
			return base.OnOptionsItemSelected(item);
		}

		public override void OnResume()
		{
			base.OnResume();
			// Connectivity is checked on every resume, so the error screen can appear each time
			// the user returns without a connection.
			if (!AppCondition.IsConnected)
				ShowErrorView();
		}

		public void InitialInject()
		{
			// Called from the page. It defines two functions the page then reads. With the
			// coordinates above and no spinner choice yet, it injects getPoints returning [[55.75,
			// 37.62], [55.7, 37.5]] and getRoutingMode returning 'auto'. The doubled braces are
			// literal braces in the interpolated string.
			string funcStr = $"function getPoints() {{ return {JsCoordsArray}; }}\r\nfunction getRoutingMode() {{ return '{JsRouteType}' }}";

			Activity?.RunOnUiThread(() =>
			{
				RoutesWebView.EvaluateJavascript(funcStr, new JsCallback());
			});
		}

		public void LogJs(string msg)
		{
			Mvx.Trace($"Message from YandexMapsRoute.js: {msg}");
		}

		/// <summary>
		/// Called from the page through the JavaScript bridge, so the label update is posted to the
		/// UI thread. For example, ("5 km", "10 min") shows "~ 5 km (10 min)", while ("...", "")
		/// shows just "...".
		/// </summary>
		public void UpdateRouteDistance(string distance, string duration)
		{
			Activity?.RunOnUiThread(() =>
			{
				DistanceText.Text = (!string.IsNullOrEmpty(distance) && !string.IsNullOrEmpty(duration)) 
					? $"~ {distance} ({duration})"
					: distance;
			});
		}
	}

	/// <summary>
	/// Bridge object exposed to the page as "Android". Export gives each method its JavaScript
	/// name, and JavascriptInterface allows the page to call it. Each call is forwarded to the
	/// owning fragment.
	/// </summary>
	[Android.Runtime.Register("SolnoLor.Client.Droid.Views.YandexMapsWebViewInterface")]
	public class YandexMapsWebViewInterface : Java.Lang.Object {
		private MapRoutesView _parentActivity;

		public YandexMapsWebViewInterface(MapRoutesView parentActivity) : base()
		{
			_parentActivity = parentActivity;
		}

		[Export("initialInject")]
		[JavascriptInterface]
		public void InitialInject()
		{
			_parentActivity.InitialInject();
		}

		[Export("log")]
		[JavascriptInterface]
		public void Log(string msg)
		{
			_parentActivity.LogJs(msg);
		}

		[Export("updateRouteDistance")]
		[JavascriptInterface]
		public void UpdateRouteDistance(string distance, string duration)
		{
			_parentActivity.UpdateRouteDistance(distance, duration);
		}
	}

	/// <summary>
	/// Ignores the result of each EvaluateJavascript call.
	/// </summary>
	public class JsCallback : Java.Lang.Object, IValueCallback
	{
		public void OnReceiveValue(Java.Lang.Object value) { }
	}

	class RoutesWebViewClient : BusyCapableWebViewClient {
		private MapRoutesView _mapRoutesView;
		public RoutesWebViewClient(WebView act, SolnoLor.Common.ViewModels.Base.BusyCapableViewModel viewModel, MapRoutesView mapRoutesView) : base(act, viewModel)
		{
			_mapRoutesView = mapRoutesView;
		}

		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{

			if (url.StartsWith("intent://maps.yandex.ru"))
			{
				try
				{
					var yandexAppIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
					_mapRoutesView.StartActivity(yandexAppIntent);
				} catch (Exception)
				{
					var yandexWebIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url.Replace("intent://", "https://")));
					_mapRoutesView.StartActivity(yandexWebIntent);
				}
			}
			else
			{
				var browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
				_mapRoutesView.StartActivity(browserIntent);
			}
			return true;
		}
	}
}
