/*
 * Shows a bill's details and lets the user share its PDF. The content stays hidden until the view
 * model reports its data loaded. The amount title is coloured by editability, first from the edit
 * field's Focusable flag and later from IsEditable change events. Two panels expand and collapse:
 * the fee tip, which scrolls into view after opening, and a hidden section whose header also flips
 * IsChecked. The PDF button fetches the bill's PDF from the view model, saves it, and opens a send
 * chooser.
 */
using System;

using Android.App;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Content;

using CheeseBind;

using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;

using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Business.Droid.Views.Payments
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, ViewModelType = typeof(SolnoLor.Common.ViewModels.BillViewModel), IsCacheableFragment = true)]
    [global::Android.Runtime.Register("solnolor.business.droid.views.payments.BillView")]
    public class BillView : BusyCapableMvxFragment<SolnoLor.Common.ViewModels.BillViewModel>
    {
        /// <summary>
        /// These fields are filled by Cheeseknife.Bind in OnCreateView and are null before it runs.
        /// </summary>
        [BindView(Resource.Id.bill_amount_old_tv)]
        protected RubbleTextView OldSumm = null;

        [BindView(Resource.Id.bill_fee_view)]
        protected LinearLayout SaleInfoView = null;

        [BindView(Resource.Id.bill_amount_image_view)]
        protected ImageView GibddSaleInfoImage = null;

        [BindView(Resource.Id.fragment_bill_charge_container)]
        protected View RootView = null;

        [BindView(Resource.Id.bill_sender_pdf_btn)]
        protected Button GetPdf = null;

        [BindView(Resource.Id.bill_amount_rubble_tv)]
        protected TextView RublText = null;

        [BindView(Resource.Id.bill_amount_title)]
        protected TextView SumTitle = null;

        [BindView(Resource.Id.bill_amount)]
        protected AppCompatEditText BillAmountTextView = null;

        [BindView(Resource.Id.checkBox)]
        protected AppCompatCheckBox CheckBox = null;

        [BindView(Resource.Id.bill_hidden_layout)]
        protected BindableLinearLayout HiddenLayout = null;

        [BindView(Resource.Id.bill_expandable_layout)]
        protected RelativeLayout ExpandableLayout = null;

        public override bool ReplaceFragment { get { return true; } }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_bill_info, null);
            // Binding must come first, since every step below dereferences the bound fields.
            Cheeseknife.Bind(this, view);

            // OR keeps the existing paint flags and adds strike-through for the old amount.
            OldSumm.PaintFlags = OldSumm.PaintFlags | PaintFlags.StrikeThruText;

            GibddSaleInfoImage.Click += (object o, EventArgs args) =>
            {
                // true makes the fee tip scroll into view once its expand animation ends.
                SetTipExpandedView(SaleInfoView, true);
            };

            // Already loaded shows the content at once; otherwise it stays hidden and is revealed
            // on the first OnDataLoaded raise.
            if (ViewModel.IsDataLoaded)
            {
                Utils.SetBooleanVisibility(RootView, true);
            }
            else
            {
                Utils.SetBooleanVisibility(RootView, false);
                ViewModel.OnDataLoaded += (object sender, EventArgs e) =>
                {
                    Utils.SetBooleanVisibility(RootView, true);
                };
            }

            ViewModel.PropertyChanged += (sender, e) =>
            {
                // Only IsEditable is handled: editable gives light_blue, otherwise
                // light_still_gray, matching the initial colouring below.
                switch (e.PropertyName)
                {
                    case "IsEditable":
                        SumTitle.SetTextColor(ViewModel.IsEditable ? new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.light_blue)) : new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.light_still_gray)));
                        break;
                }
            };

            GetPdf.Click += (sender, args) =>
            {
                SendPdfTo();
            };

            // The ruble sign is set in code rather than taken from the binding.
            RublText.Text = "₽";
            //Так как у TextView Typeface - Hardware, то необходимо задать шрифт Roboto через код
            CustomFontHelper.ChangeStandartFont(RublText, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

            // Sets the starting colour before any IsEditable change event; a focusable amount
            // field counts as editable.
            if (BillAmountTextView.Focusable)
            {
                SumTitle.SetTextColor(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.light_blue)));
            }
            else
            {
                SumTitle.SetTextColor(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.light_still_gray)));
            }

            ExpandableLayout.Click += (sender, e) =>
            {
                // The tap flips IsChecked and then toggles the hidden section, passing false so no
                // scroll follows.
                ViewModel.IsChecked = !ViewModel.IsChecked;
                SetTipExpandedView(HiddenLayout, false);
            };

            return view;
        }

        /// <summary>
        /// Gone counts as collapsed. isNeededSlider decides whether the scroll-on-animation-end
        /// handler is added on expand and removed on collapse.
        /// </summary>
        void SetTipExpandedView(LinearLayout view, bool isNeededSlider)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                TranslateAnimatorHelper.Expand(view, ParentActivity);
                if(isNeededSlider)
                {
                    view.AnimationEnd += OnSliderAnimationEnd;
                }
            }
            else
            {
                TranslateAnimatorHelper.Collapse(view, ParentActivity);
                if(isNeededSlider)
                {
                    view.AnimationEnd -= OnSliderAnimationEnd;
                }
            }
        }

        /// <summary>
        /// Scrolls the enclosing ScrollView to the view's window y minus the root view's window y;
        /// for example, 640 minus 75 scrolls to 565.
        /// </summary>
        void OnSliderAnimationEnd(object sender, global::Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is View)
            {
                var view = sender as View;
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
        /// Awaits the bill PDF; a null result does nothing, and any exception from fetching, saving
        /// or starting the chooser ends the method without a message.
        /// </summary>
        public async void SendPdfTo()
        {
            try
            {
                var pdfFile = await ViewModel.GetChargePdf();

                if (pdfFile != null)
                {
                    // The saved file's path goes into the share intent as its stream, typed as a
                    // PDF so the chooser lists apps that accept PDFs.
                    var savedFileUri = FileOperationsPlugin.SaveAttachmentAndGetPath(pdfFile);
                    var shareIntent = new Intent(Intent.ActionSend);
                    shareIntent.PutExtra(Intent.ExtraStream, savedFileUri);
                    shareIntent.SetType("application/pdf");
                    var chooser = Intent.CreateChooser(shareIntent, "отправить...");
                    ParentActivity.StartActivity(chooser);
                }
            }
            catch(System.Exception)
            {

            }
        }
    }
}
