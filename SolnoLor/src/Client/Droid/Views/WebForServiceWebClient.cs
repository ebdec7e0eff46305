using System;
using Android.Content;
using Android.OS;
using SolnoLor.Common.ViewModels;
using Android.Content.PM;
using Android.Net;
using Android.Webkit;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    class WebForServiceWebClient : BusyCapableWebViewClient
    {
        EvalCallback _jscallback;

        /// <summary>
        /// _webViewModel comes from the base class; this property gives it the form view model's
        /// type.
        /// </summary>
        WebFormServiceViewModel WebFormServiceVM => _webViewModel as WebFormServiceViewModel;

        //Js-код для интеграции AttacheSmuAdapter
        string JS_FU = "window.needUseAttacheSmuAdapter = true;";

        public WebForServiceWebClient(WebView webView, WebFormServiceViewModel WebFormServiceViewModel) : base(webView, WebFormServiceViewModel)
        {
            //AttacheSmuAdapter JS Callback
            _jscallback = new EvalCallback();
            // The handler only logs that the script returned; the value itself is not read.
            _jscallback.RecieveValueHandler += _jscallback_RecieveValueHandler;
        }

        void _jscallback_RecieveValueHandler(object sender, Java.Lang.Object e)
        {
            Android.Util.Log.Debug("_jscallback.RecieveValueHandler", "callback");
        }

        public override void OnPageFinished(WebView view, string url)
        {
            // Runs only on API 19 exactly; other versions skip the flag.
            if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
                view.EvaluateJavascript(JS_FU, _jscallback);
            base.OnPageFinished(view, url);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            //Разрабы полюбили испольовать mailto:// для формы обратной связи, и установить дефолтный мобильный клиент не просты.
            if (MailTo.IsMailTo(url))
            {
                var to = MailTo.Parse(url);

                // Only the recipient from the mailto link is kept; the chooser lets the user pick
                // the mail app.
                Intent i = new Intent(Intent.ActionSendto, Android.Net.Uri.FromParts("mailto", to.To, null));
                AppCondition.Instance.CurrentActivity.StartActivity(Intent.CreateChooser(i, "Отправить сообщение..."));
                return true;
            }

            if (url.StartsWith("intent://") || url.StartsWith("redirect"))
            {
                try
                {
                    Context context = view.Context;
                    // Scheme parsing turns the URL into the Intent it describes, including extras
                    // such as browser_fallback_url.
                    Intent intent = Intent.ParseUri(url, IntentUriType.Scheme);

                    if (intent != null)
                    {
                        intent.AddCategory(Intent.CategoryBrowsable);
                        // Clearing component and selector leaves the intent to be resolved by its
                        // action, data and browsable category, not by a class named in the URL.
                        intent.SetComponent(null);
                        intent.Selector = null;

                        // The WebView stops loading because the link is handed off to another app.
                        view.StopLoading();

                        PackageManager packageManager = global::Android.App.Application.Context.PackageManager;
                        // MatchDefaultOnly finds only activities that accept the default category.
                        ResolveInfo info = packageManager.ResolveActivity(intent, PackageInfoFlags.MatchDefaultOnly);
                        if (info != null)
                        {
                            intent.SetFlags(ActivityFlags.NewTask);
                            context.StartActivity(intent);
                        }
                        else
                        {
                            // When no app can take the intent, the page's fallback URL, if given,
                            // is opened with a view intent.
                            string fallbackUrl = intent.GetStringExtra("browser_fallback_url");
                            if (!string.IsNullOrEmpty(fallbackUrl))
                            {
                                Intent broIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(fallbackUrl));
                                context.StartActivity(broIntent);
                            }
                        }

                        // Returned in every branch, even when nothing could be launched, so the
                        // WebView never loads the intent URL itself.
                        return true;
                    }
                }
                catch (Java.Net.URISyntaxException e)
                {
                    // A malformed intent URL is logged and then falls through to ParseUrl below.
                    Android.Util.Log.Debug(e.ToString(), "Can't resolve intent://");
                }
            }

            // ParseUrl returning true lets the WebView load the URL; false cancels the load.
            return !WebFormServiceVM.ParseUrl(url);
        }


        //Callback для запуска JS-кода
        class EvalCallback : Java.Lang.Object, IValueCallback
        {
            public event EventHandler<Java.Lang.Object> RecieveValueHandler;
            public void OnReceiveValue(Java.Lang.Object value)
            {
                if (RecieveValueHandler != null)
                    RecieveValueHandler(this, value);
            }
        }
    }
}
