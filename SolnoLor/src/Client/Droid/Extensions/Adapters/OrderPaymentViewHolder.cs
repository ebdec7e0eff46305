/*
 * Fills one order payment row: the paid status and its colour, the amount, the original sum
 * crossed out when there is a discount, and an optional fee notice whose HTML links are shown
 * without underlines. Cheeseknife connects the BindView properties and OnClick handlers to the
 * layout. That has to happen in the constructor before any view is used. Bind stores the item in
 * _orderPayment, and both click commands and StripUnderlines read it from there, so Bind must run
 * before the row can be clicked. Tapping the discount icon expands or collapses the sale details
 * and then scrolls an enclosing ScrollView to show them.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Orders;
using System;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class OrderPaymentViewHolder : MvxRecyclerViewHolder
    {
        private readonly OrderDetailsViewModel _viewModel;

        public OrderPaymentViewHolder(View itemView, ViewGroup parent, OrderDetailsViewModel viewModel, IMvxAndroidBindingContext bindingContext) : base(itemView, bindingContext)
        {
            _viewModel = viewModel;
            Cheeseknife.Bind(this, itemView);
            // Links in the notice body are active; StripUnderlines sets the movement method again
            // during Bind.
            FeeIssueBody.MovementMethod = new LinkMovementMethod();
        }

        #region Свойства

        [BindView(Resource.Id.payment_description)]
        protected TextView Status { get; set; }

        [BindView(Resource.Id.amount)]
        protected TextView BillSumm { get; set; }

        [BindView(Resource.Id.original_sum)]
        protected TextView OldSumm { get; set; }

        [BindView(Resource.Id.gibdd_sale_info_image)]
        protected ImageView GibddSaleInfoImage { get; set; }

        [BindView(Resource.Id.sales_date)]
        protected TextView SalesDateTextView { get; set; }

        [BindView(Resource.Id.orderPayment_sale_info_view)]
        protected LinearLayout SaleInfoView { get; set; }

        [BindView(Resource.Id.info_desc)]
        protected TextView DutyInfo { get; set; }

        [BindView(Resource.Id.payment_detail_PayButton)]
        protected TextView DutyPaidTextView { get; set; }

        [BindView(Resource.Id.FeeIssueBody)]
        protected TextView FeeIssueBody { get; set; }

        [BindView(Resource.Id.FeeIssueHeader)]
        protected TextView FeeIssueHeader { get; set; }

        [BindView(Resource.Id.FeeIssueLL)]
        protected View FeeIssueLL { get; set; }

        [BindView(Resource.Id.orderPayment_unpaid_container)]
        protected LinearLayout UnpaidOrderPaymentContainer { get; set; }

        [BindView(Resource.Id.orderPayment_paid_container)]
        protected RelativeLayout PaidOrderPaymentContainer { get; set; }

        #endregion

        #region События

        /// <summary>
        /// Показывает FAQ по госпошлине
        /// </summary>
        /// <param name="sender">Клик</param>
        /// <param name="args">Аргументы события</param>
        [OnClick(Resource.Id.info_desc)]
        private void OnInfoDescClick(object sender, EventArgs args)
        {
            _orderPayment.ShowDutyFaqCommand.Execute(null);
        }

        /// <summary>
        /// Нажатие на кнопку оплатить
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Оплатить</param>
        [OnClick(Resource.Id.payment_detail_PayButton)]
        private void DutyPaidTextView_Click(object sender, EventArgs e)
        {
            _orderPayment.SelectOrderPaymentCommand.Execute(null);
        }

        /// <summary>
        /// Скрывает показывает доп. информацию о скидках 
        /// </summary>
        /// <param name="sender">Клик</param>
        /// <param name="args">Аргументы события</param>
        [OnClick(Resource.Id.gibdd_sale_info_image)]
        private void OnInfoClick(object sender, EventArgs args)
        {
            if (SaleInfoView.Visibility == ViewStates.Gone)
            {
                Helpers.AnimatorHelpers.TranslateAnimatorHelper.Expand(SaleInfoView, ItemView.Context);
                SaleInfoView.AnimationEnd += OnSliderAnimationEnd;
            }
            else
                Helpers.AnimatorHelpers.TranslateAnimatorHelper.Collapse(SaleInfoView, ItemView.Context);
        }

        /// <summary>
        /// The handler detaches itself first, so each expand scrolls once. The scroll target is the
        /// view's window Y minus the root view's window Y. For example, a view at 900 under a root
        /// at 60 scrolls to 840. If there is no ScrollView ancestor, nothing scrolls.
        /// </summary>
        private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            SaleInfoView.AnimationEnd -= OnSliderAnimationEnd;
            if (sender is View)
            {
                View v = sender as View;
                ScrollView scrollView = v.FindParentByType<ScrollView>();
                if (scrollView != null)
                {
                    v.Invalidate();
                    View parent = v.RootView;
                    int[] location = new int[2];
                    v.GetLocationInWindow(location);
                    int[] rootLocation = new int[2];
                    parent.GetLocationInWindow(rootLocation);

                    int diff = (location[1] - rootLocation[1]);
                    scrollView.SmoothScrollTo(0, diff);
                }
            }
        }

        #endregion

        /// <summary>
        /// Each URLSpan is replaced by a NoUnderlineSpan with the same URL over the same range, so
        /// links stay active but lose their underline. When FeeIssueBody is null or empty, neither
        /// view is changed.
        /// </summary>
        private void StripUnderlines(TextView textViewBody, TextView textViewHeader)
        {
            if (textViewBody != null && !string.IsNullOrEmpty(_orderPayment.FeeIssueBody))
            {
                textViewBody.TextFormatted = Html.FromHtml(_orderPayment.FeeIssueBody);
                SpannableString s = new SpannableString(textViewBody.TextFormatted);
                foreach (Java.Lang.Object item in s.GetSpans(0, s.Length(), Java.Lang.Class.FromType(typeof(URLSpan))))
                {
                    int start = s.GetSpanStart(item);
                    int end = s.GetSpanEnd(item);
                    s.RemoveSpan(item);
                    NoUnderlineSpan noUnderlineSpan = new NoUnderlineSpan(((URLSpan)item).URL);
                    s.SetSpan(noUnderlineSpan, start, end, (SpanTypes)0);
                }

                textViewBody.TextFormatted = s;
                textViewBody.MovementMethod = new LinkMovementMethod();

                // Info notices show black links and turn off clicking on the body.
                if (_orderPayment.FeeIssueType == FeeIssueType.Info)
                {
                    textViewBody.SetLinkTextColor(Color.Black);
                    textViewBody.Clickable = false;
                }

                // Info and success headers use blue_primary; every other type is shown in red.
                textViewHeader.SetTextColor(_orderPayment.FeeIssueType == FeeIssueType.Info || _orderPayment.FeeIssueType == FeeIssueType.Success ?
                    new Android.Graphics.Color(
                        ContextCompat.GetColor(textViewHeader.Context, Resource.Color.blue_primary)) :
                    new Android.Graphics.Color(
                        ContextCompat.GetColor(textViewHeader.Context, Resource.Color.red)));
            }
        }

        private OrderPaymentDecor _orderPayment;

        /// <summary>
        /// Every visibility and text depends on the current item, so a recycled holder has nothing
        /// left over from the previous row, apart from OldSumm text, which is set only when there
        /// is a discount and is hidden otherwise.
        /// </summary>
        public void Bind(OrderPaymentDecor item)
        {
            _orderPayment = item;

            SalesDateTextView.Text = _orderPayment.HasFeeDiscount
                ? StringResources.Bill_ViaElectronicPayment
                : StringResources.PaymentDetails_Amount;

            StripUnderlines(FeeIssueBody, FeeIssueHeader);
            Utils.SetBooleanVisibility(FeeIssueLL, _orderPayment.HasFeeIssue);

            Utils.SetBooleanVisibility(OldSumm, _orderPayment.HasFeeDiscount);
            Utils.SetBooleanVisibility(GibddSaleInfoImage, _orderPayment.HasFeeDiscount);

            BillSumm.Text = _orderPayment.Amount + " руб.";

            if (_orderPayment.HasFeeDiscount)
            {
                // The strike covers the sum, the space and the currency sign, which is the sum's
                // length plus 2. With OriginalSum 350, that is 5 characters: "350 ₽".
                SpannableString spannableString = new SpannableString($"{_orderPayment.OriginalSum} {(char)'₽'} при наличной оплате");
                var orig = _orderPayment.OriginalSum.ToString();
                spannableString.SetSpan(new StrikethroughSpan(), 0, orig.Length + 2, SpanTypes.ExclusiveExclusive);
                OldSumm.TextFormatted = spannableString;
            }


            DutyInfo.TextFormatted = Html.FromHtml(StringResources.DutyInfoDroid);
            Status.Text = _orderPayment.FeeStatus;
            // The status is green when the payment is paid and red otherwise.
            Status.SetTextColor(_orderPayment.OrderPaymentEntity.IsPaid ? new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.greenBorder))
                : new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.red)));
        }
    }
}
