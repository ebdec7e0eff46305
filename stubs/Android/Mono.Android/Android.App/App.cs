// Stand-in for Mono.Android (plain host stand-in): Android.App dialogs, services, manifest attributes, notifications (a tray kept in the data folder), downloads (fetched into the data folder), action bar.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public bool MainLauncher { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public Type ParentActivity { get; set; }
        public string RoundIcon { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Icon { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string RoundIcon { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
        public string Process { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; private set; }
        public string Resource { get; set; }
        public string Value { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute() { }
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface, KeyEvent.ICallback
    {
        Window window;
        IDialogInterfaceOnDismissListener dismissListener;
        IDialogInterfaceOnCancelListener cancelListener;
        IDialogInterfaceOnShowListener showListener;

        public Dialog(Context context) { Context = context; }
        public Dialog(Context context, int themeResId) : this(context) { }
        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; private set; }
        public Window Window { get { return window ?? (window = new Window(Context)); } }
        public bool IsShowing { get; private set; }
        public virtual LayoutInflater LayoutInflater { get { return LayoutInflater.From(Context); } }
        public bool Cancelable { get; private set; } = true;

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;

        public virtual void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }
        public virtual void SetContentView(View view) { Window.SetContentView(view); }
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { view.LayoutParameters = @params; Window.SetContentView(view); }
        public virtual View FindViewById(int id) { return Window.FindViewById(id); }
        public T FindViewById<T>(int id) where T : View { return FindViewById(id) as T; }
        public virtual void SetTitle(int titleId) { Title = Context.GetString(titleId); }
        public virtual void SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); }
        public void SetTitle(string title) { SetTitle(new Java.Lang.String(title ?? string.Empty)); }
        public string Title { get; set; }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public bool RequestWindowFeature(int featureId) { return true; }
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { dismissListener = listener; }
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { cancelListener = listener; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
        public virtual bool OnTouchEvent(MotionEvent e) { return false; }

        bool created;

        public virtual void Show()
        {
            if (!created)
            {
                created = true;
                OnCreate(null);
            }
            if (IsShowing)
                return;
            IsShowing = true;
            Application.ShowingDialogs.Add(this);
            OnStart();
            showListener?.OnShow(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Create()
        {
            if (!created)
            {
                created = true;
                OnCreate(null);
            }
        }

        public virtual void Hide() { IsShowing = false; Application.ShowingDialogs.Remove(this); }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            Application.ShowingDialogs.Remove(this);
            OnStop();
            dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
        internal Builder Source;

        protected AlertDialog(Context context) : base(context) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { }

        public ListView ListView { get; private set; }

        public void SetMessage(string message) { Source = Source ?? new Builder(Context); Source.SetMessage(message); }

        public void SetView(View view) { Source = Source ?? new Builder(Context); Source.SetView(view); }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Source = Source ?? new Builder(Context);
            Source.SetButtonInternal(whichButton, text, handler, null);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var b = Source ?? new Builder(Context);
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (b.title != null)
                root.AddView(new TextView(Context) { Text = b.title });
            if (b.message != null)
                root.AddView(new TextView(Context) { Text = b.message });
            if (b.view != null)
                root.AddView(b.view);
            if (b.items != null)
            {
                ListView = new ListView(Context) { Adapter = b.adapter ?? new ArrayAdapter<string>(Context, 0, b.items) };
                ListView.ItemClick += (s, e) =>
                {
                    b.itemsHandler?.Invoke(this, new DialogClickEventArgs(e.Position));
                    b.itemsListener?.OnClick(this, e.Position);
                    Dismiss();
                };
                root.AddView(ListView);
            }
            foreach (var which in new[] { DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral, DialogInterface.ButtonPositive })
            {
                if (!b.buttons.TryGetValue(which, out var spec))
                    continue;
                var button = new Button(Context) { Text = spec.Item1 };
                var w = which;
                button.Click += (s, e) =>
                {
                    spec.Item2?.Invoke(this, new DialogClickEventArgs(w));
                    spec.Item3?.OnClick(this, w);
                    Dismiss();
                };
                buttons[which] = button;
                root.AddView(button);
            }
            Title = b.title;
            SetCancelable(b.cancelable);
            if (b.dismissListener != null)
                SetOnDismissListener(b.dismissListener);
            if (b.dismissHandler != null)
                DismissEvent += b.dismissHandler;
            SetContentView(root);
        }

        public class Builder : Java.Lang.Object
        {
            internal string title;
            internal string message;
            internal View view;
            internal bool cancelable = true;
            internal string[] items;
            internal IListAdapter adapter;
            internal EventHandler<DialogClickEventArgs> itemsHandler;
            internal IDialogInterfaceOnClickListener itemsListener;
            internal IDialogInterfaceOnDismissListener dismissListener;
            internal EventHandler dismissHandler;
            internal readonly Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener>> buttons = new Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>, IDialogInterfaceOnClickListener>>();

            public Builder(Context context) { Context = context; }
            public Builder(Context context, int themeResId) : this(context) { }

            public Context Context { get; private set; }

            string Text(int id) { return Context.GetString(id); }

            internal Builder SetButtonInternal(int which, string text, EventHandler<DialogClickEventArgs> handler, IDialogInterfaceOnClickListener listener)
            {
                buttons[which] = Tuple.Create(text, handler, listener);
                return this;
            }

            public Builder SetTitle(string value) { title = value; return this; }
            public Builder SetTitle(int resId) { return SetTitle(Text(resId)); }
            public Builder SetTitle(Java.Lang.ICharSequence value) { return SetTitle(value?.ToString()); }
            public Builder SetMessage(string value) { message = value; return this; }
            public Builder SetMessage(int resId) { return SetMessage(Text(resId)); }
            public Builder SetMessage(Java.Lang.ICharSequence value) { return SetMessage(value?.ToString()); }
            public Builder SetView(View value) { view = value; return this; }
            public Builder SetView(int layoutResId) { view = LayoutInflater.From(Context).Inflate(layoutResId, null); return this; }
            public Builder SetIcon(int iconId) { return this; }
            public Builder SetIcon(Android.Graphics.Drawables.Drawable icon) { return this; }
            public Builder SetCancelable(bool value) { cancelable = value; return this; }
            public Builder SetCustomTitle(View customTitleView) { return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetButtonInternal(DialogInterface.ButtonPositive, text, handler, null); }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) { return SetPositiveButton(Text(textId), handler); }
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { return SetButtonInternal(DialogInterface.ButtonPositive, text, null, listener); }
            public Builder SetPositiveButton(int textId, IDialogInterfaceOnClickListener listener) { return SetPositiveButton(Text(textId), listener); }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetButtonInternal(DialogInterface.ButtonNegative, text, handler, null); }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) { return SetNegativeButton(Text(textId), handler); }
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) { return SetButtonInternal(DialogInterface.ButtonNegative, text, null, listener); }
            public Builder SetNegativeButton(int textId, IDialogInterfaceOnClickListener listener) { return SetNegativeButton(Text(textId), listener); }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetButtonInternal(DialogInterface.ButtonNeutral, text, handler, null); }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) { return SetNeutralButton(Text(textId), handler); }

            public Builder SetItems(string[] value, EventHandler<DialogClickEventArgs> handler) { items = value; itemsHandler = handler; return this; }
            public Builder SetItems(string[] value, IDialogInterfaceOnClickListener listener) { items = value; itemsListener = listener; return this; }
            public Builder SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler) { return SetItems(Context.Resources.GetStringArray(itemsId), handler); }

            public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler)
            {
                var list = new List<string>();
                for (var i = 0; i < adapter.Count; i++)
                    list.Add(adapter.GetItem(i)?.ToString());
                this.adapter = adapter;
                return SetItems(list.ToArray(), handler);
            }

            public Builder SetAdapter(IListAdapter adapter, IDialogInterfaceOnClickListener listener)
            {
                var list = new List<string>();
                for (var i = 0; i < adapter.Count; i++)
                    list.Add(adapter.GetItem(i)?.ToString());
                this.adapter = adapter;
                return SetItems(list.ToArray(), listener);
            }

            public virtual AlertDialog Create()
            {
                return new AlertDialog(Context) { Source = this };
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> handler;
        readonly IOnDateSetListener listener;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            handler = callBack;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(DatePicker);
            SetButton(DialogInterface.ButtonPositive, "OK", (s, e) => Raise());
        }

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth) : this(context, (EventHandler<DateSetEventArgs>)null, year, monthOfYear, dayOfMonth)
        {
            this.listener = listener;
        }

        public DatePickerDialog(Context context, int theme, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : this(context, callBack, year, monthOfYear, dayOfMonth) { }

        public DatePickerDialog(Context context, int theme, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth) : this(context, listener, year, monthOfYear, dayOfMonth) { }

        public DatePicker DatePicker { get; private set; }

        public event EventHandler<DateSetEventArgs> DateSet;

        public void UpdateDate(int year, int month, int dayOfMonth) { DatePicker.UpdateDate(year, month, dayOfMonth); }

        void Raise()
        {
            var args = new DateSetEventArgs(DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
            handler?.Invoke(this, args);
            DateSet?.Invoke(this, args);
            listener?.OnDateSet(DatePicker, args.Year, args.MonthOfYear, args.DayOfMonth);
        }

        public interface IOnDateSetListener : IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; private set; }
            public int MonthOfYear { get; private set; }
            public int DayOfMonth { get; private set; }
            public DateTime Date { get { return new DateTime(Year, MonthOfYear + 1, DayOfMonth); } }
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        readonly EventHandler<TimeSetEventArgs> handler;
        readonly IOnTimeSetListener listener;
        readonly TimePicker picker;

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            handler = callBack;
            picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            SetView(picker);
            SetButton(DialogInterface.ButtonPositive, "OK", (s, e) => Raise());
        }

        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : this(context, (EventHandler<TimeSetEventArgs>)null, hourOfDay, minute, is24HourView)
        {
            this.listener = listener;
        }

        public TimePickerDialog(Context context, int themeResId, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : this(context, callBack, hourOfDay, minute, is24HourView) { }

        public TimePickerDialog(Context context, int themeResId, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : this(context, listener, hourOfDay, minute, is24HourView) { }

        void Raise()
        {
            handler?.Invoke(this, new TimeSetEventArgs(picker.Hour, picker.Minute));
            listener?.OnTimeSet(picker, picker.Hour, picker.Minute);
        }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; private set; }
            public int Minute { get; private set; }
        }
    }

    public abstract class Service : ContextWrapper
    {
        protected Service() : base(Application.Context) { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application { get { return Application.Instance; } }

        public abstract IBinder OnBind(Intent intent);
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }

        /// <summary>A start through Context.StartService: created, handed the intent, and (an IntentService) stopped.</summary>
        internal void Start(Intent intent)
        {
            OnCreate();
            var handler = this as IntentService;
            if (handler == null)
                return;
            try
            {
                handler.Handle(intent);
            }
            finally
            {
                OnDestroy();
            }
        }
    }

    public abstract class IntentService : Service
    {
        protected IntentService() { }
        protected IntentService(string name) { }
        protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override IBinder OnBind(Intent intent) { return null; }

        protected abstract void OnHandleIntent(Intent intent);

        internal void Handle(Intent intent) { OnHandleIntent(intent); }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent intent) { Intent = intent; }

        public Intent Intent { get; private set; }
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(intent); }
        public void Cancel() { }

        /// <summary>Performs the operation: starts the service the intent names.</summary>
        public void Send() { Application.Context.StartService(Intent); }
    }

    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Default = 3,
        High = 4,
        Max = 5,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this(id, name?.ToString(), importance) { }

        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; private set; }
        public string Name { get; set; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
        public void EnableVibration(bool vibration) { }
        public void SetVibrationPattern(long[] pattern) { }
        public Android.Net.Uri Sound { get; private set; }
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) { Sound = sound; }
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public PendingIntent ContentIntent { get; set; }
    }

    /// <summary>The notification tray; it outlasts the app (kept in the data folder's notifications.txt), as the tray outlasts the app's process.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

        protected NotificationManager() { Load(); }

        static string TrayFile { get { return System.IO.Path.Combine(Application.DataDirectory, "notifications.txt"); } }

        /// <summary>The notifications now in the tray, by id (the host shows them).</summary>
        public IDictionary<int, Notification> Posted { get { lock (posted) return new SortedDictionary<int, Notification>(posted); } }

        public bool AreNotificationsEnabled() { return true; }
        public void Notify(int id, Notification notification) { Change(() => posted[id] = notification); }
        public void Notify(string tag, int id, Notification notification) { Notify(id, notification); }
        public void Cancel(int id) { Change(() => posted.Remove(id)); }
        public void CancelAll() { Change(() => posted.Clear()); }
        public void CreateNotificationChannel(NotificationChannel channel) { channels[channel.Id] = channel; }
        public NotificationChannel GetNotificationChannel(string channelId) { channels.TryGetValue(channelId, out var c); return c; }

        void Change(Action change)
        {
            lock (posted)
            {
                change();
                // One line a notification: id, title, text, then its service intent (class, data, extras as TYPE:KEY=VALUE).
                System.IO.File.WriteAllLines(TrayFile, posted.Select(p => string.Join("\t", new[] { p.Key.ToString(), p.Value.Title, p.Value.Text,
                    p.Value.ContentIntent?.Intent.ComponentType?.FullName, p.Value.ContentIntent?.Intent.Data?.ToString() }
                    .Concat(Extras(p.Value.ContentIntent?.Intent)).Select(f => Uri.EscapeDataString(f ?? string.Empty)))));
            }
        }

        static IEnumerable<string> Extras(Intent intent)
        {
            var extras = intent?.Extras;
            if (extras == null)
                yield break;
            foreach (var key in extras.KeySet())
            {
                var value = extras.Get(key);
                var type = value is Java.Lang.Integer ? "i" : value is Java.Lang.Long ? "l" : value is Java.Lang.Boolean ? "b" : "s";
                yield return type + ":" + key + "=" + value;
            }
        }

        void Load()
        {
            if (!System.IO.File.Exists(TrayFile))
                return;
            foreach (var line in System.IO.File.ReadAllLines(TrayFile))
            {
                var f = line.Split('\t').Select(Uri.UnescapeDataString).ToArray();
                if (f.Length < 5 || !int.TryParse(f[0], out var id))
                    continue;
                var notification = new Notification { Title = f[1], Text = f[2] };
                var type = f[3].Length == 0 ? null : Application.AppAssembly?.GetType(f[3]);
                if (type != null)
                {
                    var intent = new Intent(Application.Context, type);
                    if (f[4].Length > 0)
                        intent.SetData(Android.Net.Uri.Parse(f[4]));
                    foreach (var extra in f.Skip(5))
                    {
                        var eq = extra.IndexOf('=');
                        var key = extra.Substring(2, eq - 2);
                        var value = extra.Substring(eq + 1);
                        switch (extra[0])
                        {
                            case 'i': intent.PutExtra(key, int.Parse(value)); break;
                            case 'l': intent.PutExtra(key, long.Parse(value)); break;
                            case 'b': intent.PutExtra(key, bool.Parse(value)); break;
                            default: intent.PutExtra(key, value); break;
                        }
                    }
                    notification.ContentIntent = PendingIntent.GetService(Application.Context, 0, intent, PendingIntentFlags.UpdateCurrent);
                }
                posted[id] = notification;
            }
        }
    }

    public enum DownloadVisibility
    {
        Visible = 0,
        VisibleNotifyCompleted = 1,
        Hidden = 2,
    }

    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ActionViewDownloads = "android.intent.action.VIEW_DOWNLOADS";
        public const string ExtraDownloadId = "extra_download_id";

        readonly List<Request> requests = new List<Request>();

        protected DownloadManager() { }

        /// <summary>Requests enqueued so far (the id is the index + 1).</summary>
        public IList<Request> Requests { get { return requests; } }

        /// <summary>Fetches the request's URL (with its headers) into its destination under the data folder, then broadcasts ActionDownloadComplete with the id.</summary>
        public long Enqueue(Request request)
        {
            long id;
            lock (requests)
            {
                requests.Add(request);
                id = requests.Count;
            }
            var target = request.Destination ?? System.IO.Path.Combine("download", request.Uri?.LastPathSegment ?? "file");
            var path = System.IO.Path.Combine(Application.DataDirectory, target);
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    using (var client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { UseCookies = false }))
                    using (var message = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, request.Uri.ToString()))
                    {
                        foreach (var header in request.Headers)
                            message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        using (var response = await client.SendAsync(message))
                        {
                            response.EnsureSuccessStatusCode();
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                            System.IO.File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
                            request.LocalPath = path;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("DownloadManager: " + request.Uri + ": " + e.Message);
                }
                Application.Context.SendBroadcast(new Intent(ActionDownloadComplete).PutExtra(ExtraDownloadId, id));
            });
            return id;
        }

        public int Remove(params long[] ids) { return 0; }

        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri) { Uri = uri; }
            public Android.Net.Uri Uri { get; private set; }
            public string Title { get; private set; }
            public string Description { get; private set; }
            public string MimeType { get; private set; }
            public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
            /// <summary>Where the file goes, relative to the data folder (null: download/NAME).</summary>
            public string Destination { get; private set; }
            /// <summary>The downloaded file, once it has arrived.</summary>
            public string LocalPath { get; internal set; }
            public Request SetTitle(string title) { Title = title; return this; }
            public Request SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); return this; }
            public Request SetDescription(string description) { Description = description; return this; }
            public Request SetDescription(Java.Lang.ICharSequence description) { Description = description?.ToString(); return this; }
            public Request AddRequestHeader(string header, string value) { Headers[header] = value; return this; }
            public Request SetNotificationVisibility(DownloadVisibility visibility) { return this; }
            public Request SetDestinationInExternalPublicDir(string dirType, string subPath) { Destination = System.IO.Path.Combine("external", dirType ?? string.Empty, subPath ?? string.Empty); return this; }
            public Request SetVisibleInDownloadsUi(bool isVisible) { return this; }
            public void AllowScanningByMediaScanner() { }
        }
    }

    public class KeyguardManager : Java.Lang.Object
    {
        protected KeyguardManager() { }
    }

    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }
        public Java.Lang.ICharSequence TitleFormatted { get; set; }
        public string Subtitle { get; set; }
        public View CustomView { get; set; }
        public bool IsShowing { get; private set; } = true;
        public void SetTitle(int resId) { Title = Application.Context.GetString(resId); }
        public void Show() { IsShowing = true; }
        public void Hide() { IsShowing = false; }
        public void SetDisplayHomeAsUpEnabled(bool value) { }
        public void SetHomeButtonEnabled(bool value) { }
        public void SetDisplayShowTitleEnabled(bool value) { }
        public void SetDisplayShowHomeEnabled(bool value) { }
        public void SetDisplayShowCustomEnabled(bool value) { }
        public void SetDisplayUseLogoEnabled(bool value) { }
        public void SetHomeAsUpIndicator(int resId) { }
        public void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator) { }
        public void SetIcon(int resId) { }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) { }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(GravityFlags gravity) : base(WrapContent, MatchParent) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public GravityFlags Gravity { get; set; }
        }
    }
}

namespace Android.App.Job
{
    public abstract class JobService : Service
    {
        public override IBinder OnBind(Intent intent) { return null; }
        public abstract bool OnStartJob(JobParameters @params);
        public abstract bool OnStopJob(JobParameters @params);
        public void JobFinished(JobParameters @params, bool wantsReschedule) { }
    }

    public class JobParameters : Java.Lang.Object
    {
    }
}
