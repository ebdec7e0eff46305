/*
 * Hosts a web form in a WebView with a banner strip above it, and links the page to native
 * features. These are a JavaScript interface named Android, interception of intent links,
 * downloads, and file upload from storage, gallery or camera. The view model drives the screen
 * through PropertyChanged: Banners refills the phone pager or tablet list, Url loads a page and
 * hides the banners, and PageTitle refreshes the title. On KitKat, the view model's PickFile event
 * opens the chooser and the picked bytes are pushed into the page as base64 JSON. On other
 * versions, the chrome client hands over a value callback that OnActivityResult answers with a
 * URI. Screen orientation stays locked while the view exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Extensions.PageIndicator;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities;
using SolnoLor.Entities.Banners;
using SolnoLor.Entities.Forms.WebForm;
using SolnoLor.Utilities.Helpers;
using Java.Interop;
using Java.IO;
using Java.Net;
using System.Linq;
using Notification = SolnoLor.Entities.Forms.WebForm.Notification;

namespace SolnoLor.Business.Droid.Views {
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(WebFormServiceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.WebFormServiceView")]
	public class WebFormServiceView : BusyCapableMvxFragment<WebFormServiceViewModel>, IDialogInterfaceOnDismissListener {
		[BindView(Resource.Id.banners)]
		private ViewPager _pager;

		[BindView(Resource.Id.banners2)]
		private RecyclerView _bannersRecyclerView;

		[BindView(Resource.Id.indicator)]
		private RoundRectanglePageIndicator _pageIndicator;

		[BindView(Resource.Id.webView)]
		private WebView _webView;
		/// <summary>
		/// Phones and tablets use different banner containers; only one of these adapters is ever
		/// set, chosen by AppCondition.Instance.IsTablet.
		/// </summary>
		private BannerViewPagerAdapter _pagerBannerAdapter;
		private BannerRecyclerAdapter _tabletBannersAdapter;

		public override bool ReplaceFragment { get { return true; } }

		/// <summary>
		/// Target file for the camera, kept between LaunchCamera and OnActivityResult.
		/// </summary>
		private Java.IO.File _output;
		/// <summary>
		/// Holds the KitKat pick request; its full_path parameter names the page event that
		/// SendFile publishes to.
		/// </summary>
		private Notification _lastPickFileNotification;
		/// <summary>
		/// Set in OnActivityResult so the next OnStart, which follows a return from a picker or the
		/// camera, skips the banner setup.
		/// </summary>
		private bool _isFromActivityResult;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			// The current orientation is saved before locking, so OnDestroyView can restore it.
			_prevOrientation = ((Activity)ParentActivity).RequestedOrientation;
			((Activity)ParentActivity).RequestedOrientation = ScreenOrientation.Locked;
			_pageTitleCapitalizeFirst = false;
			// The base view is replaced at once by the bound layout; only the side effects of the
			// base call are kept.
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.WebFormService, null);
			Cheeseknife.Bind(this, view);
			try {
				// After recreation, the camera file path and the _initialized flag come back from
				// the bundle written in OnSaveInstanceState.
				if (savedInstanceState != null) {
					_fileName = savedInstanceState.GetString("file_name");
					_initialized = savedInstanceState.GetBoolean("isInitialised", true);
				}

				_webView.Settings.JavaScriptEnabled = true;
				_webView.SetDownloadListener(new WebViewDownloadListener(ParentActivity, ViewModel));

				AddJSInterfaceCallback();

				var webClient = new WebForServiceWebClient(_webView, ViewModel);
				webClient.PageStarted -= BrowserNavigating;
				webClient.PageStarted += BrowserNavigating;

				webClient.PageFinished -= BrowserNavigated;
				webClient.PageFinished += BrowserNavigated;

				webClient.PageError -= BrowserNavigationFailed;
				webClient.PageError += BrowserNavigationFailed;

                if (ViewModel != null)
                {
					// Removing before adding keeps a single PropertyChanged handler when this
					// cached fragment's view is created again for the same view model.
					ViewModel.PropertyChanged -= WebFormServiceVM_PropertyChanged;
					ViewModel.PropertyChanged += WebFormServiceVM_PropertyChanged;
				}

				this._webView.SetWebViewClient(webClient);

				// Except on KitKat, the chrome client receives file chooser requests and passes
				// their callback to UploadFiles. On KitKat the page asks through the view model's
				// PickFile event instead.
				if (Build.VERSION.SdkInt != BuildVersionCodes.Kitkat) {
					var chromeClient = new FileChooserWebChromeClient(UploadFiles);
					this._webView.SetWebChromeClient(chromeClient);
				}
				else {
					ViewModel.PickFile -= PickFileHandler;
					ViewModel.PickFile += PickFileHandler;
				}

				// Runs last, so cookies, both clients and the JavaScript interface are in place
				// before the first URL loads.
				LoadData();
			}
			catch (Exception ex) {
				// Any failure during setup is only logged; the inflated view is still returned,
				// possibly only partly set up.
				Log.Debug(TAG, ex.Message);
				Log.Debug(TAG, ex.StackTrace);
			}
			return view;
		}

        private void AddJSInterfaceCallback()
        {
			var webformHandler = new WebFormServiceHandler { ViewModel = ViewModel };
			// Page scripts reach the handler through the global name Android; the handler captures
			// the ViewModel current at this moment.
			_webView.AddJavascriptInterface(webformHandler, "Android");
		}

        /// <summary>
        /// Restores the orientation saved in OnCreateView before the view is torn down.
        /// </summary>
        public override void OnDestroyView()
        {
            ((Activity)ParentActivity).RequestedOrientation = _prevOrientation;
            base.OnDestroyView();
        }

        public override void OnStart() {
			base.OnStart();
			// The flag skips the banner rebuild after a return from another activity, then is
			// cleared so the next ordinary start rebuilds the banners.
			if (!_isFromActivityResult) {
				SetupBanners();
				// Choosing a region reloads the page through LoadData, which also resets cookies
				// from the view model.
				ViewModel.RegionSelected = obj => LoadData();

				if (!AppCondition.Instance.IsTablet) {
					_pagerBannerAdapter = _pager.Adapter as BannerViewPagerAdapter;
					if (ViewModel.Banners != null)
						_pagerBannerAdapter.Items = ViewModel.Banners;
				}
				else {
					if (ViewModel.Banners != null)
						_tabletBannersAdapter.SetItems(ViewModel.Banners);
				}
				ViewModel.RegionSelected = obj => LoadData();
			}
			_isFromActivityResult = false;
		}

		private void WebFormServiceVM_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			try {
				// Any exception in this handler is discarded by the empty catch, so a failed
				// update leaves the screen as it was.
				var pager = View.FindViewById<View>(Resource.Id.viewPagerSection);
				switch (e.PropertyName) {
					case "Banners":
						if (pager != null) {
							var pgv = pager as View;
							// The banner section shows only when there is at least one banner,
							// while the page indicator below needs two or more.
							Utils.SetBooleanVisibility(pgv, ViewModel.Banners != null && ViewModel.Banners.Count > 0);
						}
						if (!AppCondition.Instance.IsTablet) {					
							if (ViewModel?.Banners?.Count>1)
								_pageIndicator.Visibility = ViewStates.Visible;
							else
								_pageIndicator.Visibility = ViewStates.Gone;
							_pagerBannerAdapter.Items = ViewModel.Banners;
						}
						else {
							_tabletBannersAdapter.SetItems(ViewModel.Banners);
						}

						break;
					case "Url":
						if (e.PropertyName == "Url" && _webView != null) {
							_webView.LoadUrl(ViewModel.Url);
						}
						// Loading a URL always hides the banner section, whatever the banner
						// count.
						Utils.SetBooleanVisibility(pager, false);
						break;
					case "PageTitle":
						PrepareTitle();
						break;
				}
			}
			catch (Exception ex) { }
		}

		public override void OnStop() {
			base.OnStop();
		}

		public override void OnResume() {
			base.OnResume();
			// The WebView is resumed and paused together with the fragment.
			_webView.OnResume();
		}

		public override void OnPause() {
			base.OnPause();
			_webView.OnPause();
		}

		/// <summary>
		/// Builds the banner UI on each ordinary OnStart. On phones this is a ViewPager with a page
		/// indicator sized from dot_radius; on tablets it is a horizontal RecyclerView. Nothing
		/// happens without a view model or a BannersContainer.
		/// </summary>
		private void SetupBanners() {
			if (ViewModel != null) {
				if (ViewModel.BannersContainer != null) {
					if (!AppCondition.Instance.IsTablet) {
						var radius = Context.Resources.GetDimension(Resource.Dimension.dot_radius);
						_pagerBannerAdapter = new BannerViewPagerAdapter(ViewModel.BannersContainer);
						_pager.Adapter = _pagerBannerAdapter;
						_pageIndicator.SetPageColor(new Color(ContextCompat.GetColor(Application.Context,
							Resource.Color.grape2)));
						_pageIndicator.SetFillColor(Color.Red);
						_pageIndicator.SetStrokeColor(Color.Transparent);
						_pageIndicator.SetViewPager(_pager);
						_pageIndicator.MarginRectangle = 10;
						_pageIndicator.SetRoundRadius(radius);
						// Indicator dots are twice the radius in width and height; for example, a
						// radius of 4 px gives 8 by 8 px.
						_pageIndicator.SetWidth(radius * 2);
						_pageIndicator.SetHeight(radius * 2);
						var indicatorStroke = Utils.GetPixels(0);
						_pageIndicator.SetStrokeWidth(indicatorStroke);
						_pageIndicator.SetRadius(Utils.GetPixels(20));
						_pageIndicator =
							View.FindViewById<RoundRectanglePageIndicator>(Resource.Id.indicator);

						_pagerBannerAdapter = _pager.Adapter as BannerViewPagerAdapter;
						if (ViewModel.Banners != null)
							_pagerBannerAdapter.Items = ViewModel.Banners;
					}
					else {
						_bannersRecyclerView.SetLayoutManager(new LinearLayoutManager(ParentActivity) { Orientation = LinearLayoutManager.Horizontal });
						_tabletBannersAdapter = new BannerRecyclerAdapter(ViewModel.BannersContainer);
						_tabletBannersAdapter.SetItems(ViewModel?.Banners);
						_bannersRecyclerView.SetAdapter(_tabletBannersAdapter);
					}
				}
			}
		}

		/// <summary>
		/// Holds the WebView's upload callback between UploadFiles and OnActivityResult. The camera
		/// and file branches for versions other than KitKat clear it after answering.
		/// </summary>
		private IValueCallback mUploadMessage;
		/// <summary>
		/// Request codes for StartActivityForResult; OnActivityResult handles both in one branch
		/// and tells them apart inside it.
		/// </summary>
		private const int FILECHOOSER_RESULTCODE = 32;
		private const int CAMERA_RESULT_CODE = 34;
		public const string TAG = "WebFormServiceView";
		private void UploadFiles(IValueCallback obj)
		{
			mUploadMessage = obj;
			Chooser();
		}

		void PickFileHandler(object sender, Notification e) {
			Android.Util.Log.Debug("WebForServiceWebClient", "Pick File!");
			// Only notifications that carry full_path open the chooser, because SendFile later
			// needs that value to name the page event.
			if (e.EventParameters != null && e.EventParameters.ContainsKey("full_path")) {
				_lastPickFileNotification = e;
				Chooser();
			}
		}

		/// <summary>
		/// Offers three sources in a dialog: files, images or the camera. Each choice first asks
		/// for the matching permission and launches only if it is granted. _AnotherActivityRunnin
		/// tells OnDismiss whether a choice led to another activity.
		/// </summary>
		private void Chooser() {
			var list = new List<Tuple<string, int>> {
				new Tuple<string, int>("Файлы", Resource.Drawable.ic_file_clip),
				new Tuple<string, int>("Изображения", Resource.Drawable.ic_image_clip),
				new Tuple<string, int>("Камера", Resource.Drawable.ic_camera_clip),
			};

			var builder = new AlertDialog.Builder(this.ParentActivity);
			builder.SetTitle("Приложить файл");
			// The same list is passed to the base adapter as its objects and to ChooserAdapter for
			// text and icons, so positions line up with e.Which values 0 to 2.
			builder.SetAdapter(new ChooserAdapter(this.ParentActivity, Android.Resource.Layout.SelectDialogItem, list, list), async (sender, e) => {
				_AnotherActivityRunnin = true;
				switch (e.Which) {
					case 0:
						// Files and images share request code 11 and the storage permission; the
						// camera uses code 12 and the camera permission.
						if ((await ParentActivity.RequestPermissionsAsync(11, new string[] { Manifest.Permission.ReadExternalStorage }, "Необходимо доступ к хранилищу")).Success)
							LaunchFiles();
						break;
					case 1:
						if ((await ParentActivity.RequestPermissionsAsync(11, new string[] { Manifest.Permission.ReadExternalStorage }, "Необходимо доступ к хранилищу")).Success)
							LaunchGallery();
						break;
					case 2:
						if ((await ParentActivity.RequestPermissionsAsync(12, new string[] { Manifest.Permission.Camera }, "Необходимо доступ к камере")).Success)
							LaunchCamera();
						break;
				}
			});

			try {
				builder.SetOnDismissListener(this);
				// Cleared before showing. A choice sets it back to true synchronously in the click
				// handler, before the first await, so only a dismissal without a choice reaches
				// OnDismiss as a cancel.
				_AnotherActivityRunnin = false;
				builder.Show();
			}
			catch {
			}
		}

		/// <summary>
		/// Any file type through a system chooser; the result arrives in OnActivityResult under
		/// FILECHOOSER_RESULTCODE.
		/// </summary>
		private void LaunchFiles() {
			Intent intent = new Intent(Intent.ActionGetContent);
			intent.AddCategory(Intent.CategoryOpenable);
			intent.SetType("*/*");
			_AnotherActivityRunnin = true;
			StartActivityForResult(Intent.CreateChooser(intent, "Выбор файла"), FILECHOOSER_RESULTCODE);
		}

		/// <summary>
		/// Same as LaunchFiles, but limited to image MIME types.
		/// </summary>
		private void LaunchGallery() {
			Intent intent = new Intent(Intent.ActionGetContent);
			intent.AddCategory(Intent.CategoryOpenable);
			intent.SetType("image/*");
			_AnotherActivityRunnin = true;
			StartActivityForResult(Intent.CreateChooser(intent, "Выбор файла"), FILECHOOSER_RESULTCODE);
		}

		private void LaunchCamera() {
			try {
				var intent = new Intent(MediaStore.ActionImageCapture);
				intent.SetFlags(ActivityFlags.GrantWriteUriPermission);
				intent.SetFlags(ActivityFlags.GrantReadUriPermission);

				// Continues only if some installed app can take the picture; otherwise nothing
				// starts and no result comes back.
				if (intent.ResolveActivity(ParentActivity.PackageManager) != null) {
					var mediaStorageDir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "Gosuslugi");
					if (!mediaStorageDir.Exists()) {
						mediaStorageDir.Mkdirs();
					}

					// The prefix holds the local day, month, year and time to the second;
					// CreateTempFile adds a unique part before the .jpg suffix.
					var fileName = "attached_photo_" + DateTime.Now.ToString("ddMMyyyy_HHmmss");
					_output = Java.IO.File.CreateTempFile(fileName, ".jpg", mediaStorageDir);
					if (_output == null)
						return;
					// Stored in _fileName, which is saved in the instance state, so the path
					// survives recreation while the camera app is in front.
					_fileName = _output.AbsolutePath;

					Android.Net.Uri photoURI = null;
					// From API 24 a file URI cannot be handed to another app, so a content URI
					// from the package's fileProvider authority is used; older versions pass the
					// file URI directly.
					if ((int)Build.VERSION.SdkInt >= 24)
						photoURI = FileProvider.GetUriForFile(Application.Context,
							Application.Context.ApplicationContext.PackageName + ".fileProvider", _output);
					else
						photoURI = Android.Net.Uri.FromFile(_output);
					intent.PutExtra(MediaStore.ExtraOutput, photoURI);
					_AnotherActivityRunnin = true;
					StartActivityForResult(intent, CAMERA_RESULT_CODE);
				}
			}
			catch (Exception ex) { }
		}

		public override void OnSaveInstanceState(Bundle outState) {
			base.OnSaveInstanceState(outState);
			outState.PutString("file_name", _fileName);
			// Always written as true, so a restored view reads isInitialised back as true.
			outState.PutBoolean("isInitialised", true);
		}

		/// <summary>
		/// Runs when the chooser dialog closes. If no option started another activity, the close is
		/// reported as a cancelled pick with result code 0, which answers any waiting upload
		/// callback with an empty URI.
		/// </summary>
		public void OnDismiss(IDialogInterface dialog) {
			if (!_AnotherActivityRunnin)//удалось дожать UploadClear if Cancel select
				OnActivityResult(FILECHOOSER_RESULTCODE, 0, null);
		}

		public override void OnActivityResult(int requestCode, int resultCode, Intent data) {
			// Marks the coming OnStart as a return from another activity, so the banners are not
			// rebuilt.
			_isFromActivityResult = true;
			try {
				switch (requestCode) {
					case CAMERA_RESULT_CODE:
					case FILECHOOSER_RESULTCODE: {
							// Any result other than OK answers the WebView with an empty URI,
							// including the code 0 sent by OnDismiss. From API 21 the answer is
							// wrapped in an array, because the callback there expects Uri[].
							if (resultCode != (int)Android.App.Result.Ok) {
								if (mUploadMessage != null) {
									if ((int)Build.VERSION.SdkInt >= 21)
										mUploadMessage.OnReceiveValue(new Android.Net.Uri[] { Android.Net.Uri.Empty });
									else
										mUploadMessage.OnReceiveValue(Android.Net.Uri.Empty);
								}
								return;
							}

							// KitKat has no upload callback; the file is read into memory and
							// pushed into the page by SendFile.
							if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat) {
								if (requestCode == CAMERA_RESULT_CODE) {
									if (_output != null) {
										var ba = System.IO.File.ReadAllBytes(_output.AbsolutePath);

										SendFile(ba, _output.Name);
									} else {
										Log.Debug("WebFormServiceView.OnActivityResult", "file can't be null");
									}
									return;
								} else if (requestCode == FILECHOOSER_RESULTCODE) {
									if (data != null) {
										if (data.Data != null && data.Data is Android.Net.Uri) {
											var uri = data.Data as Android.Net.Uri;
											string uriString = uri.ToString();
											string name = string.Empty;
											if (uri.Scheme.Equals("file")) {
												name = uri.LastPathSegment;
											}
											else if (uri.Scheme.Equals("content")) {
												// For content URIs, the display name comes from the
												// _display_name column of the first row the resolver
												// returns.
												Android.Database.ICursor cursor = this.ParentActivity.ContentResolver.Query(uri, null, null, null, null);
												int idx = cursor.GetColumnIndex("_display_name");
												cursor.MoveToFirst();
												name = cursor.GetString(idx);
											}

											var stream = this.ParentActivity.ContentResolver.OpenInputStream(uri);
											// Reads until Read returns 0. For example, a
											// 40000-byte file may arrive in chunks of 16384, 16384
											// and 7232 bytes.
											byte[] buffer = new byte[16384];
											byte[] bytes;
											using (MemoryStream ms = new MemoryStream()) {
												int len;
												while ((len = stream.Read(buffer, 0, buffer.Length)) > 0) {
													ms.Write(buffer, 0, len);
												}
												bytes = ms.ToArray();
											}

											stream.Flush();
											stream.Close();

											SendFile(bytes, name);
										}
									}
									return;
								}
							} else {					
								if (requestCode == CAMERA_RESULT_CODE) {
									if (_output != null && mUploadMessage != null) {
										// The camera path answers with a file URI built from
										// _output, then clears both the callback and _output
										// whether or not it answered.
										var imgUri = Android.Net.Uri.FromFile(_output);
										if (imgUri != null) {
											if ((int)Build.VERSION.SdkInt >= 21) {
												var results = new Android.Net.Uri[] { imgUri };
												mUploadMessage.OnReceiveValue(results);
											} else
												mUploadMessage.OnReceiveValue(imgUri);
										}
									}

									mUploadMessage = null;
									_output = null;

									return;
								}

								if (requestCode == FILECHOOSER_RESULTCODE) {
									if (mUploadMessage == null)
										return;
									// -1 is the OK result code; with any other code, or with no
									// data, the result stays null and is treated as a cancel.
									var result = resultCode == -1 ? data?.Data as Android.Net.Uri : null;

									// Пользователь отказался от выбора файла для аплоада, инициируем необходимые команды
									if (result == null) {
										if ((int)Build.VERSION.SdkInt >= 21)
											mUploadMessage.OnReceiveValue(new Android.Net.Uri[] { Android.Net.Uri.Empty });
										else
											mUploadMessage.OnReceiveValue(Android.Net.Uri.Empty);

										mUploadMessage = null;

										return;
									}

									if ((int)Build.VERSION.SdkInt >= 21) {
										var results = new Android.Net.Uri[] { result };
										mUploadMessage.OnReceiveValue(results);
									} else
										mUploadMessage.OnReceiveValue(result);
									mUploadMessage = null;
								}
							}
						}
						return;
				}
			}
			catch (Exception ex) {
				Log.Debug("WebformServiceView.OnActivityResult", "generic exception " + ex.Message);
			}
		}

		/// <summary>
		/// Wraps one file as JSON holding its name, a MIME type taken from the extension, a data
		/// URL of the base64 body, and the byte count as a string. Example: a 3-byte file gets Size
		/// "3" and a body of data: plus the MIME type and ;base64, followed by four base64
		/// characters.
		/// </summary>
		private void SendFile(byte[] ba, string filename) {

			var base64 = System.Convert.ToBase64String(ba);
			var mime = FileHelper.GetMimeType(System.IO.Path.GetExtension(filename));

			var str = new WebFormFiles { Files = new List<WebFormFile>() {
				new WebFormFile {
					Name = System.IO.Path.GetFileName(filename),
					Mime = mime,
					Base64Body = "data:"+mime+";base64,"+base64,
					Size = ba.Length.ToString()
				} } }.GetSerialzedJSON();
			// The page event name is the notification's full_path followed by :filesAdded.
			var javafull_path = _lastPickFileNotification.EventParameters["full_path"] + ":filesAdded";
			var javascript = "(function(){{PGU.Events.publish('" + EscapeJsString(javafull_path) + "', '" + EscapeJsString(str) + "')}})()";
			// Evaluated only on KitKat, which is the only version from which OnActivityResult
			// calls SendFile.
			if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat) {
				_webView.EvaluateJavascript(javascript, new EvalCallback());
			}
		}

		/// <summary>
		/// Escapes backslashes before quotes, so the backslashes added for quotes are not doubled;
		/// for example a'b becomes a\'b. A null value comes back as null.
		/// </summary>
		private static string EscapeJsString(string value) {
			return value?.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Refreshes cookies, then loads the view model's URL on the UI thread unless the WebView
		/// already shows it; an empty URL loads nothing.
		/// </summary>
		private async void LoadData() {
			SetCookies();
			if (!string.IsNullOrEmpty(ViewModel.Url))
				((Activity)Activity)?.RunOnUiThread(() => {
					if (_webView.Url != ViewModel?.Url)
						_webView?.LoadUrl(ViewModel.Url);
				});
		}
		
		private void BrowserNavigationFailed(string obj) {
			ViewModel?.HideIndicator();
		}

		private void BrowserNavigated(string obj) {
			Log.Debug(TAG, "WebView Navigated");
			ViewModel?.HideIndicator();
		}

		private void BrowserNavigating(string obj)
		{
			Log.Debug(TAG, "WebView Navigating");
			ViewModel?.ShowIndicator(StringResources.Loading);
		}

		/// <summary>
		/// Clears every stored cookie, then sets each view model cookie as name=value for one fixed
		/// domain. Before API 21 a CookieSyncManager instance is created first, as the older cookie
		/// API requires.
		/// </summary>
		private async void SetCookies() {
			CookieManager cookieManager = CookieManager.Instance;
			cookieManager.SetAcceptCookie(true);
			if ((int)Build.VERSION.SdkInt < 21)
				CookieSyncManager.CreateInstance(ParentActivity);
			cookieManager.RemoveAllCookie();

			foreach (KeyValuePair<string, string> cookie in ViewModel.Cookies) {
				cookieManager.SetCookie(".gosuslugi.ru", cookie.Key + "=" + cookie.Value);
			}
		}

		/// <summary>
		/// Shows each dialog row as its tuple's text with the tuple's drawable on the left, padded
		/// by the value Utils.GetPixels(12) returns.
		/// </summary>
		private class ChooserAdapter : ArrayAdapter
		{
			private List<Tuple<string, int>> _items = new List<Tuple<string, int>>();
			public ChooserAdapter(Context context, int resource, System.Collections.IList objects, List<Tuple<string, int>> it) : base(context, resource, objects)
			{
				_items = it;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				var view = base.GetView(position, convertView, parent);
				var tv = view.FindViewById<TextView>(Android.Resource.Id.Text1);
				tv.Text = _items[position].Item1;
				tv.SetCompoundDrawablesWithIntrinsicBounds(_items[position].Item2, 0, 0, 0);
				tv.CompoundDrawablePadding = Utils.GetPixels(12);
				return view;
			}
		}

		private Android.Content.PM.ScreenOrientation _prevOrientation;
		private string _fileName;
		private bool _AnotherActivityRunnin;

		/// <summary>
		/// Turns IValueCallback results from EvaluateJavascript into a .NET event.
		/// </summary>
		private class EvalCallback : Java.Lang.Object, IValueCallback {
			public event EventHandler<Java.Lang.Object> RecieveValueHandler;
			public void OnReceiveValue(Java.Lang.Object value) {
				if (RecieveValueHandler != null) {
					RecieveValueHandler(this, value);
				}
			}
		}

	}

	internal class WebForServiceWebClient : BusyCapableWebViewClient
	{

		private WebForServiceWebClient.EvalCallback _jscallback;
		private WebFormServiceViewModel WebFormServiceVM {
			get {
				return _webViewModel as WebFormServiceViewModel;
			}
		}

		/// <summary>
		/// Evaluated after every finished page, on KitKat only.
		/// </summary>
		private string JS_FU = "window.needUseAttacheSmuAdapter = true;";

		private class EvalCallback : Java.Lang.Object, IValueCallback
		{
			public event EventHandler<Java.Lang.Object> RecieveValueHandler;
			public void OnReceiveValue(Java.Lang.Object value)
			{
				if (RecieveValueHandler != null)
				{
					RecieveValueHandler(this, value);
				}
			}
		}

		public WebForServiceWebClient(WebView webView, WebFormServiceViewModel WebFormServiceViewModel) : base(webView, WebFormServiceViewModel)
		{
			_jscallback = new WebForServiceWebClient.EvalCallback();
			_jscallback.RecieveValueHandler += _jscallback_RecieveValueHandler;
		}

		void _jscallback_RecieveValueHandler(object sender, Java.Lang.Object e)
		{
			Android.Util.Log.Debug("_jscallback.RecieveValueHandler", "callback");
		}

		public override void OnPageFinished(WebView view, string url)
		{
			if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
			{
				view.EvaluateJavascript(JS_FU, _jscallback);
			}
			base.OnPageFinished(view, url);
		}

		public override bool ShouldOverrideUrlLoading(WebView view, string url) //allow android to handler load urls.
		{
			// The link is parsed into an Intent; the component and selector are cleared and the
			// browsable category is added, so it can open only activities that accept browsable
			// intents.
			if (url.StartsWith("intent://") || url.StartsWith("redirect")) {
				try {
					var localContext = view.Context;
					var intent = Intent.ParseUri(url, IntentUriType.Scheme);
					if (intent != null) {
						intent.AddCategory(Intent.CategoryBrowsable);
						intent.SetComponent(null);
						intent.Selector = null;
						// Loading stops before the hand-off, so the WebView does not also try to
						// open the link itself.
						view.StopLoading();
						//handle app uri like intents

						if (Android.App.Application.Context.PackageManager.ResolveActivity(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly) != null) {
							// NewTask lets the start work from whatever context the WebView holds.
							intent.SetFlags(ActivityFlags.NewTask);
							localContext.StartActivity(intent);
						}
						else {
							// With no app to handle the link, the browser_fallback_url extra
							// carried in it, if present, is opened with a view intent.
							var fallbackUrl = intent.GetStringExtra("browser_fallback_url");
							if (!string.IsNullOrEmpty(fallbackUrl)) {
								var webIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(fallbackUrl));
								localContext.StartActivity(webIntent);
							}
						}

						// The link is consumed whether or not any activity started.
						return true;
					}
				}
				catch (URISyntaxException e) {
					// A malformed link falls through to the view model check below.
					Android.Util.Log.Debug(e.ToString(), "Can't resolve intent://");
				}
			}

			// Returning true cancels the load, so the WebView loads the URL only when ParseUrl
			// returns true.
			return !WebFormServiceVM.ParseUrl(url);
		}
	}

	/// <summary>
	/// Sends every WebView file chooser request to one callback. The exported openFileChooser
	/// overloads serve older WebViews that call them by name, and OnShowFileChooser serves API 21
	/// and later. Returning true there tells the WebView the callback will be answered later.
	/// </summary>
	internal class FileChooserWebChromeClient : WebChromeClient {
		private Action<IValueCallback> callback;

		public FileChooserWebChromeClient(Action<IValueCallback> callback) {
			this.callback = callback;
		}

		[Export]
		public void openFileChooser(IValueCallback uploadMsg, Java.Lang.String acceptType) {
			callback(uploadMsg);
		}

		[Export]
		public void openFileChooser(IValueCallback uploadMsg, Java.Lang.String acceptType, Java.Lang.String capture) {
			callback(uploadMsg);
		}

		public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) {
			callback(filePathCallback);
			return true;
		}
	}
}
