/*
 * Web view client that routes links by scheme, watches page loads with a 30-second timer, and
 * reports progress, errors and timeouts through delegate fields and events. OnPageStarted arms a
 * fresh timer, while OnPageFinished and OnReceivedError disarm it and clear _timeout, so TimeOut
 * fires only when neither arrives in time. Client certificate requests are answered through a
 * key-selection task, and a failure there shows an alert whose button runs the view model's
 * GoBackCommand. Network errors become a short toast with a localized message, after which
 * ErrorHandle and PageError are raised.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.Webkit;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions.KeyChain;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Base;
using System.Timers;
using MvvmCross.Platform;
using Acr.UserDialogs;
using Application = Android.App.Application;
using Intent = Android.Content.Intent;
using Uri = Android.Net.Uri;
using static Android.Content.ActivityFlags;

namespace SolnoLor.Business.Droid.Extensions
{
    public class BusyCapableWebViewClient : WebViewClient
    {
        public Action<string> PageFinished;
        public Action<string> PageStarted;
        public Action<string> PageError;
        public Action<string> UrlLoading;
        protected WebView _webView;
        protected readonly BusyCapableViewModel _webViewModel;
        /// <summary>
        /// The interval is in milliseconds, so 30000 means 30 seconds; the instance is replaced on
        /// every page start.
        /// </summary>
        private Timer _timer = new Timer(30000);
        /// <summary>
        /// Set on construction and on page start, and cleared on finish or error. The posted tick
        /// checks it on the UI thread, so a tick that arrives after the page ended does nothing.
        /// </summary>
        private bool _timeout;
        public event EventHandler<ClientError> ErrorHandle;
        public event EventHandler TimeOut;
        public BusyCapableWebViewClient(WebView act, BusyCapableViewModel viewModel)
        {
            _webView = act;
            _webViewModel = viewModel;
            _timeout = true;
        }

        /// <summary>
        /// Every URL is claimed here (the method returns true), so the web view never navigates on
        /// its own. http and https are reloaded in the same view unless they end with one of two
        /// specific suffixes, which open in an external browser. tel: opens the dialer, mailto:
        /// opens a send intent with a fixed recipient, and any other scheme is dropped.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {

            // Listeners hear every requested URL before routing, including URLs that are then
            // dropped.
            UrlLoading?.Invoke(url);

            if (url.StartsWith("http:") || url.StartsWith("https:"))
            {
                if (url.EndsWith("nalog.ru/") || url.EndsWith("public/ra"))
                {
                    Context context = view.Context;
                    Intent intentStart = new Intent(Intent.ActionView, Uri.Parse(url));
                    intentStart.AddCategory(Intent.CategoryBrowsable);
                    // NewTask is required because the activity is started from the application
                    // context, not from an activity.
                    intentStart.AddFlags(NewTask);
                    Application.Context.StartActivity(intentStart);
                }
                else
                {
                    // Returning true cancels the default load, so the URL has to be loaded here to
                    // stay inside this web view.
                    view.LoadUrl(url);
                }

                return true;
            }

            if (url.StartsWith("tel:"))
            {
                Intent intent = new Intent(Intent.ActionDial, Uri.Parse(url));
                intent.AddFlags(NewTask);
                Application.Context.StartActivity(intent);
                return true;
            }

            if (url.StartsWith("mailto:"))
            {
                string emailText = "";
                Intent email = new Intent(Intent.ActionSend);
                email.AddFlags(NewTask);
                email.SetType("application/octet-stream");
                email.PutExtra(Intent.ExtraEmail, new[] { "support@helpdesk.example" });
                email.PutExtra(Intent.ExtraSubject, "");
                email.PutExtra(Intent.ExtraText, emailText);
                Application.Context.StartActivity(email);
            }


            return true;
        }

        public async override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            _timeout = true;
            // Each page start replaces the timer and restarts the 30-second count.
            _timer = new Timer(30000);
            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();
            base.OnPageStarted(view, url, favicon);
            PageStarted?.Invoke(url);
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping at the first tick makes the timer fire at most once per page start.
            _timer.Stop();
            // Elapsed runs on a pool thread; the handlers show screens, so they run on the UI thread.
            _webView.Post(() => { if (_timeout) TimeOut?.Invoke(this, EventArgs.Empty); });
        }

        public override void OnPageFinished(WebView view, string url)
        {
            // Unsubscribing and stopping end the count. Clearing _timeout also makes any tick
            // already posted to the UI thread do nothing.
            _timer.Elapsed -= _timer_Elapsed;
            _timer.Stop();
            _timeout = false;
            base.OnPageFinished(view, url);
            PageFinished?.Invoke(url);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // Any TLS certificate error cancels the load without offering to proceed.
            handler.Cancel();
        }

        /// <summary>
        /// async void: the platform call returns at the first await and the request is answered
        /// later. It gets either the chosen private key and certificate chain or, when the task
        /// yields null, an alert whose button navigates back through the view model.
        /// </summary>
        public override async void OnReceivedClientCertRequest(WebView view, ClientCertRequest request)
        {
            var service = new SelectPrivateKeyTask();
            var res = await service.GetKeyAlias(request);

            if (res != null)
            {
                request.Proceed(res.Privatekey, res.Cert);
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig()
                {
                    Title = StringResources.Error,
                    Message = "Не удалось загрузить сертификат.",
                    OkText = StringResources.Close,
                    OnAction = () =>
                    {
                        _webViewModel.GoBackCommand.Execute(null);
                    }
                });
            }
        }

        /// <summary>
        /// Stops the timeout the same way OnPageFinished does, then shows a toast and raises
        /// ErrorHandle with the code. PageError receives the view's current URL, not failingUrl.
        /// </summary>
        public override void OnReceivedError(WebView view, 
            ClientError errorCode,
            string description,
            string failingUrl)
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
        /// Maps ClientError codes to localized user messages; any code not listed falls to the
        /// generic network-error text.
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
                default:
                    return "Сетевая ошибка";
            }
        }

    }
}
