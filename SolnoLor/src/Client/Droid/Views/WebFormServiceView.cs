/*
 * Shows a web form in a WebView, with banners above it and support for attaching files. On phones
 * the banners sit in a ViewPager with a page indicator; on tablets they sit in a horizontal
 * RecyclerView. OnCreateView wires the WebView to the view model through a JavaScript bridge, a
 * download listener, page events that drive the busy indicator, and PropertyChanged handling.
 * LoadData then installs the view model's cookies and opens Url. Attachments start from the
 * WebView's file chooser callback or, on KitKat, from the view model's PickFile event;
 * OnActivityResult either answers the stored callback or publishes the file into the page by
 * script.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Extensions.PageIndicator;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Banners;
using SolnoLor.Entities.Forms.WebForm;
using SolnoLor.Utilities.Helpers;
using Notification = SolnoLor.Entities.Forms.WebForm.Notification;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Shown in content_frame under either host view model and kept on the back stack.
    /// </summary>
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(WebFormServiceViewModel))]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(WebFormServiceViewModel))]
    [Register("solnolor.client.droid.views.WebFormServiceView")]
    public class WebFormServiceView : BusyCapableMvxFragment<WebFormServiceViewModel>, IDialogInterfaceOnDismissListener
    {
        [BindView(Resource.Id.pager)]
        private ViewPager _pager;
        [BindView(Resource.Id.recyclerBanner)]
        private global::Android.Support.V7.Widget.RecyclerView _bannersRecyclerView;
        [BindView(Resource.Id.page_indicator)]
        private RoundRectanglePageIndicator _pageIndicator;
        [BindView(Resource.Id.web_view)]
        private WebView _webView;

        private BannerViewPagerAdapter _pagerBannerAdapter;
        private BannerRecyclerAdapter _tabletBannersAdapter;
        /// <summary>
        /// Camera output file: set in LaunchCamera and read when the camera result arrives.
        /// </summary>
        private Java.IO.File _output;
        /// <summary>
        /// KitKat pick-file request; its full_path names the page event that SendFile publishes to.
        /// </summary>
        private Notification _lastPickFileNotification;
        /// <summary>
        /// Set by OnActivityResult, so the OnStart that follows a picker or camera return skips
        /// banner setup.
        /// </summary>
        private bool _isFromActivityResult;

        /// <summary>
        /// Pending WebView file chooser callback; it is answered with a URI, an empty URI or null.
        /// </summary>
        private IValueCallback mUploadMessage;
        /// <summary>
        /// These request codes tell OnActivityResult whether a result came from a file picker or
        /// from the camera.
        /// </summary>
        private const int FILECHOOSER_RESULTCODE = 32;
        private const int CAMERA_RESULT_CODE = 34;

        public const string TAG = "WebFormServiceView";

        public override bool ReplaceFragment => true;

        private ScreenOrientation _prevOrientation;
        private string _fileName;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Keeps the current orientation so OnDestroyView can restore it once the lock is
            // lifted.
            _prevOrientation = ParentActivity.RequestedOrientation;
            ParentActivity.RequestedOrientation = ScreenOrientation.Locked;
            _pageTitleCapitalizeFirst = false;
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The returned view is the one inflated through the binding context, so the layout's
            // bindings apply to it.
            view = this.BindingInflate(Resource.Layout.RoundWebFormServiceView, null);
            // Fills the [BindView] fields from this view; everything below needs _webView to be
            // set.
            Cheeseknife.Bind(this, view);
            try
            {
                if (savedInstanceState != null)
                {
                    // Restores the camera file path and the init flag saved by
                    // OnSaveInstanceState; a missing flag counts as initialised.
                    _fileName = savedInstanceState.GetString("file_name");
                    _initialized = savedInstanceState.GetBoolean("isInitialised", true);
                }
                _webView.Settings.JavaScriptEnabled = true;
                _webView.Settings.DomStorageEnabled = true;
                // Downloads started in the page go to the view model through this listener.
                _webView.SetDownloadListener(new WebViewDownloadListener(this.ParentActivity, ViewModel));

                var handler = new WebFormServiceHandler() { ViewModel = ViewModel };
                // Page scripts reach the handler under the name Android.
                _webView.AddJavascriptInterface(handler, "Android");
                var webClient = new WebForServiceWebClient(_webView, ViewModel);
                webClient.PageStarted -= BrowserNavigating;
                webClient.PageStarted += BrowserNavigating;
                webClient.PageFinished -= BrowserNavigated;
                webClient.PageFinished += BrowserNavigated;
                webClient.PageError -= BrowserNavigationFailed;
                webClient.PageError += BrowserNavigationFailed;
                if (ViewModel != null)
                {
                    // Removing the handler before adding it keeps one subscription when the view
                    // is created again for the same view model.
                    ViewModel.PropertyChanged -= WebFormServiceVM_PropertyChanged;
                    ViewModel.PropertyChanged += WebFormServiceVM_PropertyChanged;
                }
                _webView.SetWebViewClient(webClient);

                // Outside KitKat, the chrome client's file chooser request goes to UploadFiles. On
                // KitKat, attachments come from the view model's PickFile event instead and travel
                // back to the page by script.
                if (Build.VERSION.SdkInt != BuildVersionCodes.Kitkat)
                {
                    var wake = new FileChooserWebChromeClient(
                        (a) =>
                        {
                            UploadFiles(a);
                        });
                    _webView.SetWebChromeClient(wake);
                }
                else
                {
                    ViewModel.PickFile -= PickFileHandler;
                    ViewModel.PickFile += PickFileHandler;
                }

                // Runs only after every listener is attached, so the first page load already
                // drives the busy indicator.
                LoadData();
            }
            catch (Exception ex)
            {
                // Setup failures are only logged, so a partly wired view is still returned.
                global::Android.Util.Log.Debug(TAG, ex.Message);
                global::Android.Util.Log.Debug(TAG, ex.StackTrace);
            }

            return view;
        }

        public override void OnDestroyView()
        {
            ParentActivity.RequestedOrientation = _prevOrientation;
            base.OnDestroyView();
        }

        public override void OnStart()
        {
            base.OnStart();
            // After a picker or camera return, the existing banners and handlers are kept. The
            // flag is cleared at the end, so the next ordinary start rebuilds them.
            if (!_isFromActivityResult)
            {
                SetupBanners();
                // A region change reloads the page with its cookies installed again.
                ViewModel.RegionSelected = (RegionSelectedMessage obj) =>
                {
                    LoadData();
                };

                if (!AppCondition.Instance.IsTablet)
                {
                    // On phones the pager's adapter receives the current banners when both exist;
                    // on tablets the recycler adapter receives them.
                    _pagerBannerAdapter = _pager.Adapter as BannerViewPagerAdapter;
                    if (ViewModel.Banners != null &&
                                               _pagerBannerAdapter != null)
                    {
                        _pagerBannerAdapter.Items = ViewModel.Banners;
                    }
                }
                else if (ViewModel.Banners != null)
                {
                    _tabletBannersAdapter.SetItems(ViewModel.Banners);
                }
                ViewModel.RegionSelected = (RegionSelectedMessage obj) =>
                {
                    LoadData();
                };
            }
            _isFromActivityResult = false;
        }
        /// <summary>
        /// Reacts to view model changes: Banners updates the strip, Url opens the page and hides
        /// the banners, and PageTitle refreshes the title. Any exception raised here is swallowed.
        /// </summary>
        private void WebFormServiceVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                var bannersConteinerView = View.FindViewById<View>(Resource.Id.recyclerBannerConteiner);
                switch (e.PropertyName)
                {
                    case "Banners":
                        // The container is shown only for a non-empty banner list.
                        if (bannersConteinerView != null)
                            Utils.SetBooleanVisibility(bannersConteinerView, ViewModel.Banners != null && ViewModel.Banners.Count > 0);
                        if (!AppCondition.Instance.IsTablet)
                        {
                            // Dots appear only for more than one banner: with one banner the
                            // indicator is gone, with three it is visible.
                            _pageIndicator.Visibility = (ViewModel?.Banners?.Count > 1) ? ViewStates.Visible : ViewStates.Gone;
                            _pagerBannerAdapter.Items = ViewModel.Banners;
                        }
                        else
                            _tabletBannersAdapter.SetItems(ViewModel.Banners);
                        break;
                    case "Url":
                        {
                            if (e.PropertyName == "Url" && _webView != null)
                            {
                                _webView.LoadUrl(ViewModel.Url);
                            }
                            Utils.SetBooleanVisibility(bannersConteinerView, false);
                            break;
                        }
                    case "PageTitle":
                        {
                            PrepareTitle();
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// The WebView's own pause and resume follow the fragment's.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            _webView.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
            _webView.OnPause();
        }

        /// <summary>
        /// Builds the banner strip only when the view model has a BannersContainer. Phones get a
        /// pager adapter and an indicator sized from circle_radius, so a radius of 6 gives marks 12
        /// by 12. Tablets get a horizontal list fed by the recycler adapter.
        /// </summary>
        private void SetupBanners()
        {
            if (ViewModel != null && ViewModel.BannersContainer != null)
            {
                if (!AppCondition.Instance.IsTablet)
                {
                    var diameter = Context.Resources.GetDimension(Resource.Dimension.circle_radius);
                    _pagerBannerAdapter = new BannerViewPagerAdapter(ViewModel.BannersContainer);
                    _pager.Adapter = _pagerBannerAdapter;

                    _pageIndicator.SetPageColor(new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.black_lite)));
                    _pageIndicator.SetFillColor(Color.Red);
                    _pageIndicator.SetStrokeColor(Color.Transparent);
                    _pageIndicator.SetViewPager(_pager);
                    _pageIndicator.MarginRectangle = 10;
                    _pageIndicator.SetRoundRadius(diameter);
                    _pageIndicator.SetWidth(diameter * 2f);
                    _pageIndicator.SetHeight(diameter * 2f);
                    var strokeWidth = Utils.GetPixels(0);
                    _pageIndicator.SetStrokeWidth(strokeWidth);
                    _pageIndicator.SetRadius(Utils.GetPixels(20));
                    _pageIndicator = View.FindViewById<RoundRectanglePageIndicator>(Resource.Id.page_indicator);

                    _pagerBannerAdapter = _pager.Adapter as BannerViewPagerAdapter;
                    if (ViewModel.Banners != null)
                        _pagerBannerAdapter.Items = ViewModel.Banners;
                }
                else
                {
                    _bannersRecyclerView.SetLayoutManager(new LinearLayoutManager(ParentActivity) { Orientation = LinearLayoutManager.Horizontal });
                    _tabletBannersAdapter = new BannerRecyclerAdapter(ViewModel.BannersContainer);
                    _tabletBannersAdapter.SetItems(ViewModel?.Banners);
                    _bannersRecyclerView.SetAdapter(_tabletBannersAdapter);
                }
            }
        }

        /// <summary>
        /// Stores the callback first so that OnDismiss and OnActivityResult can answer it.
        /// </summary>
        private void UploadFiles(IValueCallback obj)
        {
            mUploadMessage = obj;
            Chooser();
        }

        private void PickFileHandler(object sender, Notification e)
        {
            global::Android.Util.Log.Debug("WebForServiceWebClient", "Pick File!");
            // Only requests that carry full_path are handled, since SendFile builds the page event
            // name from it.
            if (e.EventParameters != null && e.EventParameters.ContainsKey("full_path"))
            {
                _lastPickFileNotification = e;
                Chooser();
            }
        }

        /// <summary>
        /// Shows the attachment source dialog. Rows 0, 1 and 2 start files, gallery and camera,
        /// matching the order of the list.
        /// </summary>
        private void Chooser()
        {
            var list = new System.Collections.Generic.List<Tuple<string, int>>
            {
                new Tuple<string, int>("Файлы", Resource.Drawable.ic_file_24dp),
                new Tuple<string, int>("Изображения", Resource.Drawable.ic_insert_photo_black_24dp),
                new Tuple<string, int>("Камера", Resource.Drawable.ic_photo_camera_24dp)
            };

            var builder = new AlertDialog.Builder(ParentActivity);
            builder.SetTitle("Приложить файл");
            builder.SetAdapter(
                new ChooserAdapter(
                    ParentActivity,
                    global::Android.Resource.Layout.SelectDialogItem,
                    list,
                    list), delegate (object sender, DialogClickEventArgs e)
                    {
                        switch (e.Which)
                        {
                            case 0:
                                LaunchFiles();
                                break;
                            case 1:
                                LaunchGallery();
                                break;
                            case 2:
                                LaunchCamera();
                                break;
                        }
                    }
                );
            try
            {
                builder.SetOnDismissListener(this);
                // The flag is cleared before showing, so a dismissal with no choice answers the
                // pending callback with null. Each launch method sets it, so the dismissal that
                // follows a choice leaves the callback for OnActivityResult.
                _AnotherActivityRunnin = false;
                builder.Show();

            }
            catch
            {
            }
        }

        private void LaunchFiles()
        {
            // Asks for any openable file and returns it under FILECHOOSER_RESULTCODE.
            var intent = new Intent(Intent.ActionGetContent);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType("*/*");
            _AnotherActivityRunnin = true;
            this.StartActivityForResult(Intent.CreateChooser(intent, "Выбор файла"), FILECHOOSER_RESULTCODE);
        }

        private void LaunchGallery()
        {
            // Works like LaunchFiles but limited to images, with the same request code so both
            // results are handled alike.
            var intent = new Intent(Intent.ActionGetContent);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType("image/*");
            _AnotherActivityRunnin = true;
            this.StartActivityForResult(Intent.CreateChooser(intent, "Выбор файла"), FILECHOOSER_RESULTCODE);
        }

        /// <summary>
        /// Needs camera permission and then storage permission; storage is asked only once camera
        /// is granted. A refusal answers the pending callback with null and stops.
        /// </summary>
        private async void LaunchCamera()
        {
            _AnotherActivityRunnin = true;
            try
            {
                bool success = await Common.Helpers.PermissionsCheckHelper.GetInstance().CheckPermissions(Common.Helpers.PermissionType.Camera);
                if (success)
                    success = await Common.Helpers.PermissionsCheckHelper.GetInstance().CheckPermissions(Common.Helpers.PermissionType.Storage);
                if (!success)
                {
                    if (mUploadMessage != null)
                    {
                        mUploadMessage.OnReceiveValue(null);
                    }
                    return;
                }

                var takePictureIntent = new Intent(MediaStore.ActionImageCapture);
                // Goes on only if some app can take the picture.
                if (takePictureIntent.ResolveActivity(ParentActivity.PackageManager) != null)
                {
                    // The name carries a timestamp to the second in the pattern yyyyMMdd_HHmmss.
                    var filename = "ru.quavimex_cam_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".jpg";
                    var directory = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "Госуслуги");
                    if (!directory.Exists())
                        directory.Mkdirs();
                    _output = new Java.IO.File(directory, filename);
                    if (_output != null)
                    {
                        // Saved in instance state, so the path survives the fragment being
                        // recreated.
                        _fileName = _output.AbsolutePath;
                        Android.Net.Uri uri = null;
                        // From API 24 a file URI handed to another app is refused, so a
                        // FileProvider content URI under the package's .fileProvider authority is
                        // used instead.
                        if ((int)Build.VERSION.SdkInt >= 24)
                        {
                            uri = FileProvider.GetUriForFile(global::Android.App.Application.Context, Application.Context.ApplicationContext.PackageName + ".fileProvider", _output);
                        }
                        else
                        {
                            uri = Android.Net.Uri.FromFile(_output);
                        }
                        takePictureIntent.PutExtra(MediaStore.ExtraOutput, uri);
                        _AnotherActivityRunnin = true;
                        StartActivityForResult(takePictureIntent, CAMERA_RESULT_CODE);
                    }

                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Keeps the camera file path and marks the fragment as initialised for OnCreateView.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("file_name", _fileName);
            outState.PutBoolean("isInitialised", true);
        }

        /// <summary>
        /// When the dialog closes without a source being launched, the WebView is told that nothing
        /// was picked.
        /// </summary>
        public void OnDismiss(global::Android.Content.IDialogInterface dialog)
        {
            if (!_AnotherActivityRunnin && mUploadMessage != null)
            {
                mUploadMessage.OnReceiveValue(null);
                mUploadMessage = null;
            }
        }


        bool _AnotherActivityRunnin = false;

        /// <summary>
        /// Request code 0 is ignored. On KitKat only successful results count, and the file is read
        /// and published into the page. On later versions the stored callback gets the picked URI,
        /// or an empty URI on cancel, as an array from API 21 and as a single value before it.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == 0)
                return;

            _isFromActivityResult = true;
            try
            {
                if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
                {
                    if (resultCode != (int)Result.Ok)
                        return;

                    if (requestCode == CAMERA_RESULT_CODE)
                    {
                        if (_output != null)
                        {
                            // The whole photo is read into memory and sent as base64.
                            var ba = System.IO.File.ReadAllBytes(_output.AbsolutePath);
                            SendFile(ba, _output.Name);
                        }
                        else
                        {
                            Android.Util.Log.Debug("WebFormServiceView.OnActivityResult", "file can't be null");
                        }
                    }
                    else if (requestCode == FILECHOOSER_RESULTCODE)
                    {
                        if (data != null && data.Data != null && data.Data != null)
                        {
                            var uri = data.Data;
                            var uriString = uri.ToString();
                            var filename = String.Empty;
                            // For file URIs the display name comes from the path; for content URIs
                            // it comes from the provider's DisplayName column. Any other scheme
                            // leaves the name empty.
                            if (uri.Scheme.Equals("file"))
                            {
                                filename = uri.LastPathSegment;
                            }
                            else if (uri.Scheme.Equals("content"))
                            {
                                var cursor = ParentActivity.ContentResolver.Query(uri, null, null, null, null);
                                var id = cursor.GetColumnIndex(Android.Provider.MediaStore.MediaColumns.DisplayName);
                                cursor.MoveToFirst();
                                filename = cursor.GetString(id);
                            }
                            var inputStream = ParentActivity.ContentResolver.OpenInputStream(uri);
                            // Copies the stream into memory in 16 KB chunks. A 40960-byte file
                            // takes reads of 16384, 16384 and 8192 bytes before Read returns 0.
                            var buf = new byte[16384];
                            byte[] ba;
                            using (var ms = new MemoryStream())
                            {
                                int n;
                                while ((n = inputStream.Read(buf, 0, buf.Length)) > 0)
                                    ms.Write(buf, 0, n);
                                ba = ms.ToArray();
                            }
                            inputStream.Flush();
                            inputStream.Close();
                            SendFile(ba, filename);
                        }
                    }
                    return;
                }

                // Any cancelled or failed result answers the callback with Uri.Empty, wrapped in
                // an array from API 21 on.
                if (resultCode != (int)Result.Ok)
                {
                    if (mUploadMessage != null)
                    {
                        if ((int)Build.VERSION.SdkInt >= 21)
                        {
                            mUploadMessage.OnReceiveValue(new Android.Net.Uri[] { Android.Net.Uri.Empty });
                        }
                        else
                        {
                            mUploadMessage.OnReceiveValue(Android.Net.Uri.Empty);
                        }
                    }
                    return;
                }

                if (requestCode == CAMERA_RESULT_CODE)
                {
                    if (_output != null && mUploadMessage != null)
                    {
                        // The camera wrote to _output, so that file's URI is delivered. The
                        // callback and the output file are cleared afterwards either way.
                        var uri = Android.Net.Uri.FromFile(_output);
                        if (uri != null)
                        {
                            if ((int)Build.VERSION.SdkInt >= 21)
                            {
                                mUploadMessage.OnReceiveValue(new[] { uri });
                            }
                            else
                            {
                                mUploadMessage.OnReceiveValue(uri);
                            }
                        }
                    }
                    mUploadMessage = null;
                    _output = null;
                }
                else if (requestCode == FILECHOOSER_RESULTCODE)
                {
                    if (mUploadMessage == null)
                        return;
                    var result = data == null || resultCode != (int)Result.Ok ? null : data.Data;
                    // No data means nothing was chosen, and this is reported as Uri.Empty.
                    if (result == null)
                    {
                        if (((int)Build.VERSION.SdkInt) >= 21)
                        {
                            mUploadMessage.OnReceiveValue(new Android.Net.Uri[] { Android.Net.Uri.Empty });
                        }
                        else
                        {
                            mUploadMessage.OnReceiveValue(Android.Net.Uri.Empty);
                        }
                        mUploadMessage = null;
                        return;
                    }
                    if ((int)Build.VERSION.SdkInt >= 21)
                    {
                        mUploadMessage.OnReceiveValue(new[] { result });
                    }
                    else
                    {
                        mUploadMessage.OnReceiveValue(result);
                    }
                    mUploadMessage = null;
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug("WebformServiceView.OnActivityResult", "generic exception " + e.Message);
            }
        }

        /// <summary>
        /// Publishes one file into the page. The bytes become base64 inside a data URI of the form
        /// data:&lt;mime&gt;;base64,..., and Size holds the byte count as text, such as "2048" for
        /// a 2048-byte file.
        /// </summary>
        private void SendFile(byte[] ba, string filename)
        {
            var base64File = Convert.ToBase64String(ba);
            var fileType = FileHelper.GetMimeType(System.IO.Path.GetExtension(filename));

            var serializedJSON = new WebFormFiles()
                {
                    Files = new System.Collections.Generic.List<WebFormFile>()
                    {
                        new WebFormFile()
                        {
                            Name = System.IO.Path.GetFileName(filename),
                            Mime = fileType,
                            Base64Body = $"data:{fileType};base64,{base64File}",
                            Size = ba.Length.ToString()
                        }
                    },
                }.GetSerialzedJSON();
            // Backslashes are doubled before quotes are escaped, so the JSON fits inside a
            // single-quoted script string. Escaping quotes first would double their new
            // backslashes as well.
            serializedJSON = serializedJSON?.Replace("\\", "\\\\").Replace("'", "\\'");

            // The event name is the request's full_path with :filesAdded appended, so a/b becomes
            // a/b:filesAdded.
            var fileFullPath = _lastPickFileNotification.EventParameters["full_path"] + ":filesAdded";
            var ev =
                $"(function(){{{{PGU.Events.publish('{fileFullPath}', '{serializedJSON}')}}}})()";
            // Only the KitKat result path calls this method, and the script runs only there.
            if (Android.OS.Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
                _webView.EvaluateJavascript(ev, new EvalCallback());
        }

        /// <summary>
        /// Rows for the source dialog. The base adapter gets the tuple list for its count, while
        /// GetView replaces each row's text with Item1 and puts the Item2 drawable on its left,
        /// padded by Utils.GetPixels(12).
        /// </summary>
        private class ChooserAdapter : ArrayAdapter
        {
            private System.Collections.Generic.List<Tuple<string, int>> _items = new System.Collections.Generic.List<Tuple<string, int>>();

            public ChooserAdapter(Context context, int resource, System.Collections.IList objects, System.Collections.Generic.List<Tuple<string, int>> it)
                : base(context, resource, objects)
            {
                _items = it;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = base.GetView(position, convertView, parent);
                TextView text = view.FindViewById<TextView>(Android.Resource.Id.Text1);
                text.Text = _items[position].Item1;
                text.SetCompoundDrawablesWithIntrinsicBounds(_items[position].Item2, 0, 0, 0);
                text.CompoundDrawablePadding = Utils.GetPixels(12);

                return view;
            }
        }

        /// <summary>
        /// Forwards the value that a script evaluation returns to RecieveValueHandler subscribers.
        /// </summary>
        private class EvalCallback : Java.Lang.Object, IValueCallback
        {
            public event EventHandler<Java.Lang.Object> RecieveValueHandler;
            public void OnReceiveValue(Java.Lang.Object value)
            {
                RecieveValueHandler?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Installs cookies, then loads Url on the UI thread only when the WebView is not already
        /// showing it, so repeated calls do not reload the page. An empty Url loads nothing.
        /// </summary>
        private async void LoadData()
        {
            SetCookies();
            if (!String.IsNullOrEmpty(ViewModel.Url))
            {
                Activity?.RunOnUiThread(() =>
                {
                    if (_webView.Url != ViewModel?.Url)
                    {
                        _webView?.LoadUrl(ViewModel.Url);
                    }
                });
            }
        }

        /// <summary>
        /// Page errors and finished loads hide the busy indicator that page starts show.
        /// </summary>
        private void BrowserNavigationFailed(string obj)
        {
            ViewModel?.HideIndicator();
        }

        private void BrowserNavigated(string obj)
        {
            global::Android.Util.Log.Debug(TAG, "WebView Navigated");
            ViewModel?.HideIndicator();
        }

        private void BrowserNavigating(string obj)
        {
            global::Android.Util.Log.Debug(TAG, "WebView Navigating");
            ViewModel?.ShowIndicator(StringResources.Loading);
        }

        /// <summary>
        /// Accepts cookies, wipes every stored cookie, and writes each view-model pair as key=value
        /// for one fixed domain, so key a with value 1 gives a=1. Before API 21, a
        /// CookieSyncManager instance is created first.
        /// </summary>
        private async void SetCookies()
        {
            CookieManager cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptCookie(true);
            if ((int)Build.VERSION.SdkInt < 21)
            {
                CookieSyncManager.CreateInstance(ParentActivity);
            }
            cookieManager.RemoveAllCookie();
            foreach (var i in ViewModel.Cookies)
            {
                cookieManager.SetCookie(".gosuslugi.ru", i.Key + "=" + i.Value);
            }

        }
    }
}
