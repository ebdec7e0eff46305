/*
 * Shows a completed or pending payment's details. The root stays hidden until data is loaded,
 * either at creation or through OnDataLoaded, which is subscribed in OnViewModelSet and removed in
 * OnDestroy. Revealing the root also invalidates the options menu, so OnCreateOptionsMenu runs
 * again and offers repeat and print only for a completed payment. Three section headers expand and
 * collapse their details and swap their label between Show and Hide, and an info image toggles a
 * fee tip filled with HTML text. Tapping the phone opens the dialer, and printing saves the
 * payment PDF and hands it to PrintDialogActivity. PaymentPrintAdapter is a print-framework
 * adapter that reports a one-page layout.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using CheeseBind;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Common;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Business.Droid.Views.Payments
{
    /// <summary>
    /// The MvvmCross presenter places this fragment in content_frame under RootViewModel's
    /// activity, paired with PaymentDetailsViewModel.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, 
        AddToBackStack = true, 
        ViewModelType = typeof(SolnoLor.Common.ViewModels.Payments.PaymentDetailsViewModel),
        IsCacheableFragment = true)]
    [global::Android.Runtime.Register("solnolor.business.droid.views.PaymentDetailsView")]
    public class PaymentDetailsView : BusyCapableMvxFragment<PaymentDetailsViewModel>
    {
        /// <summary>
        /// These fields are filled by Cheeseknife.Bind in OnCreateView and are null before it runs.
        /// </summary>
        [BindView(Resource.Id.payment_root_view)]
        protected View RootView = null;

        [BindView(Resource.Id.payment_fee_view)]
        protected LinearLayout SaleInfoView = null;

        [BindView(Resource.Id.payment_bill_sale_information_image)]
        protected ImageView PaymentSaleInfoImage = null;

        [BindView(Resource.Id.payment_bill_notification_formatted_text)]
        protected TextView FormatedText = null;

        [BindView(Resource.Id.payment_hyper_link_button)]
        protected Button HyperLinkButton = null;

        [BindView(Resource.Id.payment_arrow)]
        protected ImageView Arrow = null;

        [BindView(Resource.Id.payment_details_phone)]
        protected TextView Phone = null;

        [BindView(Resource.Id.payment_fines_info_layout)]
        protected RelativeLayout FineInfo = null;

        [BindView(Resource.Id.payment_debt_info_layout)]
        protected RelativeLayout DebtInfo = null;

        [BindView(Resource.Id.payment_main_info_layout)]
        protected RelativeLayout PaymentDetails = null;

        [BindView(Resource.Id.payment_details_fines_info)]
        protected LinearLayout HiddenFineInfo = null;

        [BindView(Resource.Id.payment_details_debt_info)]
        protected LinearLayout HiddenDebtInfo = null;

        [BindView(Resource.Id.payment_details_main_info)]
        protected LinearLayout HiddenPaymentDetails = null;

        [BindView(Resource.Id.payment_details_expand_fine_info)]
        protected TextView FineInfoButton = null;

        [BindView(Resource.Id.payment_details_expand_debt_info)]
        protected TextView DebtInfoButton = null;

        [BindView(Resource.Id.payment_details_expand_main_info)]
        protected TextView PaymentDetailsButton = null;

        /// <summary>
        /// Mirrors the fee tip: set true on expand and false on collapse in
        /// SetTipExpandedView(View).
        /// </summary>
        public bool IsTipExpanded = false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_payment_details, null);
            Cheeseknife.Bind(this, view);

            // Always hidden at creation; GeneralUpdateViews reveals it once data is present.
            Utils.SetBooleanVisibility(RootView, false);

            // Forces the overflow menu button to show before the fragment declares that it has an
            // options menu.
            GetOverflowMenu();
            HasOptionsMenu = true;

            PaymentSaleInfoImage.Click += (object sender, EventArgs e) =>
            {
                SetTipExpandedView(view);
            };

            Phone.Click += (object sender, EventArgs e) =>
            {
                // The number is taken from the payment item's spiTelephone entry, passed through
                // TelephonePreffixHelper and given a tel: prefix; ActionDial only fills in the
                // dialer and does not place the call.
                var uri = global::Android.Net.Uri.Parse(
                    "tel:" + TelephonePreffixHelper.GetUpgradetPhone(ViewModel.PaymentItem["spiTelephone"]));
                var intent = new Intent(Intent.ActionDial, uri);
                StartActivity(intent);
            };

            HyperLinkButton.Click += (sender, e) =>
            {
                // The bill source of the payment item is passed as the command parameter.
                ViewModel.GoToBillSourceContactCommand.Execute(ViewModel.PaymentItem.GibddBillSource);
            };

            // Each header toggles its own hidden section and rewrites its own label, so the three
            // sections open and close independently.
            FineInfo.Click += (sender, args) => SetTipExpandedView(HiddenFineInfo, FineInfoButton);
            DebtInfo.Click += (sender, args) => SetTipExpandedView(HiddenDebtInfo, DebtInfoButton);
            PaymentDetails.Click += (sender, args) => SetTipExpandedView(HiddenPaymentDetails, PaymentDetailsButton);

            // Covers data that finished loading before the view was created, since the
            // OnDataLoaded raise is not replayed.
            if (ViewModel != null && ViewModel.IsDataLoaded)
            {
                GeneralUpdateViews();
            }

            return view;
        }

        /// <summary>
        /// Paired with the removal in OnDestroy, so this fragment's handler is detached when it is
        /// destroyed.
        /// </summary>
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
        }


        void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            GeneralUpdateViews();
        }

        /// <summary>
        /// InvalidateOptionsMenu makes the framework call OnCreateOptionsMenu again, now that
        /// Payment may be set.
        /// </summary>
        void GeneralUpdateViews()
        {
            Utils.SetBooleanVisibility(RootView, true);
            ParentActivity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Gone counts as collapsed: expanding subscribes the scroll handler and shows the Hide
        /// label, and collapsing unsubscribes it and shows Show.
        /// </summary>
        void SetTipExpandedView(LinearLayout view, TextView textView)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                TranslateAnimatorHelper.Expand(view, ParentActivity);
                view.AnimationEnd += OnSliderAnimationEnd;
                textView.Text = StringResources.Hide;
            }
            else
            {
                TranslateAnimatorHelper.Collapse(view, ParentActivity);
                view.AnimationEnd -= OnSliderAnimationEnd;
                textView.Text = StringResources.Show;
            }
        }

        /// <summary>
        /// Same scroll rule as the other views: view window y minus root window y, for example 700
        /// minus 75 scrolls to 625.
        /// </summary>
        void OnSliderAnimationEnd(object sender, global::Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is global::Android.Views.View)
            {
                var view = sender as global::Android.Views.View;
                var scrollParent = view.FindParentByType<ScrollView>();
                if (scrollParent != null)
                {
                    view.Invalidate();

                    var parentView = view.RootView;
                    var viewLocation = new int[2];
                    view.GetLocationInWindow(viewLocation);
                    var rootViewLocation = new int[2];
                    parentView.GetLocationInWindow(rootViewLocation);
                    var relativeTop = viewLocation[1] - rootViewLocation[1];

                    scrollParent.SmoothScrollTo(0, relativeTop);
                }
            }
        }

        /// <summary>
        /// Toggles the fee tip by SaleInfoView's visibility, and on each expand reloads
        /// DutyInfoDroid through Html.FromHtml so its markup is shown as styled text.
        /// </summary>
        void SetTipExpandedView(View view)
        {
            if (SaleInfoView.Visibility == ViewStates.Gone)
            {
                IsTipExpanded = true;
                TranslateAnimatorHelper.Expand(SaleInfoView, ParentActivity);
                var text = StringResources.DutyInfoDroid;
                var formattet = Html.FromHtml(text);
                FormatedText.TextFormatted = formattet;
            }
            else
            {
                IsTipExpanded = false;
                TranslateAnimatorHelper.Collapse(SaleInfoView, ParentActivity);
            }
        }

        void GetOverflowMenu()
        {
            try
            {
                var config = ViewConfiguration.Get(ParentActivity);
                // Uses reflection to set ViewConfiguration's private sHasPermanentMenuKey to false
                // for the current config, so the overflow button is drawn even when a hardware
                // menu key is reported; if the field is missing or access fails, the exception is
                // only logged.
                Java.Lang.Reflect.Field menuKeyField = Java.Lang.Class.FromType(typeof(ViewConfiguration)).GetDeclaredField("sHasPermanentMenuKey");
                if (menuKeyField != null)
                {
                    menuKeyField.Accessible = true;
                    menuKeyField.SetBoolean(config, false);
                }
            }
            catch (System.Exception e)
            {
                global::Android.Util.Log.Debug("PaymentDetailsView", e.Message);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Clearing first keeps items from piling up each time InvalidateOptionsMenu rebuilds
            // the menu; a missing or uncompleted payment leaves the menu empty.
            menu.Clear();
            if (ViewModel.Payment != null && ViewModel.Payment.Completed)
            {
                inflater.Inflate(Resource.Menu.payment_options_menu, menu);

                var repeatPayment = menu.FindItem(Resource.Id.repeat_payment);
                var printReceipt = menu.FindItem(Resource.Id.print_receipt);

                // The lookups return null if the inflated menu has no item with that id, and such
                // items are skipped.
                if (repeatPayment != null)
                {
                    repeatPayment.SetEnabled(true);
                }

                if (printReceipt != null)
                {
                    printReceipt.SetEnabled(true);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Repeat runs the view model command with no parameter, print starts SendPdfToPrint,
            // and in every case the base result is returned.
            if (item.ItemId == Resource.Id.repeat_payment)
            {
                ViewModel.RepeatPaymentOrMailPdfCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.print_receipt)
            {
                SendPdfToPrint();
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// This is async void, so an exception from loading or saving the PDF is caught and logged here.
        /// </summary>
        public async void SendPdfToPrint()
        {
            try
            {
                // The PDF is awaited before it is saved, and the returned path becomes the print
                // intent's data.
                var uri = FileOperationsPlugin.SaveAttachmentAndGetPath(await ViewModel.GetPaymentPdf());
                var printDialogActivity = new Intent(ParentActivity, typeof(PrintDialogActivity));
                // PrintDialogActivity receives the file as application/pdf with a title extra.
                printDialogActivity.SetDataAndType(uri, "application/pdf");
                printDialogActivity.PutExtra("title", "платеж");

                StartActivity(printDialogActivity);
            }
            catch (System.Exception e)
            {
                global::Android.Util.Log.Debug("PaymentDetailsView", e.Message);
            }
        }
    }

    /// <summary>
    /// A print-framework adapter that makes a PrintedPdfDocument sized to the requested print
    /// attributes on each layout pass.
    /// </summary>
    class PaymentPrintAdapter : global::Android.Print.PrintDocumentAdapter
    {
        /// <summary>
        /// Replaced on every OnLayout call with a document built for the newest attributes.
        /// </summary>
        private global::Android.Print.Pdf.PrintedPdfDocument _pdfDocument;
        /// <summary>
        /// Supplies the context needed to build the PrintedPdfDocument.
        /// </summary>
        private Activity _activity;

        public PaymentPrintAdapter(Activity activity)
        {
            _activity = activity;
        }

        public override void OnLayout(global::Android.Print.PrintAttributes oldAttributes, global::Android.Print.PrintAttributes newAttributes,
            global::Android.OS.CancellationSignal cancellationSignal, global::Android.Print.PrintDocumentAdapter.LayoutResultCallback callback,
            global::Android.OS.Bundle extras)
        {
            //Create a new PdfDocument with the requested page attributes
            _pdfDocument = new global::Android.Print.Pdf.PrintedPdfDocument(_activity, newAttributes);

            // Respond to cancellation request
            if (cancellationSignal.IsCanceled)
            {
                // A cancelled layout reports cancellation and returns without sending document
                // info.
                callback.OnLayoutCancelled();
                return;
            }

            // The page count is fixed at one, so layout finishes with a single-page document named
            // print_output.pdf and marks the content as changed.
            var pagesCount = 1;
            if (pagesCount > 0)
            {
                // Return print information to print framework
                var info = new global::Android.Print.PrintDocumentInfo
                    .Builder("print_output.pdf")
                    .SetContentType(global::Android.Print.PrintContentType.Document)
                    .SetPageCount(pagesCount)
                    .Build();

                // Content layout reflow is complete
                callback.OnLayoutFinished(info, true);
            }
            else
            {
                //Otherwise report an error to the print framework
                callback.OnLayoutFailed("Page count calculation failed.");
            }
        }

        public override void OnWrite(global::Android.Print.PageRange[] pages, global::Android.OS.ParcelFileDescriptor destination,
            global::Android.OS.CancellationSignal cancellationSignal, global::Android.Print.PrintDocumentAdapter.WriteResultCallback callback)
        {
        }
    }
}
