// Stand-in for Mono.Android (plain host stand-in): Android.Webkit (WebView loads pages over HTTP and reports navigation and redirects to its WebViewClient; no script runs, but the host follows links, fills and sends plain HTML forms and calls the JavaScript interfaces as the page would).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
        UnsupportedAuthScheme = -3,
        Authentication = -4,
        ProxyAuthentication = -5,
        Connect = -6,
        Io = -7,
        Timeout = -8,
        RedirectLoop = -9,
        UnsupportedScheme = -10,
        FailedSslHandshake = -11,
        BadUrl = -12,
        File = -13,
        FileNotFound = -14,
        TooManyRequests = -15,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public interface IDownloadListener : IJavaObject
    {
        void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength);
    }

    public interface IWebResourceRequest : IJavaObject
    {
        bool IsForMainFrame { get; }
        bool IsRedirect { get; }
        string Method { get; }
        Android.Net.Uri Url { get; }
    }

    sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, bool isRedirect)
        {
            Url = Android.Net.Uri.Parse(url);
            IsRedirect = isRedirect;
        }
        /// <summary>
        /// Every request here reports the main frame and GET, even for a redirect after a POST form
        /// submission; Android reports the request's real frame and HTTP method.
        /// </summary>
        public bool IsForMainFrame { get { return true; } }
        public bool IsRedirect { get; private set; }
        public string Method { get { return "GET"; } }
        public Android.Net.Uri Url { get; private set; }
    }

    public abstract class WebResourceError : Java.Lang.Object
    {
        public abstract Java.Lang.ICharSequence DescriptionFormatted { get; }
        public abstract ClientError ErrorCode { get; }
        public string Description { get { return DescriptionFormatted?.ToString(); } }
    }

    sealed class SimpleWebResourceError : WebResourceError
    {
        readonly string description;
        readonly ClientError code;

        public SimpleWebResourceError(ClientError code, string description)
        {
            this.code = code;
            this.description = description;
        }

        public override Java.Lang.ICharSequence DescriptionFormatted { get { return new Java.Lang.String(description ?? string.Empty); } }
        public override ClientError ErrorCode { get { return code; } }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, System.IO.Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            Data = data;
        }

        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, System.IO.Stream data) : this(mimeType, encoding, data)
        {
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            ResponseHeaders = responseHeaders;
        }

        public string MimeType { get; set; }
        public string Encoding { get; set; }
        public System.IO.Stream Data { get; set; }
        public int StatusCode { get; private set; } = 200;
        public string ReasonPhrase { get; private set; } = "OK";
        public IDictionary<string, string> ResponseHeaders { get; set; }
    }

    public class SslErrorHandler : Android.OS.Handler
    {
        /// <summary>
        /// Cancel and Proceed do nothing in this stub; on Android they stop or continue the load
        /// that hit the SSL error.
        /// </summary>
        public virtual void Cancel() { }
        public virtual void Proceed() { }
    }

    public abstract class ClientCertRequest : Java.Lang.Object
    {
        public abstract string Host { get; }
        public abstract int Port { get; }
        public abstract string[] GetKeyTypes();
        public abstract Java.Security.IPrincipal[] GetPrincipals();
        public abstract void Cancel();
        public abstract void Proceed(Java.Security.IPrivateKey privateKey, Java.Security.Cert.X509Certificate[] chain);
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) { return false; }
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) { return ShouldOverrideUrlLoading(view, request.Url?.ToString()); }
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload) { }
        public virtual void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl) { }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            if (request.IsForMainFrame)
                OnReceivedError(view, error.ErrorCode, error.Description, request.Url?.ToString());
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) { handler.Cancel(); }
        public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) { request.Cancel(); }
    }

    public class WebBackForwardList : Java.Lang.Object
    {
        readonly List<string> urls;
        internal WebBackForwardList(IEnumerable<string> urls) { this.urls = urls.ToList(); }
        public int Size { get { return urls.Count; } }
    }

    public class ConsoleMessage : Java.Lang.Object
    {
        public ConsoleMessage(string message, string sourceId, int lineNumber)
        {
            MessageText = message;
            SourceId = sourceId;
            LineNumber = lineNumber;
        }

        public string MessageText { get; private set; }
        public string SourceId { get; private set; }
        public int LineNumber { get; private set; }
        public string Message() { return MessageText; }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient() { }
        protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnReceivedTitle(WebView view, string title) { }
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) { return false; }

        public abstract class FileChooserParams : Java.Lang.Object
        {
            public abstract ChromeFileChooserMode Mode { get; }
            public abstract Java.Lang.ICharSequence TitleFormatted { get; }
        }
    }

    public enum ChromeFileChooserMode
    {
        Open = 0,
        Save = 3,
    }

    public enum MixedContentHandling
    {
        CompatibilityMode = 2,
    }

    public abstract class WebSettings : Java.Lang.Object
    {
        /// <summary>
        /// Setting JavaScriptEnabled changes nothing here, since no script ever runs; on Android it
        /// turns JavaScript on for the page.
        /// </summary>
        public virtual bool JavaScriptEnabled { get; set; }
        public virtual bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public virtual bool DomStorageEnabled { get; set; }
        public virtual bool SaveFormData { get; set; }
        public virtual bool SavePassword { get; set; }
        public virtual bool LoadWithOverviewMode { get; set; }
        public virtual int DefaultFontSize { get; set; } = 16;
        /// <summary>
        /// This is a fixed default string; Android builds the default user agent from the device
        /// and its WebView.
        /// </summary>
        public virtual string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 8.0) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0 Mobile Safari/537.36";
        public virtual MixedContentHandling MixedContentMode { get; set; }
        TextSize textSize = TextSize.Normal;
        LayoutAlgorithm layoutAlgorithm;
        public void SetTextSize(TextSize t) { textSize = t; }
        public void SetLayoutAlgorithm(LayoutAlgorithm l) { layoutAlgorithm = l; }

        public enum TextSize
        {
            Normal = 100,
        }

        public enum LayoutAlgorithm
        {
            Normal = 0,
        }
    }

    sealed class WebViewSettings : WebSettings
    {
    }

    /// <summary>Cookies kept for every WebView (and readable by the app), in one container.</summary>
    public class CookieManager : Java.Lang.Object
    {
        static readonly CookieManager instance = new CookieManager();
        internal readonly CookieContainer Container = new CookieContainer();
        bool accept = true;

        protected CookieManager() { }

        public static CookieManager Instance { get { return instance; } }
        /// <summary>
        /// The flag is stored but never read: Navigate always sends and stores cookies through
        /// Container. On Android, false stops the WebView from accepting cookies.
        /// </summary>
        public void SetAcceptCookie(bool accept) { this.accept = accept; }
        public void Flush() { }

        public void SetCookie(string url, string value)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                Container.SetCookies(uri, value);
        }

        public void SetCookie(string url, string value, IValueCallback callback)
        {
            SetCookie(url, value);
            // The callback always receives true, even when the URL does not parse and nothing is
            // set; Android reports whether the cookie was set.
            callback?.OnReceiveValue(true);
        }

        public void RemoveAllCookie()
        {
            foreach (Cookie c in Container.GetAllCookies())
                c.Expired = true;
        }
    }

    public class CookieSyncManager : Java.Lang.Object
    {
        static readonly CookieSyncManager instance = new CookieSyncManager();
        public static CookieSyncManager Instance { get { return instance; } }
        public static CookieSyncManager CreateInstance(Context context) { return instance; }
    }

    public class MimeTypeMap : Java.Lang.Object
    {
        static readonly MimeTypeMap singleton = new MimeTypeMap();
        /// <summary>
        /// Only these extensions are known, and any other gives null, where Android's map knows
        /// many more types.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "pdf", "application/pdf" }, { "jpg", "image/jpeg" }, { "jpeg", "image/jpeg" }, { "png", "image/png" },
            { "gif", "image/gif" }, { "bmp", "image/bmp" }, { "txt", "text/plain" }, { "html", "text/html" }, { "htm", "text/html" },
            { "xml", "text/xml" }, { "doc", "application/msword" }, { "docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { "xls", "application/vnd.ms-excel" }, { "xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { "zip", "application/zip" }, { "rtf", "application/rtf" }, { "sig", "application/pgp-signature" }, { "mp4", "video/mp4" },
        };

        public static MimeTypeMap Singleton { get { return singleton; } }

        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;
            var path = url.Split('#')[0].Split('?')[0];
            var name = path.Substring(path.LastIndexOf('/') + 1);
            var dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : string.Empty;
        }

        public string GetMimeTypeFromExtension(string extension) { return extension != null && types.TryGetValue(extension, out var t) ? t : null; }
    }

    /// <summary>A form of a page (plain HTML: no script runs).</summary>
    public sealed class PageForm
    {
        public string Id { get; internal set; }
        public string Action { get; internal set; }
        public string Method { get; internal set; }
        public string Enctype { get; internal set; }
    }

    /// <summary>A field of a page's form: an input, a text area or a button, with the text typed or the files chosen.</summary>
    public sealed class PageField
    {
        public PageForm Form { get; internal set; }
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        /// <summary>The input's type (text when not given), "textarea" or, for a button, its type (submit when not given).</summary>
        public string Type { get; internal set; }
        public string Value { get; set; }
        public List<Android.Net.Uri> Files { get; } = new List<Android.Net.Uri>();
        public bool IsButton => Type == "submit";
        public bool IsText => Type != "file" && Type != "hidden" && !IsButton && Type != "button" && Type != "reset";

        const System.Text.RegularExpressions.RegexOptions Options = System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase;

        /// <summary>The fields of the forms of an HTML page, in page order.</summary>
        internal static List<PageField> Parse(string html)
        {
            var fields = new List<PageField>();
            foreach (System.Text.RegularExpressions.Match form in System.Text.RegularExpressions.Regex.Matches(html ?? string.Empty, @"<form\b([^>]*)>(.*?)</form\s*>", Options))
            {
                var attributes = Attributes(form.Groups[1].Value);
                var owner = new PageForm { Id = Get(attributes, "id"), Action = Get(attributes, "action"), Method = Get(attributes, "method") ?? "get", Enctype = Get(attributes, "enctype") };
                foreach (System.Text.RegularExpressions.Match element in System.Text.RegularExpressions.Regex.Matches(form.Groups[2].Value, @"<input\b([^>]*)>|<(textarea|button)\b([^>]*)>(.*?)</\2\s*>", Options))
                {
                    var tag = element.Groups[2].Success ? element.Groups[2].Value.ToLowerInvariant() : "input";
                    var a = Attributes(tag == "input" ? element.Groups[1].Value : element.Groups[3].Value);
                    var type = (Get(a, "type") ?? (tag == "button" ? "submit" : tag == "textarea" ? "textarea" : "text")).ToLowerInvariant();
                    var value = tag == "textarea" ? WebUtility.HtmlDecode(element.Groups[4].Value)
                        : tag == "button" ? WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(element.Groups[4].Value, "<[^>]*>", string.Empty)).Trim() : Get(a, "value");
                    fields.Add(new PageField { Form = owner, Id = Get(a, "id"), Name = Get(a, "name"), Type = type, Value = value });
                }
            }
            return fields;
        }

        static Dictionary<string, string> Attributes(string text)
        {
            var attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(text, @"([\w-]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?"))
                attributes[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
            return attributes;
        }

        static string Get(Dictionary<string, string> attributes, string name)
        {
            return attributes.TryGetValue(name, out var value) ? value : null;
        }
    }

    /// <summary>
    /// Loads pages over HTTP on a worker and reports to its WebViewClient on the UI queue: OnPageStarted, ShouldOverrideUrlLoading
    /// for each redirect (true stops the load), then OnPageFinished or OnReceivedError. Scripts do not run.
    /// </summary>
    public class WebView : Android.Widget.AbsoluteLayout
    {
        readonly WebSettings settings = new WebViewSettings();
        readonly List<string> history = new List<string>();
        readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
        int navigation;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WebSettings Settings { get { return settings; } }
        public WebViewClient WebViewClient { get; private set; } = new WebViewClient();
        public WebChromeClient WebChromeClient { get; private set; }
        public string Url { get; private set; }
        public string OriginalUrl { get; private set; }
        public string Title { get; private set; }
        public int Progress { get; private set; }
        public IDownloadListener DownloadListener { get; private set; }

        /// <summary>The body of the last page loaded (host reading).</summary>
        public string PageContent { get; private set; }

        /// <summary>Script passed to EvaluateJavascript or LoadUrl("javascript:…"), in order (host reading; none runs).</summary>
        public IList<string> EvaluatedScripts { get; } = new List<string>();

        public WebBackForwardList SaveState(Android.OS.Bundle outState)
        {
            outState.PutStringArray("webview.history", history.ToArray());
            return new WebBackForwardList(history);
        }

        public WebBackForwardList RestoreState(Android.OS.Bundle inState)
        {
            var saved = inState?.GetStringArray("webview.history");
            if (saved == null || saved.Length == 0)
                return null;
            history.Clear();
            history.AddRange(saved.Take(saved.Length - 1));
            LoadUrl(saved[saved.Length - 1]);
            return new WebBackForwardList(saved);
        }

        public void SetWebViewClient(WebViewClient client) { WebViewClient = client ?? new WebViewClient(); }
        public void SetWebChromeClient(WebChromeClient client) { WebChromeClient = client; }
        public void SetDownloadListener(IDownloadListener listener) { DownloadListener = listener; }
        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) { javascriptInterfaces[interfaceName] = obj; }
        /// <summary>
        /// The script is only recorded and the callback is never called; Android runs the script
        /// and hands its result to the callback.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback) { EvaluatedScripts.Add(script); }
        public void OnResume() { }
        public void OnPause() { }
        /// <summary>
        /// Destroy and StopLoading only advance navigation, so callbacks still pending from earlier
        /// loads are dropped. Nothing is released, and the view keeps loading afterwards.
        /// </summary>
        public void Destroy() { navigation++; }
        public void ClearFormData() { }
        public void StopLoading() { navigation++; }
        public bool CanGoBack() { return history.Count > 1; }

        public void GoBack()
        {
            if (!CanGoBack())
                return;
            history.RemoveAt(history.Count - 1);
            var previous = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            LoadUrl(previous);
        }

        /// <summary>The text of the last page loaded, without its markup (host reading).</summary>
        public string PageText
        {
            get
            {
                if (PageContent == null)
                    return null;
                var text = System.Text.RegularExpressions.Regex.Replace(PageContent, @"<(script|style|head)\b.*?</\1\s*>", " ", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", " ");
                return System.Text.RegularExpressions.Regex.Replace(WebUtility.HtmlDecode(text), @"\s+", " ").Trim();
            }
        }

        /// <summary>
        /// Host input: the page follows a link to the URL (relative to the page) as on a click: the client may take it over
        /// (ShouldOverrideUrlLoading), else the web view loads it.
        /// </summary>
        public void FollowLink(string url)
        {
            if (Url != null && Uri.TryCreate(Url, UriKind.Absolute, out var page) && Uri.TryCreate(page, url, out var resolved) && (page.Scheme == "http" || page.Scheme == "https"))
                url = resolved.OriginalString;
            if (WebViewClient.ShouldOverrideUrlLoading(this, new WebResourceRequest(url, false)))
                return;
            LoadUrl(url);
        }

        /// <summary>
        /// Host input: the page calls METHOD of the interface added as NAME with text arguments (converted to the parameter types).
        /// As on a device the call runs on the JavaScript bridge's thread, not the UI thread; the task ends with the method's result.
        /// </summary>
        public Task<object> CallFromPage(string interfaceName, string method, string[] args)
        {
            if (!javascriptInterfaces.TryGetValue(interfaceName, out var target))
                throw new ArgumentException("the page has no JavaScript interface '" + interfaceName + "' (" + string.Join(", ", javascriptInterfaces.Keys) + ")");
            var candidates = target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                .Where(m => (m.GetCustomAttributes(typeof(JavascriptInterfaceAttribute), true).Length > 0 || m.GetCustomAttributes(typeof(Java.Interop.ExportAttribute), true).Length > 0)
                    && string.Equals(((Java.Interop.ExportAttribute)m.GetCustomAttributes(typeof(Java.Interop.ExportAttribute), true).FirstOrDefault())?.Name ?? m.Name, method, StringComparison.OrdinalIgnoreCase)
                    && m.GetParameters().Length == args.Length)
                .ToList();
            if (candidates.Count == 0)
                throw new ArgumentException(target.GetType().Name + " has no JavaScript method '" + method + "' taking " + args.Length + " argument(s)");
            var chosen = candidates[0];
            var values = chosen.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            return Task.Run(() => chosen.Invoke(target, values));
        }

        static object Convert(string text, Type type)
        {
            if (type == typeof(string))
                return text == "null" ? null : text;
            if (type == typeof(Java.Lang.String))
                return text == "null" ? null : new Java.Lang.String(text);
            return System.Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The fields of the last page's forms (inputs, text areas, buttons), with what the user gave them (host reading and input).</summary>
        public IList<PageField> PageFields { get; private set; } = new List<PageField>();

        /// <summary>The page's field (or form) with this id or name, a button also by its label; null when the page has none.</summary>
        public PageField FindPageField(string key)
        {
            return PageFields.FirstOrDefault(f => f.Id == key) ?? PageFields.FirstOrDefault(f => f.Name == key)
                ?? PageFields.FirstOrDefault(f => f.IsButton && f.Value == key) ?? PageFields.FirstOrDefault(f => f.Form.Id == key);
        }

        /// <summary>
        /// Host input: a tap on the page's field: a file input asks the chrome client for files (OnShowFileChooser; the files handed to
        /// its callback become the field's), a submit button sends its form; a text field only takes the focus.
        /// </summary>
        public void TapPageField(PageField field)
        {
            if (field.Type == "file")
            {
                if (WebChromeClient?.OnShowFileChooser(this, new FileInput(field), new FileInputParams()) != true)
                    field.Files.Clear();
            }
            else if (field.IsButton)
            {
                SubmitPageForm(field);
            }
        }

        /// <summary>Host input: sends the field's form as the browser does (a submit button adds its own name and value): GET with a query (the client's ShouldOverrideUrlLoading first, as for a link), POST url-encoded or multipart/form-data with the chosen files.</summary>
        public void SubmitPageForm(PageField submitter)
        {
            var form = submitter.Form;
            var action = string.IsNullOrEmpty(form.Action) ? Url : Uri.TryCreate(new Uri(Url), form.Action, out var resolved) ? resolved.AbsoluteUri : form.Action;
            var values = PageFields.Where(f => f.Form == form && !string.IsNullOrEmpty(f.Name) && (!f.IsButton || f == submitter)).ToList();
            if (!string.Equals(form.Method, "post", StringComparison.OrdinalIgnoreCase))
            {
                var query = string.Join("&", values.Where(f => f.Type != "file").Select(f => Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(f.Value ?? string.Empty)));
                // A page's GET navigation, as a followed link: the client may take it over.
                FollowLink(action.Split('#')[0].Split('?')[0] + "?" + query);
                return;
            }
            HttpContent content;
            if (string.Equals(form.Enctype, "multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                var multipart = new MultipartFormDataContent();
                foreach (var f in values)
                {
                    if (f.Type != "file")
                    {
                        multipart.Add(new StringContent(f.Value ?? string.Empty), f.Name);
                        continue;
                    }
                    foreach (var uri in f.Files)
                    {
                        var stream = Android.App.Application.Context.ContentResolver.OpenInputStream(uri);
                        var bytes = new System.IO.MemoryStream();
                        stream?.CopyTo(bytes);
                        stream?.Dispose();
                        var name = System.IO.Path.GetFileName(uri.Path ?? "file");
                        var file = new ByteArrayContent(bytes.ToArray());
                        file.Headers.TryAddWithoutValidation("Content-Type", MimeTypeMap.Singleton.GetMimeTypeFromExtension(MimeTypeMap.GetFileExtensionFromUrl(name)) ?? "application/octet-stream");
                        multipart.Add(file, f.Name, name);
                    }
                }
                content = multipart;
            }
            else
            {
                content = new FormUrlEncodedContent(values.Where(f => f.Type != "file").Select(f => new KeyValuePair<string, string>(f.Name, f.Value ?? string.Empty)));
            }
            Navigate(HttpMethod.Post, action, content.ReadAsByteArrayAsync().Result, null, content.Headers.ContentType.ToString());
        }

        /// <summary>The page's side of a file input: keeps the files the app hands back (an array of URIs; null or Uri.Empty: none).</summary>
        sealed class FileInput : Java.Lang.Object, IValueCallback
        {
            readonly PageField field;
            public FileInput(PageField field) { this.field = field; }

            public void OnReceiveValue(Java.Lang.Object value)
            {
                field.Files.Clear();
                var items = value is Java.Lang.JavaObjectArray array ? array.Items : new[] { value };
                field.Files.AddRange(items.OfType<Android.Net.Uri>().Where(u => !string.IsNullOrEmpty(u.ToString())));
            }
        }

        sealed class FileInputParams : WebChromeClient.FileChooserParams
        {
            public override ChromeFileChooserMode Mode => ChromeFileChooserMode.Open;
            public override Java.Lang.ICharSequence TitleFormatted => null;
        }

        public void LoadUrl(string url) { LoadUrl(url, null); }

        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            if (url == null)
                return;
            if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                EvaluatedScripts.Add(url.Substring("javascript:".Length));
                return;
            }
            Navigate(HttpMethod.Get, url, null, additionalHttpHeaders);
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            LoadDataWithBaseURL(null, data, mimeType, encoding, null);
        }

        /// <summary>
        /// mimeType, encoding and historyUrl are ignored here. The data is always parsed as HTML,
        /// and baseUrl (or about:blank) becomes both the URL and the history entry; Android records
        /// historyUrl in the history.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            var id = ++navigation;
            var url = baseUrl ?? "about:blank";
            Android.App.Application.UiQueue.Post(() =>
            {
                if (id != navigation)
                    return;
                Started(url);
                Finished(url, data);
            });
        }

        void Started(string url)
        {
            Url = url;
            OriginalUrl = OriginalUrl ?? url;
            Progress = 10;
            WebViewClient.OnPageStarted(this, url, null);
            WebChromeClient?.OnProgressChanged(this, Progress);
        }

        void Finished(string url, string body)
        {
            Url = url;
            PageContent = body;
            PageFields = PageField.Parse(body);
            history.Add(url);
            var title = TitleOf(body) ?? url;
            Title = title;
            Progress = 100;
            WebViewClient.DoUpdateVisitedHistory(this, url, false);
            WebChromeClient?.OnReceivedTitle(this, title);
            WebChromeClient?.OnProgressChanged(this, 100);
            WebViewClient.OnPageFinished(this, url);
        }

        static string TitleOf(string html)
        {
            if (html == null)
                return null;
            var start = html.IndexOf("<title>", StringComparison.OrdinalIgnoreCase);
            var end = start < 0 ? -1 : html.IndexOf("</title>", start, StringComparison.OrdinalIgnoreCase);
            return end < 0 ? null : WebUtility.HtmlDecode(html.Substring(start + 7, end - start - 7).Trim());
        }

        static Task<T> OnUi<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Android.App.Application.UiQueue.Post(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            return tcs.Task;
        }

        void Navigate(HttpMethod method, string url, byte[] body, IDictionary<string, string> headers, string contentType = "application/x-www-form-urlencoded")
        {
            var id = ++navigation;
            Task.Run(async () =>
            {
                var current = url;
                var started = false;
                try
                {
                    using (var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = CookieManager.Instance.Container, UseCookies = true })
                    using (var client = new HttpClient(handler))
                    {
                        for (var hop = 0; hop < 20; hop++)
                        {
                            if (!started || hop > 0)
                            {
                                var target = current;
                                var isRedirect = hop > 0;
                                if (isRedirect && await OnUi(() => id == navigation && WebViewClient.ShouldOverrideUrlLoading(this, new WebResourceRequest(target, true))))
                                    return;
                                if (id != navigation)
                                    return;
                                if (!started)
                                {
                                    started = true;
                                    await OnUi(() => { if (id == navigation) Started(target); return true; });
                                }
                            }
                            if (!Uri.TryCreate(current, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                            {
                                var bad = current;
                                await OnUi(() => { if (id == navigation) Failed(bad, ClientError.UnsupportedScheme, "net::ERR_UNKNOWN_URL_SCHEME"); return true; });
                                return;
                            }
                            var request = new HttpRequestMessage(method, uri);
                            request.Headers.TryAddWithoutValidation("User-Agent", settings.UserAgentString);
                            if (headers != null)
                                foreach (var h in headers)
                                    request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            if (body != null && method == HttpMethod.Post)
                            {
                                request.Content = new ByteArrayContent(body);
                                request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                            }
                            using (var response = await client.SendAsync(request))
                            {
                                var code = (int)response.StatusCode;
                                if (code >= 300 && code < 400 && response.Headers.Location != null)
                                {
                                    var location = response.Headers.Location;
                                    current = location.IsAbsoluteUri ? location.OriginalString : new Uri(uri, location).AbsoluteUri;
                                    if (code != 307 && code != 308)
                                    {
                                        method = HttpMethod.Get;
                                        body = null;
                                    }
                                    continue;
                                }
                                var disposition = response.Content.Headers.ContentDisposition?.ToString();
                                var mime = response.Content.Headers.ContentType?.MediaType;
                                // A download starts only when Content-Disposition begins with
                                // attachment. Any other response, whatever its MIME type, is read
                                // as text and finished as a page.
                                if (DownloadListener != null && (disposition != null && disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase)))
                                {
                                    var length = response.Content.Headers.ContentLength ?? -1;
                                    var downloadUrl = current;
                                    await OnUi(() => { if (id == navigation) DownloadListener.OnDownloadStart(downloadUrl, settings.UserAgentString, disposition, mime, length); return true; });
                                    return;
                                }
                                var text = await response.Content.ReadAsStringAsync();
                                var final = current;
                                await OnUi(() =>
                                {
                                    if (id != navigation)
                                        return true;
                                    if (code >= 400)
                                        WebViewClient.OnReceivedHttpError(this, new WebResourceRequest(final, false), new WebResourceResponse(mime, "utf-8", code, response.ReasonPhrase, null, null));
                                    Finished(final, text);
                                    return true;
                                });
                                return;
                            }
                        }
                        var loop = current;
                        await OnUi(() => { if (id == navigation) Failed(loop, ClientError.RedirectLoop, "net::ERR_TOO_MANY_REDIRECTS"); return true; });
                    }
                }
                catch (HttpRequestException e)
                {
                    var failed = current;
                    await OnUi(() => { if (id == navigation) Failed(failed, ClientError.Connect, "net::ERR_CONNECTION_REFUSED " + e.Message); return true; });
                }
                catch (TaskCanceledException)
                {
                    var failed = current;
                    await OnUi(() => { if (id == navigation) Failed(failed, ClientError.Timeout, "net::ERR_TIMED_OUT"); return true; });
                }
            });
        }

        void Failed(string url, ClientError code, string description)
        {
            Url = url;
            WebViewClient.OnReceivedError(this, new WebResourceRequest(url, false), new SimpleWebResourceError(code, description));
            Progress = 100;
            WebViewClient.OnPageFinished(this, url);
        }
    }
}
