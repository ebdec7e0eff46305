/*
 * Renders one order payment row and handles its taps. Bind stores the OrderPaymentDecor and fills
 * the amount, status colour, discount strike-through and fee notice from it. The click handlers
 * then run the decor's commands, so Bind has to have run before any tap. Tapping the sale info
 * image expands or collapses a panel, and after an expand the enclosing ScrollView is scrolled to
 * bring the panel into view. View properties are filled by Cheeseknife from the BindView
 * attributes in the constructor.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Orders;
using System;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class OrderPaymentViewHolder : MvxRecyclerViewHolder
    {
        private readonly OrderDetailsViewModel _viewModel;
        /// <summary>
        /// Set by Bind and read by every click handler and by StripUnderlines.
        /// </summary>
        private OrderPaymentDecor _orderPayment;

        #region Свойства UI элементов

        [BindView(Resource.Id.status)]
        protected TextView Status { get; set; }

        [BindView(Resource.Id.bill_summ)]
        protected TextView BillSumm { get; set; }

        [BindView(Resource.Id.old_summ)]
        protected TextView OldSumm { get; set; }

        [BindView(Resource.Id.gibddSaleInfoImage)]
        protected ImageView GibddSaleInfoImage { get; set; }

        [BindView(Resource.Id.sales_date)]
        protected TextView SalesDateTextView { get; set; }

        [BindView(Resource.Id.sale_info_holder)]
        protected LinearLayout SaleInfoView { get; set; }

        [BindView(Resource.Id.info_desc)]
        protected TextView DutyInfo { get; set; }

        [BindView(Resource.Id.duty_paid_2)]
        protected TextView DutyPaidTextView { get; set; }

        [BindView(Resource.Id.fee_issue_body)]
        protected TextView FeeIssueBody { get; set; }

        [BindView(Resource.Id.fee_issue_header)]
        protected TextView FeeIssueHeader { get; set; }

        [BindView(Resource.Id.FeeIssueLL)]
        protected View FeeIssueLL { get; set; }

        [BindView(Resource.Id.unpaidOrderPaymentContainer)]
        protected LinearLayout UnpaidOrderPaymentContainer { get; set; }

        [BindView(Resource.Id.paidOrderPaymentContainer)]
        protected RelativeLayout PaidOrderPaymentContainer { get; set; }

        #endregion Свойства UI элементов

        public OrderPaymentViewHolder(View itemView, ViewGroup parent, OrderDetailsViewModel viewModel, IMvxAndroidBindingContext bindingContext) : base(itemView, bindingContext)
        {
            _viewModel = viewModel;
            // Fills the BindView properties; any use of them must come after this call.
            Cheeseknife.Bind(this, itemView);

            // Link movement lets the fee notice links respond to taps; StripUnderlines sets it
            // again whenever the notice body has text.
            FeeIssueBody.MovementMethod = new LinkMovementMethod();
        }

        [OnClick(Resource.Id.info_desc)]
        void OnInfoDescClick(object sender, EventArgs args)
        {
            _orderPayment.ShowDutyFaqCommand.Execute();
        }

        [OnClick(Resource.Id.duty_paid_2)]
        void DutyPaidTextView_Click(object sender, EventArgs e)
        {
            _orderPayment.SelectOrderPaymentCommand.Execute();
        }

        [OnClick(Resource.Id.gibddSaleInfoImage)]
        void OnInfoClick(object sender, EventArgs args)
        {
            // A Gone panel is expanded and a one-shot end handler is attached to scroll it into
            // view; a visible panel is collapsed with no scrolling.
            if (SaleInfoView.Visibility == ViewStates.Gone)
            {
                TranslateAnimatorHelper.Expand(SaleInfoView, ItemView.Context);
                SaleInfoView.AnimationEnd += OnSliderAnimationEnd;
            }
            else
            {
                TranslateAnimatorHelper.Collapse(SaleInfoView, ItemView.Context);
            }
        }

        private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // Unhooks itself first so the scroll runs at most once per expand, even when the
            // sender is not a View or no ScrollView is found.
            SaleInfoView.AnimationEnd -= OnSliderAnimationEnd;

            if (!(sender is View))
            {
                return;
            }
            View animatedView = sender as View;

            // Without a ScrollView ancestor there is nothing to scroll.
            ScrollView scrollView = animatedView.FindParentByType<ScrollView>();
            if (scrollView == null)
            {
                return;
            }

            animatedView.Invalidate();
            View parent = animatedView.RootView;

            int[] animViewLocation = new int[2];
            animatedView.GetLocationInWindow(animViewLocation);

            int[] parentViewLocation = new int[2];
            parent.GetLocationInWindow(parentViewLocation);

            // Vertical distance from the root view's top to the panel's top, both in window
            // coordinates. Example: a panel at y 900 and a root at y 50 give a scroll to 850.
            int topOffset = animViewLocation[1] - parentViewLocation[1];
            scrollView.SmoothScrollTo(0, topOffset);
        }

        private void StripUnderlines(TextView textViewBody, TextView textViewHeader)
        {
            // With no view or no notice text the method returns before the header colour is set,
            // so both views keep whatever they showed before.
            if (textViewBody == null || string.IsNullOrEmpty(_orderPayment.FeeIssueBody))
            {
                return;
            }
            textViewBody.TextFormatted = Html.FromHtml(_orderPayment.FeeIssueBody);
            SpannableString s = new SpannableString(textViewBody.TextFormatted);
            // Each link span is removed and a NoUnderlineSpan built from the same URL is set over
            // the same start and end range, so link targets and extents are kept.
            foreach (var u in s.GetSpans(0, s.Length(), Java.Lang.Class.FromType(typeof(URLSpan))))
            {
                int start = s.GetSpanStart(u);
                int end = s.GetSpanEnd(u);
                s.RemoveSpan(u);
                NoUnderlineSpan underline = new NoUnderlineSpan(((URLSpan)u).URL);
                s.SetSpan(underline, start, end, 0);
            }
            // The rebuilt spannable replaces the text parsed from HTML above.
            textViewBody.TextFormatted = s;
            textViewBody.MovementMethod = new LinkMovementMethod();
            // Yellow notices get the blue header colour; every other type, Red included, gets red.
            textViewHeader.SetTextColor(new Color(ContextCompat.GetColor(textViewHeader.Context, _orderPayment.FeeIssueType == FeeIssueType.Yellow
                                                                                                                ? Resource.Color.new_blue_for_text
                                                                                                                : Resource.Color.new_red_for_text
                                                                                         )));
        }

        public void Bind(OrderPaymentDecor item)
        {
            _orderPayment = item;
            // With a fee discount the label shows the electronic payment text; otherwise it shows
            // the plain amount label.
            SalesDateTextView.Text = _orderPayment.HasFeeDiscount ? StringResources.Bill_ViaElectronicPayment : StringResources.PaymentDetails_Amount;
            StripUnderlines(FeeIssueBody, FeeIssueHeader);
            Utils.SetBooleanVisibility(FeeIssueLL, _orderPayment.HasFeeIssue);
            Utils.SetBooleanVisibility(OldSumm, _orderPayment.HasFeeDiscount);
            Utils.SetBooleanVisibility(GibddSaleInfoImage, _orderPayment.HasFeeDiscount);
            BillSumm.Text = $"{_orderPayment.Amount} руб.";
            // Without a discount OldSumm keeps its earlier text but is hidden by the visibility
            // call above.
            if (_orderPayment.HasFeeDiscount)
            {
                SpannableString ss = new SpannableString($"{_orderPayment.OriginalSum} ₽ при наличной оплате");
                // The strike covers the number plus two characters, the space and the rouble sign.
                // Example: OriginalSum 1500 has length 4, so characters 0 to 6 are struck,
                // covering 1500 ₽ and leaving the cash-payment wording plain.
                ss.SetSpan(new StrikethroughSpan(), 0, _orderPayment.OriginalSum.ToString().Length + 2, SpanTypes.ExclusiveExclusive);
                OldSumm.TextFormatted = ss;
            }
            // The duty text comes from an HTML string resource.
            DutyInfo.TextFormatted = Html.FromHtml(StringResources.DutyInfoDroid);
            Status.Text = _orderPayment.FeeStatus;
            // Paid payments show the status in green, all others in red.
            Status.SetTextColor(_orderPayment.OrderPaymentEntity.IsPaid ? new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.new_green_bg)) :
                                                                          new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.new_red_for_text)));
        }
    }
}
