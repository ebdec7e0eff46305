/*
 * Hosts a web chat page inside an MvvmCross fragment and connects it to OmniChatWebViewModel.
 * While the view exists, the screen orientation is locked and the toolbar is hidden; OnDestroyView
 * restores both. Page loads show and hide the view model's busy indicator, page script reaches the
 * view model through an object named Android, and changes of ViewModel.Url reload the page. A file
 * request from the page is held in _uploadMessage while a dialog offers files, images or the
 * camera, and OnActivityResult answers the held callback. Downloads go to DownloadManager with the
 * session cookies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using Java.IO;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using Android.Support.V4.Content;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;
using Android.PrintServices;
using Android.Graphics;
using EntryBindingLib;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;

namespace SolnoLor.Client.Droid.Views.Support
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(OmniChatWebViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.support.OmniChatWebView")]
    public class OmniChatWebView : BusyCapableMvxFragment<OmniChatWebViewModel>, IDialogInterfaceOnDismissListener
    {
        public static string TAG = nameof(OmniChatWebView);
        /// <summary>
        /// Request codes passed to StartActivityForResult; OnActivityResult uses them to tell a
        /// picker result from a camera result.
        /// </summary>
        private const int FILECHOOSER_RESULT_CODE = 32;
        private const int CAMERA_RESULT_CODE = 34;
        /// <summary>
        /// Orientation in force before this view locked it; OnDestroyView puts it back.
        /// </summary>
        private ScreenOrientation _prevOrientation;
        /// <summary>
        /// The WebView's callback for the current file request, kept until LaunchCamera or
        /// OnActivityResult answers it with URIs, Uri.Empty or null.
        /// </summary>
        private IValueCallback _uploadMessage;
        /// <summary>
        /// False while the attachment dialog is open and set true when an option starts another
        /// activity, so OnDismiss can tell a chosen option from a plain dismissal.
        /// </summary>
        private bool _anotherActivityRunning;
        /// <summary>
        /// Camera target file created in LaunchCamera, then read back and cleared when the camera
        /// returns Ok.
        /// </summary>
        private File _output;
        private string _fileName;
        private bool _isFromActivityResult;

        public override bool ReplaceFragment => true;

        /// <summary>
        /// Filled by Cheeseknife.Bind in OnCreateView and set to null in OnDestroyView.
        /// </summary>
        [BindView(Resource.Id.content_web_view)]
        private WebView _webView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The current orientation is saved before the lock, so leaving the screen can restore
            // what the activity had.
            _prevOrientation = ParentActivity.RequestedOrientation;
            ParentActivity.RequestedOrientation = ScreenOrientation.Locked;

            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.fragment_omni_chat, null);
            // Binding has to happen before the settings below, since _webView is null until then.
            Cheeseknife.Bind(this, view);

            // Script, script-opened windows and DOM storage are all enabled for the chat page.
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            _webView.Settings.DomStorageEnabled = true;
            // Page start, finish and error events drive the busy indicator through the three
            // Browser methods below.
            var client = new OmnichatWebViewClient(_webView, ViewModel);
            client.PageStarted += BrowserNavigating;
            client.PageFinished += BrowserNavigated;
            client.PageError += BrowserNavigationFailed;
            _webView.SetWebViewClient(client);
            // File inputs on the page are routed to UploadFiles instead of a system picker.
            _webView.SetWebChromeClient(new FileChooserWebChromeClient(UploadFiles));
            _webView.SetDownloadListener(new WebViewDownloadListener(ParentActivity, ViewModel));

            var omnichatWebViewHandler = new OmniChatWebViewHandler
            {
                ViewModel = ViewModel
            };

            // Page script sees the handler as the global object Android, so Android.notify(text)
            // reaches OmniChatWebViewHandler.Notify.
            _webView.AddJavascriptInterface(omnichatWebViewHandler, "Android");

            // Later changes of ViewModel.Url are loaded into the WebView by OnPropertyChanged.
            ViewModel.PropertyChanged += OnPropertyChanged;

            // Replaces every cookie in the app-wide CookieManager with the view model's cookies.
            SetCookies();

            return view;
        }

        public override void SetupToolbar()
        {
            // The chat page takes the whole screen; OnDestroyView makes the toolbar visible again.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
        }

        public override void OnDestroyView()
        {
            // Undoes the orientation lock and toolbar hiding done in OnCreateView and SetupToolbar
            // before the WebView is destroyed.
            ParentActivity.RequestedOrientation = _prevOrientation;
            ParentActivity.Toolbar.Visibility = ViewStates.Visible;
            base.OnDestroyView();
            _webView.RemoveAllViews();
            _webView.Destroy();
            // Nulling the field makes the ?. in OnPropertyChanged skip a URL change that arrives
            // after the view is gone.
            _webView = null;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case (nameof(ViewModel.Url)):
                    _webView?.LoadUrl(ViewModel.Url);
                    break;
            }
        }

        private void BrowserNavigationFailed(string obj)
        {
            Log.Debug(TAG, "WebView Navigation Failed");
            ViewModel?.HideIndicator();
        }

        private void BrowserNavigated(string obj)
        {
            Log.Debug(TAG, "WebView Navigated");
            ViewModel?.HideIndicator();
        }

        private void BrowserNavigating(string obj)
        {
            Log.Debug(TAG, "WebView Navigating");

            // Download URLs do not show the indicator; every other navigation shows it until
            // BrowserNavigated or BrowserNavigationFailed hides it.
            if (ViewModel?.IsFileDownloadlUrl(obj) == true) {
                return;
            }

            ViewModel?.ShowIndicator(StringResources.Loading);
        }

        private void SetCookies ()
        {
            CookieManager cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptCookie(true);

            // Below API 21, CookieSyncManager has to be created before CookieManager changes take
            // effect.
            if ((int) Build.VERSION.SdkInt < 21)
            {
                CookieSyncManager.CreateInstance (ParentActivity);
            }

            // Clearing first leaves only the view model's cookies in place, not those of an
            // earlier session.
            cookieManager.RemoveAllCookie ();

            foreach (var keyValPair in ViewModel.Cookies)
            {
                // Each key and value pair is set as one name=value cookie for the chat host.
                cookieManager.SetCookie (".services.example", $"{keyValPair.Key}={keyValPair.Value}");
            }
        }

        private void UploadFiles (IValueCallback obj)
        {
            _uploadMessage = obj;
            Chooser();
        }

        private void Chooser ()
        {
            // Item order must match the switch below: index 0 opens files, 1 the gallery and 2 the
            // camera.
            var chooserItems = new List<Tuple<string, int>>
            {
                new Tuple<string, int>("Файлы", Resource.Drawable.ic_chat_attachment_24),
                new Tuple<string, int>("Изображения", Resource.Drawable.ic_chat_photo_24),
                new Tuple<string, int>("Камера", Resource.Drawable.ic_chat_camera_24)
            };

            var builder = new AlertDialog.Builder(ParentActivity);
            builder.SetTitle("Приложить файл");
            // The list is passed twice: the base ArrayAdapter uses it for the item count, and
            // ChooserAdapter reads its labels and icon ids.
            builder.SetAdapter(new ChooserAdapter(ParentActivity, global::Android.Resource.Layout.SelectDialogItem, chooserItems, chooserItems), (sender, e) =>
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
            });
            try
            {
                // This fragment is the dismiss listener, and the flag is reset just before
                // showing, so a dismissal without a choice counts as cancelled.
                builder.SetOnDismissListener(this);
                _anotherActivityRunning = false;
                builder.Show();
            }
            catch { }
        }

        private void LaunchFiles()
        {
            var intent = new Intent(Intent.ActionGetContent);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType("*/*");
            // Set before starting, so the dismissal that follows the choice does not report a
            // cancel.
            _anotherActivityRunning = true;
            StartActivityForResult(Intent.CreateChooser(intent, "Выбор файла"), FILECHOOSER_RESULT_CODE);
        }

        private void LaunchGallery()
        {
            // Same request as LaunchFiles, limited to image types.
            var intent = new Intent(Intent.ActionGetContent);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType("image/*");
            _anotherActivityRunning = true;
            StartActivityForResult(Intent.CreateChooser(intent, "Выбор файла"), FILECHOOSER_RESULT_CODE);
        }

        private async void LaunchCamera()
        {
            // Set before the first await, so it is already true when the dialog dismisses, even
            // though the permission checks finish later.
            _anotherActivityRunning = true;
            try
            {
                // Storage is checked only after camera permission is granted; either refusal
                // answers the page with null and launches nothing.
                var permissionsDenied = !await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera);

                if (!permissionsDenied)
                {
                    permissionsDenied = !await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage);
                }

                if (permissionsDenied)
                {
                    _uploadMessage.OnReceiveValue(null);
                    return;
                }

                var intent = new Intent(MediaStore.ActionImageCapture);
                if (intent.ResolveActivity(ParentActivity.PackageManager) != null)
                {
                    // The name carries the local time to the second in the pattern
                    // yyyyMMdd_HHmmss, so photos taken in different seconds get different files.
                    var fileName = "ru.app_cam_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".jpg";
                    // Photos go into a ServicePortal folder under the public Pictures directory,
                    // which is created on first use.
                    var rootFolder = new Java.IO.File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "ServicePortal");
                    if (!rootFolder.Exists()) rootFolder.Mkdirs();
                    _output = new Java.IO.File(rootFolder, fileName);

                    if (_output != null)
                    {
                        _fileName = _output.AbsolutePath;
                        Uri uri = null;

                        /*fix for Android N*/
                        if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                        {
                            uri = FileProvider.GetUriForFile(Android.App.Application.Context, Android.App.Application.Context.ApplicationContext.PackageName + ".fileProvider", _output);
                        }
                        else
                        {
                            uri = Uri.FromFile(_output);
                        }

                        // With ExtraOutput set, the camera app writes the full picture into
                        // _output instead of returning a thumbnail in the result intent.
                        intent.PutExtra(MediaStore.ExtraOutput, uri);

                        _anotherActivityRunning = true;
                        StartActivityForResult(intent, CAMERA_RESULT_CODE);
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        public void OnDismiss(IDialogInterface dialog)
        {
            // Reached only when the dialog closed without a launching option. The call fakes a
            // cancelled result (resultCode 0) with a nonzero request code, so the default branch
            // answers the page with Uri.Empty.
            if (!_anotherActivityRunning)
                OnActivityResult(30, 0, null);
        }

        public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // A request code of 0 returns without answering the callback.
            if (requestCode == 0) return;

            _isFromActivityResult = true;

            try
            {
                switch (resultCode)
                {
                    case Result.Ok:
                        if (requestCode == CAMERA_RESULT_CODE)
                        {
                            if (_output != null && _uploadMessage != null)
                            {
                                var newUri = Uri.FromFile(_output);

                                if (newUri != null)
                                {
                                    _uploadMessage.OnReceiveValue(new[] { newUri });
                                }
                            }

                            // Both fields are cleared once the camera result is handled, so a
                            // later request starts fresh.
                            _uploadMessage = null;
                            _output = null;
                        }
                        else if (requestCode == FILECHOOSER_RESULT_CODE)
                        {
                            // Without a pending callback there is nothing to answer.
                            if (_uploadMessage == null)
                                return;
                            var result = data == null || resultCode != Result.Ok ? null : data.Data;

                            // A picker that returns no data is answered with Uri.Empty rather than
                            // left waiting.
                            if (result == null)
                            {
                                _uploadMessage.OnReceiveValue(new[] { global::Android.Net.Uri.Empty });
                                _uploadMessage = null;
                                return;
                            }

                            _uploadMessage.OnReceiveValue(new[] { result });
                            _uploadMessage = null;
                        }
                        break;
                    default:
                        // Cancelled pickers, a cancelled camera and the faked dismissal all end
                        // here with Uri.Empty.
                        _uploadMessage?.OnReceiveValue(new[] { global::Android.Net.Uri.Empty });
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown.
                Log.Debug("WebformServiceView.OnActivityResult", "generic exception " + ex.Message);
            }
        }
    }

    /// <summary>
    /// WebView client that hands download URLs to the base class's handling and lets the view model
    /// decide for every other URL.
    /// </summary>
    public class OmnichatWebViewClient : BusyCapableWebViewClient
    {
        private OmniChatWebViewModel _omniChatWebViewModel => _webViewModel as OmniChatWebViewModel;
        public OmnichatWebViewClient (WebView act, BusyCapableViewModel viewModel) : base (act, viewModel)
        {
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (_omniChatWebViewModel.IsFileDownloadlUrl(url))
            {
                return base.ShouldOverrideUrlLoading(view, url);
            }

            // Returning true means the WebView does not load the URL itself, so the result of
            // ParseUrl decides that.
            return _omniChatWebViewModel.ParseUrl (url);
        }
    }

    /// <summary>
    /// Object exposed to page script as Android; its notify method forwards text to the view model.
    /// </summary>
    [Register("SolnoLor.Client.Droid.Views." + nameof(OmniChatWebViewHandler))]
    public class OmniChatWebViewHandler : Java.Lang.Object
    {
        public OmniChatWebViewModel ViewModel { get; set; }

        /// <summary>
        /// JavascriptInterface makes the method callable from page script, and Export gives it the
        /// Java name notify.
        /// </summary>
        [Android.Webkit.JavascriptInterface]
        [Java.Interop.Export("notify")]
        public void Notify(Java.Lang.String value)
        {
            // The pattern check also filters out a null argument; the Java string is converted to
            // a .NET string for the view model.
            if (value is Java.Lang.Object javaString) 
            {
                ViewModel?.ExecuteNotificationAction(javaString.ToString());
            }
        }
    }

    /// <summary>
    /// Hands each file chooser request to the delegate given to the constructor; returning true
    /// tells the WebView that the request will be answered through filePathCallback.
    /// </summary>
    class FileChooserWebChromeClient : WebChromeClient
    {
        private readonly System.Action<IValueCallback> callback;

        public FileChooserWebChromeClient(System.Action<IValueCallback> callback)
        {
            this.callback = callback;
        }

        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            callback.Invoke(filePathCallback);
            return true;
        }
    }

    class ChooserAdapter : ArrayAdapter
    {
        private readonly List<Tuple<string, int>> _items;

        public ChooserAdapter(Context context, int resource, IList objects, List<Tuple<string, int>> it) : base(context, resource, objects)
        {
            _items = it;
        }

        /// <summary>
        /// Lets the base adapter create or reuse the row, then overwrites its text and puts the
        /// item's icon at its start.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetView(position, convertView, parent);
            TextView textView = view.FindViewById<TextView>(global::Android.Resource.Id.Text1);
            // Item1 is the label and Item2 a drawable id placed on the left; 0 leaves the other
            // sides without a drawable.
            textView.Text = _items[position].Item1;
            textView.SetCompoundDrawablesWithIntrinsicBounds(_items[position].Item2, 0, 0, 0);
            textView.CompoundDrawablePadding = Extensions.Utils.GetPixels(12);
            return view;
        }
    }

    /// <summary>
    /// Opens the system downloads list when a download-complete broadcast arrives, then unregisters
    /// itself so that it reacts to one broadcast only.
    /// </summary>
    public class DownloadCompleteReceiver : BroadcastReceiver
    {
        Context ctx;
        DownloadManager dm;

        public DownloadCompleteReceiver(Context ctx, DownloadManager dm)
        {
            this.ctx = ctx;
            this.dm = dm;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // Only the download-complete action is acted on; other actions are ignored.
            if ((DownloadManager.ActionDownloadComplete).Equals(intent.Action))
            {
                var i = new Intent();
                i.SetAction(DownloadManager.ActionViewDownloads);
                ctx.StartActivity(i);
                ctx.UnregisterReceiver(this);
            }
        }
    }

    public class WebViewDownloadListener : Java.Lang.Object, IDownloadListener
    {
        Context ctx;
        OmniChatWebViewModel viewModel;

        public WebViewDownloadListener(Context ctx, OmniChatWebViewModel viewModel)
        {
            this.ctx = ctx;
            this.viewModel = viewModel;
        }


        /// <summary>
        /// Enqueues the download with DownloadManager, sending the session cookies to the portal, and opens the
        /// downloads list when it finishes. Without storage permission it returns quietly.
        /// </summary>
        public async void OnDownloadStart (string url, string userAgent, string contentDisposition, string mimetype, long contentLength)
        {
            global::Android.Util.Log.Debug("WebViewDownloadListener", "handler");

            // Without storage permission, the download is dropped and nothing is enqueued.
            if (!await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage))
            {
                return;
            }

            var uri = Android.Net.Uri.Parse(url);

            // Takes the value after "filename=", without surrounding quotes and up to the next
            // parameter. When there is no match, the last URL segment is used instead.
            var patternBefore = @"(filename=)""?(?<file_name>[^"";]+)";
            // Example: the header attachment; filename="report.pdf" gives report.pdf. A header
            // without filename= keeps the marker name file, and a URL ending in /docs/a.pdf then
            // gives a.pdf.
            var fileName = "file";
            if (Regex.IsMatch(contentDisposition, patternBefore))
            {
                Match mBefore = Regex.Match(contentDisposition, patternBefore);

                if (mBefore.Groups.Count > 1)
                {
                    fileName = mBefore.Groups["file_name"].Value;
                }
            }

            if (fileName == "file")
            {
                fileName = url.Split('/').Last();
            }

            // The chosen name is cut down to its last path part before it becomes the destination.
            fileName = GetDownloadFileName(fileName);

            var request = new DownloadManager.Request(uri);
            
            // Cookies are joined as "a=1; b=2;" so that DownloadManager's separate request carries
            // the same session; they go only to the portal's hosts, not to another site's address.
            var cookieString = String.Join(" ", viewModel.Cookies.Select(x => $"{x.Key}={x.Value};"));
            if (!string.IsNullOrEmpty(cookieString) && OmniChatWebViewModel.IsPortalUrl(url))
            {
                request.AddRequestHeader("Cookie", cookieString);
            }

            request.SetDescription(fileName);
            request.SetTitle("Загрузка");
            // A notification stays after completion, and the file is saved under fileName in the
            // public Downloads directory.
            request.AllowScanningByMediaScanner();
            request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
            request.SetVisibleInDownloadsUi(true);
            request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, fileName);

            var dm = (DownloadManager) ctx.GetSystemService(Context.DownloadService);
            dm.Enqueue(request);
            // A new receiver is registered for each download; it opens the downloads list and then
            // removes itself.
            ctx.RegisterReceiver(new DownloadCompleteReceiver(ctx, dm), new IntentFilter(DownloadManager.ActionDownloadComplete));
        }

        /// <summary>
        /// Keeps only the part after the last / or \ and falls back to file for a blank name, . or
        /// ..; for example a/b.txt gives b.txt, ../../c.txt gives c.txt, and .. gives file.
        /// </summary>
        private static string GetDownloadFileName(string name)
        {
            var baseName = name?.Split('/', '\\').Last();
            if (string.IsNullOrWhiteSpace(baseName) || baseName == "." || baseName == "..")
            {
                return "file";
            }

            return baseName;
        }
    }
}
