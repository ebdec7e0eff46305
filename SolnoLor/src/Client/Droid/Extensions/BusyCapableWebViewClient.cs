/*
 * Connects an Android WebView to a view model: it routes link clicks by scheme, times each page
 * load and turns load failures into user messages. Each OnPageStarted arms a fresh 30-second
 * timer. OnPageFinished or OnReceivedError disarms it and clears _timeout. If neither arrives
 * first, the TimeOut event fires on the UI thread. Client-certificate requests are answered
 * asynchronously from a key selection task, and a failed selection sends the view model back.
 */
using System;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Net.Http;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Extensions.KeyChain;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Client.Droid.Extensions
{
    public class BusyCapableWebViewClient : WebViewClient
    {
        public event EventHandler<ClientError> ErrorHandle;
        public Action<string> PageFinished;
        public Action<string> PageStarted;
        public Action<string> PageError;
        public Action<string> UrlLoading;
        protected WebView _webView;
        protected readonly BusyCapableViewModel _webViewModel;
        /// <summary>
        /// True while a load is pending. It is set at construction and at each page start, and
        /// cleared on finish or error; the timer callback raises TimeOut only while it is still
        /// true.
        /// </summary>
        private bool _timeout;
        /// <summary>
        /// Replaced by a new 30000 ms (30 s) timer on every page start, so this initial instance
        /// only matters if finish or error runs before any start.
        /// </summary>
        private Timer _timer = new Timer(30000);

        public event EventHandler TimeOut;

        public BusyCapableWebViewClient(WebView act, BusyCapableViewModel viewModel)
        {
            _webView = act;
            _webViewModel = viewModel;
            _timeout = true;
        }

        /// <summary>
        /// Every branch returns true, so the WebView never handles a link itself. Web URLs are
        /// reloaded explicitly, and schemes other than tel and mailto are simply dropped.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            UrlLoading?.Invoke(url);
            if (url.StartsWith("http:") || url.StartsWith("https:"))
            {
                view.LoadUrl(url);
                return true;
            }

            if (url.StartsWith("tel:"))
            {
                var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse(url));
                // Activities started from the application context rather than an activity need the
                // NewTask flag, otherwise Android refuses to start them.
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
                return true;
            }

            if (url.StartsWith("mailto:"))
            {
                var sbody = "";
                var intent = new Intent(Intent.ActionSend);
                intent.AddFlags(ActivityFlags.NewTask);
                intent.SetType("application/octet-stream");
                intent.PutExtra(Intent.ExtraEmail, new[] { "support@service-portal.example" });
                intent.PutExtra(Intent.ExtraSubject, "");
                intent.PutExtra(Intent.ExtraText, sbody);

                Application.Context.StartActivity(intent);
                return true;
            }
            return true;
        }

        public override void OnPageStarted(WebView view, string url,
            Bitmap favicon)
        {
            // Rearms the timeout for the new load; a later finish or error clears the flag again.
            _timeout = true;
            _timer= new Timer(30000);
            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();
            base.OnPageStarted(view, url, favicon);
            PageStarted?.Invoke(url);
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping makes the timeout one-shot rather than repeating every 30 seconds.
            _timer.Stop();
            // Elapsed runs on a pool thread; the handlers show screens, so they run on the UI thread.
            _webView.Post(() => { if (_timeout) TimeOut?.Invoke(this, EventArgs.Empty); });
        }

        public override void OnPageFinished(WebView view, string url)
        {
            // Unsubscribing and stopping together keep a pending tick from reaching the handler
            // after the page is done.
            _timer.Elapsed -= _timer_Elapsed;
            _timer.Stop();
            _timeout = false;
            base.OnPageFinished(view, url);
            PageFinished?.Invoke(url);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            handler.Cancel();
        }

        /// <summary>
        /// Async void lets the WebView callback return at once, while the request waits for Proceed
        /// to be called after the key alias lookup.
        /// </summary>
        public override async void OnReceivedClientCertRequest(WebView view, ClientCertRequest request)
        {
            SelectPrivateKeyTask task = new SelectPrivateKeyTask();
            var result = await task.GetKeyAlias(request);

            // A null result means no key and certificate were obtained. The alert's OK action then
            // runs the view model's back command.
            if (result != null)
                request.Proceed(result.Privatekey, result.Cert);
            else
            {
                Mvx.Resolve<Acr.UserDialogs.IUserDialogs>().Alert(new Acr.UserDialogs.AlertConfig
                {
                  Title = StringResources.Error,
                  Message = "Не удалось загрузить сертификат.",
                  OkText = StringResources.Close,
                  OnAction = ()=> _webViewModel.GoBackCommand.Execute(null)
                });
            }
        }

        /// <summary>
        /// Disarms the timeout like OnPageFinished, so a failed load shows a toast instead of also
        /// raising TimeOut. PageError receives the view's current URL, not failingUrl.
        /// </summary>
        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            _timer.Elapsed -= _timer_Elapsed;
            _timer.Stop();
            _timeout = false;

            Toast.MakeText(Application.Context, HumanisticClientError(errorCode), ToastLength.Short).Show();
            ErrorHandle?.Invoke(this, errorCode);
            base.OnReceivedError(view, errorCode, description, failingUrl);
            PageError?.Invoke(view.Url);
        }

        /// <summary>
        /// Maps a WebView client error code to a short Russian message. Unknown, and any code not
        /// listed, fall through to the generic network-error text.
        /// </summary>
        public static string HumanisticClientError(ClientError ce)
        {
            switch (ce)
            {
                case ClientError.TooManyRequests:
                    return "Слишком много запросов";
                case ClientError.FileNotFound:
                    return "Файл не найден";
                case ClientError.File:
                    return "Общая ошибка файла";
                case ClientError.BadUrl:
                    return "Неправильный URL";
                case ClientError.FailedSslHandshake:
                    return "Ошибка SSL соединения";
                case ClientError.UnsupportedScheme:
                    return "Неподдерживаемая схема URI";
                case ClientError.RedirectLoop:
                    return "Слишком много перенаправлений";
                case ClientError.Timeout:
                    return "Время ожидания соединения истекло";
                case ClientError.Io:
                    return "Ошибка при чтении/записи на сервер";
                case ClientError.Connect:
                    return "Не удается подключиться к серверу";
                case ClientError.ProxyAuthentication:
                    return "Не удалось аутентифицироваться на прокси сервере";
                case ClientError.Authentication:
                    return "Не удалось аутентифицироваться на сервере";
                case ClientError.UnsupportedAuthScheme:
                    return "Не поддерживаемая схема аутентификации";
                case ClientError.HostLookup:
                    return "Не удаётся найти имя хоста";
                case ClientError.Unknown:
                default:
                    return "Сетевая ошибка";
            }
        }
    }
}
