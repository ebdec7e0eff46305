/*
 * Displays one payment's details, keeping the whole root hidden until the view model reports its
 * data loaded, then rebuilding the options menu so repeat and print actions appear for completed
 * payments. Three collapsible sections and a duty tip expand with an animation, and after a
 * section expands the enclosing scroll view moves to it. Printing saves the view model's PDF to
 * storage and hands its URI to a print activity. The data-loaded event is subscribed when the view
 * model is set and removed on destroy, and a load that finished before the view existed is caught
 * by checking IsDataLoaded during creation.
 */
using Android.OS;
using Android.Support.V7.App;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using Android.Views.Animations;
using Android.Support.V4.App;
using CheeseBind;
using Android.Views;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using Android.Net;
using Android.Content;
using Android.Text;
using Android.Widget;
using Java.Lang.Reflect;
using Java.Lang;

using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Entities.Payment;

using Android.Runtime;
 

using Android.Print;
using Android.Print.Pdf;
using Android.Graphics;
using File = Java.IO.File;
using Path = System.IO.Path;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Payments
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        ViewModelType = typeof(PaymentDetailsViewModel), IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.PaymentDetailsView")]
    public class PaymentDetailsView : BusyCapableMvxFragment<PaymentDetailsViewModel>
    {
        [BindView(Resource.Id.payment_details_root)]
        protected View RootView;

        [BindView(Resource.Id.InfoLayout)]
        protected LinearLayout SaleInfoView;
        [BindView(Resource.Id.supplierBillIdValueImage)]
        protected ImageView PaymentSaleInfoImage;

        [BindView(Resource.Id.formated_text)]
        protected TextView FormatedText;

        [BindView(Resource.Id.hyperLinkButton)]
        protected Button HyperLinkButton;

        [BindView(Resource.Id.ArrowImage)]
        protected ImageView Arrow;

        [BindView(Resource.Id.PhoneText)]
        protected TextView Phone;

        [BindView(Resource.Id.FineRelativeLayout)]
        protected RelativeLayout FineInfo;

        [BindView(Resource.Id.DebtRelativeLayout)]
        protected RelativeLayout DebtInfo;

        [BindView(Resource.Id.PaymentDetailsRelativeLayout)]
        protected RelativeLayout PaymentDetails;

        [BindView(Resource.Id.HiddenFineInfoLayout)]
        protected LinearLayout HiddenFineInfo;

        [BindView(Resource.Id.HiddenDebtInfoLayout)]
        protected LinearLayout HiddenDebtInfo;

        [BindView(Resource.Id.HiddenPaymentDetailsLayout)]
        protected LinearLayout HiddenPaymentDetails;

        [BindView(Resource.Id.TextView_Fine)]
        protected TextView FineInfoButton;

        [BindView(Resource.Id.TextView_Debt)]
        protected TextView DebtInfoButton;

        [BindView(Resource.Id.TextView_Payment)]
        protected TextView PaymentDetailsButton;

        /// <summary>
        /// Public record of whether the duty tip panel is open; it is updated on each toggle of
        /// SaleInfoView.
        /// </summary>
        public bool IsTipExpanded;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.payment_details_view, null);
            Cheeseknife.Bind(this, view);

            // Kept hidden so unfilled fields are not shown; GeneralUpdateViews reveals the root
            // once data is loaded.
            Utils.SetBooleanVisibility(this.RootView, false);
            GetOverflowMenu();
            HasOptionsMenu = true;

            PaymentSaleInfoImage.Click += (sender, e) =>
            {
                SetTipExpandedView(view);
            };
            Phone.Click += (sender, e) =>
                {
                    // ActionDial opens the dialer with the number filled in rather than placing
                    // the call; the raw spiTelephone value from the payment item is first passed
                    // through the prefix helper.
                    var browserIntent = new Intent(Intent.ActionDial,
                        Uri.Parse("tel:" + TelephonePreffixHelper.GetUpgradetPhone(ViewModel.PaymentItem["spiTelephone"])));
                    StartActivity(browserIntent);
                };

            // Passes the payment item's GibddBillSource to the contact command, which decides
            // where to navigate.
            HyperLinkButton.Click += (sender, e) => ViewModel.GoToBillSourceContactCommand.Execute(ViewModel.PaymentItem.GibddBillSource);

            // Each row header toggles its own hidden layout and relabels its text button between
            // the Hide and Show strings.
            FineInfo.Click += (sender, args) => SetTipExpandedView(HiddenFineInfo, FineInfoButton);
            DebtInfo.Click += (sender, args) => SetTipExpandedView(HiddenDebtInfo, DebtInfoButton);
            PaymentDetails.Click += (sender, args) => SetTipExpandedView(HiddenPaymentDetails, PaymentDetailsButton);



            // A cached fragment can be recreated after the data-loaded event has already fired, so
            // the loaded state is checked here as well.
            if (ViewModel != null && ViewModel.IsDataLoaded)
                GeneralUpdateViews();

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribing pairs with OnViewModelSet so the view model does not keep calling into
            // a destroyed fragment.
            ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
        }

        void ViewModel_OnDataLoaded(object sender, System.EventArgs e)
        {
            GeneralUpdateViews();
        }

        /// <summary>
        /// Invalidating the options menu makes OnCreateOptionsMenu run again now that Payment may
        /// be available.
        /// </summary>
        void GeneralUpdateViews()
        {
            Utils.SetBooleanVisibility(RootView, true);
            ParentActivity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Chooses by the section's current visibility: Gone means expand, and any other state
        /// collapses.
        /// </summary>
        private void SetTipExpandedView(LinearLayout view, TextView textView)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                TranslateAnimatorHelper.Expand(view, ParentActivity);
                // The handler is attached only on expand and detached on collapse, so the collapse
                // animation does not trigger a scroll and handlers do not pile up across repeated
                // toggles.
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
        /// Scrolls the nearest ScrollView ancestor toward the section that just finished animating.
        /// The target is the section's window Y minus the root view's window Y; for example, a
        /// section at Y 900 under a root starting at Y 75 gives a scroll to 825. Nothing happens
        /// when the sender is not a View or has no ScrollView ancestor.
        /// </summary>
        private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            if (sender is View)
            {
                var senderView = sender as View;
                var parent = senderView.FindParentByType<ScrollView>();
                if (parent != null)
                {
                    senderView.Invalidate(); // force scroll height changed

                    var rootView = senderView.RootView;

                    int[] xy = new int[2];
                    senderView.GetLocationInWindow(xy);

                    int[] xyparent = new int[2];
                    rootView.GetLocationInWindow(xyparent);

                    var scrollToHeight = xy[1] - xyparent[1];
                    parent.SmoothScrollTo(0, scrollToHeight);
                }
            }
        }

        /// <summary>
        /// Toggles the duty tip panel. On each expand the HTML text is parsed again from the
        /// DutyInfoDroid string resource and assigned as formatted text; a collapse leaves the text
        /// in place.
        /// </summary>
        private void SetTipExpandedView(View view)
        {
            if (SaleInfoView.Visibility == ViewStates.Gone)
            {
                IsTipExpanded = true;
                TranslateAnimatorHelper.Expand(SaleInfoView, ParentActivity);
                ISpanned text = Html.FromHtml(StringResources.DutyInfoDroid);
                FormatedText.TextFormatted = text;
            }
            else
            {
                IsTipExpanded = false;
                TranslateAnimatorHelper.Collapse(SaleInfoView, ParentActivity);
            }
        }

        /// <summary>
        /// Uses Java reflection to set ViewConfiguration's private sHasPermanentMenuKey field to
        /// false, so the action bar shows an overflow button even on devices with a hardware menu
        /// key. If the field cannot be found or set, the exception is only logged at debug level
        /// and the menu keeps its default behaviour.
        /// </summary>
        private void GetOverflowMenu()
        {
            try
            {
                ViewConfiguration config = ViewConfiguration.Get(ParentActivity);
                Field menuKeyField = Class.FromType(typeof (ViewConfiguration)).GetDeclaredField("sHasPermanentMenuKey");
                if (menuKeyField != null)
                {
                    menuKeyField.Accessible = true;
                    menuKeyField.SetBoolean(config, false);
                }
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Debug("PaymentDetailsView", ex.Message);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Cleared first so earlier items do not appear alongside this menu; a payment that is
            // missing or not completed ends up with an empty menu.
            menu.Clear();
            if (ViewModel.Payment != null && ViewModel.Payment.Completed)
            {
                // Both actions are enabled explicitly after inflation, each only if the inflated
                // menu actually contains it.
                inflater.Inflate(Resource.Menu.bill_requisites_menu, menu);
                var repeatPaymentItem = menu.FindItem(Resource.Id.action_repeat);
                var printPaymentItem = menu.FindItem(Resource.Id.action_print);

                if (repeatPaymentItem == null)
                { }
                else
                    repeatPaymentItem.SetEnabled(true);
                if (printPaymentItem != null)
                    printPaymentItem.SetEnabled(true);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Base handling always runs afterwards and its result is returned, whichever item was
            // chosen.
            if (item.ItemId == Resource.Id.action_repeat)
            {
                ViewModel.RepeatPaymentOrMailPdfCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.action_print)
            {
                SendPdfToPrint();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Runs as a fire-and-forget async handler. It stops silently when storage permission is
        /// not granted, since the PDF is written to storage before printing, and any failure in
        /// fetching, saving or starting the activity is only logged.
        /// </summary>
        public async void SendPdfToPrint()
        {
            if(await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage) == false)
                return;
            
            try
            {
                var uri = FileOperationsPlugin.SaveAttachmentAndGetPath(await ViewModel.GetPaymentPdf());
                Intent i = new Intent(ParentActivity, typeof (PrintDialogActivity));
                // The MIME type tells the print activity to treat the saved file as a PDF, and the
                // title extra labels the job.
                i.SetDataAndType(uri, "application/pdf");
                i.PutExtra("title", "платеж");
                StartActivity(i);
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Debug("PaymentDetailsView", ex.Message);
            }
        }
    }

    /// <summary>
    /// Print adapter that lays out a document as a single page, creating a fresh PrintedPdfDocument
    /// from the new attributes on every layout pass.
    /// </summary>
    class PaymentPrintAdapter : PrintDocumentAdapter
    {
        PrintedPdfDocument _pdfDocument;
        Android.App.Activity _activity;

        public PaymentPrintAdapter(Android.App.Activity activity)
        {
            _activity = activity;
        }

        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
        {
            _pdfDocument = new PrintedPdfDocument(_activity, newAttributes);
            // A cancelled layout is reported before any page info is built, so the framework gets
            // exactly one callback for this layout request.
            if (cancellationSignal.IsCanceled)
            {
                callback.OnLayoutCancelled();
                return;
            }

            int pages = 1;

            if (pages > 0)
            {
                PrintDocumentInfo info = new PrintDocumentInfo
                                         .Builder("print_output.pdf")
                                         .SetContentType(PrintContentType.Document)
                                         .SetPageCount(pages)
                                         .Build();

                // Passing true marks the layout as changed, so the framework requests a new write
                // after every layout.
                callback.OnLayoutFinished(info, true);
            }
            else
            {
                callback.OnLayoutFailed("Page count calculation failed.");
            }
        }

        public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
        }
    }
}
