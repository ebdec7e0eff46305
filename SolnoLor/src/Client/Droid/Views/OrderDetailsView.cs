/*
 * Shows an order's details: the latest status date, two expandable comment blocks, a list of
 * payments, and a QR code that can be saved to storage and opened in another app. OnCreateView
 * inflates the bound layout and binds the annotated views before the spanner, the payment list and
 * the listeners are set up on them. Data arrives through the view model: OnViewModelSet subscribes
 * to its data-loaded and property-changed events, and OnResume repeats the same setup when data is
 * already loaded. The _manualExpand flag is shared by the expand animation and OnLayoutChange, and
 * OnLayoutChange skips its checks while the flag is set.
 */
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using System.IO;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using Net.Braremex.Htmlspanner;
using Net.Braremex.Htmlspanner.Handlers;
using Net.Braremex.Htmlspanner.Handlers.Attributes;
using Net.Braremex.Htmlspanner.Style;
using SolnoLor.Client.Droid.Extensions.HtmlSpannerExts;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views
{
    using System;
    using Android.Animation;
    using Android.Content;
    using Android.Graphics;
    using Android.Net;
    using Android.Support.V4.Content;
    using Android.Text;
    using Android.Text.Method;
    using Android.Views.Animations;
    using Android.Webkit;
    using Base;
    using Common.Helpers;
    using Common.Interfaces;
    using Helpers;
    using Helpers.AnimatorHelpers;
    using SolnoLor.Common;
    using Utilities.Helpers;
    using static Android.Views.View;
    using static SolnoLor.Client.Droid.Extensions.ClassExts.ViewExts;
    using static SolnoLor.Common.Helpers.PermissionsCheckHelper;
    using static SolnoLor.Utilities.Helpers.FileHelper;
    using static SolnoLor.Client.Droid.Helpers.AnimatorHelpers.SlideAnimatorHelper;
    using Environment = System.Environment;
    using Uri = Android.Net.Uri;
    using Log = Android.Util.Log;
    using File = Java.IO.File;


    /// <summary>
    /// Hosted in content_frame under the root view model and added to the back stack.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(OrderDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class OrderDetailsView : BusyCapableMvxFragment<OrderDetailsViewModel>, View.IOnLayoutChangeListener
    {
        /// <summary>
        /// Collapsed height of both comment blocks, in lines; PrepareExpandViews, CollapseTextView
        /// and OnLayoutChange all read it.
        /// </summary>
        private static int TextMaxLines = 5;

        /// <summary>
        /// Set by ExpandTextView and cleared when the slide animation ends; while it is true,
        /// OnLayoutChange does nothing.
        /// </summary>
        private bool _manualExpand;
        private OrderPaymentAdapter _orderPaymentsAdapter;
        private HtmlSpanner _spanner;
        private View _view;
        /// <summary>
        /// Location of the QR file; SaveAndOpenQRFile sets it before OpenQRFile builds a content
        /// URI from it.
        /// </summary>
        private File _file;
        private bool isImageScaled;
        /// <summary>
        /// Never assigned here; GetOrdersFolder falls back to the bound ViewModel.
        /// </summary>
        private readonly IOrderFiles _viewModel;

        /// <summary>
        /// The BindView properties are filled by Cheeseknife.Bind in OnCreateView and stay null
        /// until then.
        /// </summary>
        [BindView(Resource.Id.status_date)]
        protected TextView StatusDate { get; set; }

        [BindView(Resource.Id.department_text)]
        protected TextView DepartmentText { get; set; }

        [BindView(Resource.Id.department_show_tip_button_text)]
        protected TextView DepartmentShowTip { get; set; }

        [BindView(Resource.Id.department_hide_tip_button_text)]
        protected View DepartmentHideTip { get; set; }

        [BindView(Resource.Id.epgu_text)]
        protected TextView EpguText { get; set; }

        [BindView(Resource.Id.epgu_show_tip_button_text)]
        protected TextView EpguShowTip { get; set; }

        [BindView(Resource.Id.epgu_hide_tip_button_text)]
        protected View EpguHideTip { get; set; }

        [BindView(Resource.Id.orderPaymentListRecycler)]
        protected RecyclerView OrderPaymentRecycler { get; set; }

        [BindView(Resource.Id.qrImage)]
        protected ImageView QrImage { get; set; }

        [BindView(Resource.Id.qrFileAttachment)]
        protected LinearLayout QrFileAttachment { get; set; }

        public override bool ReplaceFragment => true;

        /// <summary>
        /// The base result is not used; the view returned is the binding-inflated layout, which is
        /// bound before the Init steps because they use the bound views.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = this.BindingInflate(Resource.Layout.FragmentOrderDetails, null);
            Cheeseknife.Bind(this, _view);
            HasOptionsMenu = true;
            InitSpanner();
            InitRecyclerView();
            AddListeners();
            return _view;
        }

        private void InitSpanner()
        {
            // The handlers registered here replace how the spanner renders p and li tags in the
            // EPGU comment.
            _spanner = new HtmlSpanner();
            var paragraph = new Net.Braremex.Htmlspanner.Style.Style()
                .SetMarginBottom(new StyleValue(0.4f, StyleValue.Unit.Em));

            // Each handler wraps the next, so border, inline style and alignment attributes are
            // applied around a paragraph styled with a 0.4em bottom margin.
            TagNodeHandler pHandler =
            new BorderAttributeHandler(
                new StyleAttributeHandler(
                    new AlignmentAttributeHandler(
                        new StyledTextHandler(paragraph))));

            _spanner.RegisterHandler("p", pHandler);

            _spanner.RegisterHandler("li", new CustomListItemHandler());
        }

        private void InitRecyclerView()
        {
            var layoutManager = new RecyclerViewFixLayoutManager(ParentActivity);
            OrderPaymentRecycler.SetLayoutManager(layoutManager);
            // The adapter is created before data may exist; payment lists that arrive later reach
            // it through ViewModel_PropertyChanged.
            _orderPaymentsAdapter = new OrderPaymentAdapter(ViewModel, BindingContext as IMvxAndroidBindingContext);
            OrderPaymentRecycler.SetAdapter(_orderPaymentsAdapter);
            // Only a non-empty payment list is copied here; an empty or null list leaves the
            // adapter's items as they are.
            if ((ViewModel?.OrderPayments?.Any() ?? false) && _orderPaymentsAdapter != null)
            {
                _orderPaymentsAdapter.Items = ViewModel.OrderPayments;
            }
        }

        private void AddListeners()
        {
            DepartmentShowTip.Click += DepartmentShowTipClick;
            DepartmentHideTip.Click += DepartmentHideTipClick;
            EpguShowTip.Click += EpguShowTip_Click;
            EpguHideTip.Click += EpguHideTip_Click;
            // Both comment blocks report their layout changes to this fragment's OnLayoutChange.
            DepartmentText?.AddOnLayoutChangeListener(this);
            EpguText?.AddOnLayoutChangeListener(this);
            // A tap on the attachment saves the QR file when it is missing and then opens it.
            QrFileAttachment.Click += (e, sender) =>
            {
                SaveAndOpenQRFile();
            };
        }

        private void RemoveListeners()
        {
            // Each view is checked for null because the bound properties stay empty until
            // OnCreateView has run.
            if (DepartmentShowTip != null)
                DepartmentShowTip.Click -= DepartmentShowTipClick;
            if (DepartmentHideTip != null)
                DepartmentHideTip.Click -= DepartmentHideTipClick;
            if (EpguShowTip != null)
                EpguShowTip.Click -= EpguShowTip_Click;
            if (EpguHideTip != null)
                EpguHideTip.Click -= EpguHideTip_Click;
            DepartmentText?.RemoveOnLayoutChangeListener(this);
            EpguText?.RemoveOnLayoutChangeListener(this);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The menu is not cleared first, so this item is added to any items already present.
            inflater.Inflate(Resource.Menu.headsetonly, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.headset:
                    // The null-conditional calls make a tap do nothing when the view model or its
                    // command is not yet there.
                    ViewModel?.HeadsetCommand?.Execute();
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Along with the click and layout listeners, the two view-model subscriptions made in
            // OnViewModelSet are removed, so the view model stops calling into this fragment.
            RemoveListeners();
            if (ViewModel != null)
            {
                ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
        }

        private void EpguShowTip_Click(object sender, EventArgs e)
        {
            ExpandTextView(EpguText, EpguShowTip, EpguHideTip);
        }

        private void EpguHideTip_Click(object sender, EventArgs e)
        {
            CollapseTextView(EpguText, EpguShowTip, EpguHideTip);
        }

        private void DepartmentShowTipClick(object sender, EventArgs e)
        {
            ExpandTextView(DepartmentText, DepartmentShowTip, DepartmentHideTip);
        }

        private void DepartmentHideTipClick(object sender, EventArgs e)
        {
            CollapseTextView(DepartmentText, DepartmentShowTip, DepartmentHideTip);
        }

        private void ExpandTextView(TextView tv, View tipShowTv, View tipHideTv)
        {
            // Only expansion sets this flag; CollapseTextView leaves it unchanged.
            _manualExpand = true;
            tipShowTv.SetBooleanVisibility(false);
            tipHideTv.SetBooleanVisibility(true);
            // The height is read before the limit changes, so the slide starts from the size the
            // text has on screen now.
            int oldHeight = tv.MeasuredHeight;


            // A max line count of 32767 removes any practical limit, so Measure returns the height
            // of the whole text.
            tv.SetMaxLines(32767);
            // The width is fixed to the current width and the height mode is unspecified, so the
            // view reports its natural height at that width.
            tv.Measure(MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
              MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));


            int newHeight = tv.MeasuredHeight;

            var animation = tv.SlideAnimator(oldHeight, newHeight);
            animation.SetDuration(600);

            // The text view's parent is cast to FrameLayout, so that parent must be one; it is the
            // view scrolled to when the animation ends.
            animation.AnimationEnd += (s, args) => OnSliderAnimationEnd((FrameLayout) ((View) tv).Parent, null);
            animation.Start();
        }

        public async void SaveAndOpenQRFile()
        {            
            // Without storage permission, nothing is saved or opened.
            if(!await GetInstance().CheckPermissions(PermissionType.Storage))
            {
                return;
            }

            // An existing file is opened as it is and not written again, so SaveQRFile only writes
            // a file that did not exist.
            _file = new File(GetPath(ViewModel.QRFile.Name));
            if (!_file.Exists())
            {
                // The file is opened only when the save returned true.
                if (SaveQRFile())
                {
                    OpenQRFile();
                }
            }
            else
            {
                OpenQRFile();
            }
        }

        private bool SaveQRFile()
        {
            try
            {
                // Mkdirs also creates any missing parent folders.
                File folder = new File(GetOrdersFolder);
                if (!folder.Exists())
                {
                    folder.Mkdirs();
                }
                // A null Body skips writing, and the method still returns true.
                if (ViewModel.QRFile.Body != null)
                {
                    // OpenOrCreate writes from the start of the file; this runs only when the file
                    // was absent, so no older bytes follow the written ones.
                    var fos = new FileStream(new File(folder, ViewModel.QRFile.Name).Path, FileMode.OpenOrCreate);
                    fos.Write(ViewModel.QRFile.Body, 0, ViewModel.QRFile.Body.Length);
                    fos.Flush();
                    fos.Close();
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure while creating the folder or writing is logged at debug level and
                // reported as false.
                var stackTrace = e.StackTrace;
                Log.Debug(nameof(OrderDetailsView), e.Message + "\r\n" + stackTrace);
                return false;
            }
        }

        private string GetPath(string fileName)
        {
            // This is plain concatenation; the folder already ends with "/", so the name a.png
            // under folder F/12/ gives F/12/a.png.
            return GetOrdersFolder + fileName;
        }

        private string GetOrdersFolder
        {
            get
            {
                // The settings folder is joined directly to the order id, so it is expected to end
                // with a separator.
                var ordersAttachementsFolder = AppCondition.Instance.Settings.OrdersAttachementsFolder;
                // Uses _viewModel when it is set, otherwise the bound view model if it implements
                // IOrderFiles; with no order details the folder is named qrcode. For example,
                // order id 12 gives the settings folder plus "12/".
                var orderId = (_viewModel ?? ViewModel as IOrderFiles)?.OrderDetails?.OrderId.ToString() ?? "qrcode";
                var ordersFolder = ordersAttachementsFolder + orderId + "/";
                return ordersFolder;
            }
        }

        private void OpenQRFile()
        {
            try
            {
                // The extension is first taken from the name as a URL; if Android's MIME table has
                // no type for it, the FileHelper methods derive the extension and type instead.
                String ext = MimeTypeMap.GetFileExtensionFromUrl(ViewModel.QRFile.Name);
                string type = MimeTypeMap.Singleton.GetMimeTypeFromExtension(ext);
                if (type == null)
                {
                    ext = FileExtensionFromFileName(ViewModel.QRFile.Name, false);
                    type = GetMimeType(ext);
                }

                // The authority is the package name plus ".fileProvider" and must match a
                // FileProvider declared for the app; _file must lie in a path that provider
                // shares, otherwise GetUriForFile throws and the error is only logged.
                Uri uri = FileProvider.GetUriForFile(ParentActivity, ParentActivity.PackageName + ".fileProvider", _file);
                var intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(uri, type);
                // SetFlags replaces any earlier flags with the read grant so the receiving app can
                // read the content URI; AddFlags then adds NewTask on top.
                if ((int) global::Android.OS.Build.VERSION.SdkInt >= 19)
                {
                    intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                }

                intent.AddFlags(ActivityFlags.NewTask);
                // A chooser lets the user pick which app opens the file.
                var chooser = Intent.CreateChooser(intent, "Открыть..");
                ParentActivity.StartActivity(chooser);
            }
            catch (Exception e)
            {
                // Failures are logged at debug level and not shown to the user.
                var stackTrace = e.StackTrace;
                Log.Debug("OrderDetailsView.OpenQRFile", e.Message + "\r\n" + stackTrace);
            }
        }

        private void CollapseTextView(TextView tv, View tipShowTv, View tipHideTv)
        {
            tipShowTv.SetBooleanVisibility(true);
            tipHideTv.SetBooleanVisibility(false);
            // As in ExpandTextView, the height is measured before and after the line limit
            // changes, and the slide runs between the two heights.
            int oldHeight = tv.MeasuredHeight;
            tv.SetMaxLines(TextMaxLines);
            tv.Measure(MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
              MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));


            int newHeight = tv.MeasuredHeight;

            var animation = tv.SlideAnimator(oldHeight, newHeight);
            animation.SetDuration(600);
            
            animation.AnimationEnd += (s, args) => OnSliderAnimationEnd((FrameLayout) ((View) tv).Parent, null);
            animation.Start();
        }

        private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // The flag is cleared before the null check, so it resets even when there is nothing
            // to scroll.
            _manualExpand = false;

            if (sender == null)
            {
                return;
            }

            View item = (View) sender;
            // When no enclosing ScrollView is found, nothing scrolls.
            ScrollView scrollView = item.FindParentByType<ScrollView>();
            if (scrollView != null)
            {
                item.Invalidate();
                View root = item.RootView;
                int[] itemLocation = new int[2];
                item.GetLocationInWindow(itemLocation);
                int[] rootLocation = new int[2];
                root.GetLocationInWindow(rootLocation);

                // Subtracting the root's window position gives the item's top relative to the root
                // view; for example, an item at 900 with the root at 100 scrolls to 800.
                int itemTopYPosition = itemLocation[1] - rootLocation[1];
                scrollView.SmoothScrollTo(0, itemTopYPosition);
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Both handlers are removed again in OnDestroy.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // SetDate needs both OrderDetails and LastStatus, so a change to either one
                // retries it.
                case nameof(OrderDetailsViewModel.OrderDetails):
                    SetDate();
                    break;

                case nameof(OrderDetailsViewModel.LastStatus):
                    SetDate();
                    break;

                case nameof(OrderDetailsViewModel.OrderPayments):
                    if (_orderPaymentsAdapter != null)
                    {
                        _orderPaymentsAdapter.Items = ViewModel.OrderPayments;
                    }
                    break;

                case nameof(OrderDetailsViewModel.QRFile):
                    // A new QRFile is watched until its Body is set; see QRFile_PropertyChanged.
                    ViewModel.QRFile.PropertyChanged += QRFile_PropertyChanged;
                    break;
            }
        }

        private void QRFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler detaches itself on the first Body change, so the image is set once for
            // each QRFile object.
            if (e.PropertyName.Equals("Body"))
            {
                ViewModel.QRFile.PropertyChanged -= QRFile_PropertyChanged;
                SetQRImage();
            }
        }

        private void SetQRImage()
        {
            if (ViewModel?.QRFile?.Body != null)
            {
                // BitmapFactory returns null for bytes it cannot decode, which leaves the image
                // view empty.
                QrImage.SetImageBitmap(BitmapFactory.DecodeByteArray(ViewModel.QRFile.Body, 0,
                  ViewModel.QRFile.Body.Length));
            }
        }

        private void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            SetDate();
            PrepareExpandViews();
        }

        private void SetDate()
        {
            // Nothing changes until both the order details and the last status are present.
            if (ViewModel?.OrderDetails != null)
            {
                if (ViewModel?.LastStatus != null)
                {
                    StatusDate.Text = OrderStatusDateStringConverter.FormatHistoryDate(ViewModel.OrderDetails,
                        ViewModel.LastStatus);
                }
            }
        }

        private void PrepareExpandViews()
        {
            // A link movement method makes links inside the comment tappable.
            if (ViewModel.LastStatus?.HasComment ?? false)
            {
                DepartmentText.MovementMethod = LinkMovementMethod.Instance;
                DepartmentText.Clickable = true;
            }

            // The line count is read before the limit is applied; for example, 7 lines keep the
            // show button, while 5 or fewer hide it.
            DepartmentText.Measure(MeasureSpec.MakeMeasureSpec(DepartmentText.Width, MeasureSpecMode.Exactly),
                                   MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));

            if (DepartmentText.LineCount <= TextMaxLines)
            {
                DepartmentShowTip.SetBooleanVisibility(false);
            }

            // The limit is applied only after the count has been read.
            DepartmentText.SetMaxLines(TextMaxLines);
            if (ViewModel.LastStatus?.HasEpguComment ?? false)
            {
                EpguText.MovementMethod = LinkMovementMethod.Instance;
                EpguText.Clickable = true;
                // Line breaks are stripped so that only the HTML markup shapes the layout; a
                // missing EPGU comment gives empty text.
                var commentText = ViewModel.LastStatus?.EpguComment?.Comment
                                      .Replace("\r", string.Empty)
                                      .Replace("\n", string.Empty)
                                      .Replace(Environment.NewLine, string.Empty) ?? string.Empty;

                EpguText.TextFormatted = _spanner.FromHtml(commentText);
            }

            EpguText.Measure(MeasureSpec.MakeMeasureSpec(EpguText.Width, MeasureSpecMode.Exactly),
                             MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));

            // This check uses < where the department check uses <=, so with exactly 5 lines the
            // EPGU show button stays visible here, though OnLayoutChange may still hide it.
            if (EpguText.LineCount < TextMaxLines)
            {
                EpguShowTip.SetBooleanVisibility(false);
            }

            EpguText.SetMaxLines(TextMaxLines);
        }

        public override void OnResume()
        {
            base.OnResume();
            HideKeyboard();
            // When data is already loaded, the data-loaded steps and the QR image are applied
            // again to the current views.
            if (ViewModel.IsDataLoaded)
            {
                SetDate();
                SetQRImage();
                PrepareExpandViews();
            }
        }

        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            // Skipped during an expansion so that intermediate layouts do not change button
            // visibility.
            if (_manualExpand)
            {
                return;
            }

            if (v is TextView tv)
            {
                // This only hides show buttons and never shows them again.
                if (tv.LineCount <= TextMaxLines)
                {
                    // Any registered text view other than department_text is treated as the EPGU
                    // text.
                    if (tv.Id == Resource.Id.department_text)
                    {
                        DepartmentShowTip.SetBooleanVisibility(false);
                    }
                    else
                    {
                        EpguShowTip.SetBooleanVisibility(false);
                    }
                }
            }
        }
    }
}
