/*
 * Shows one message thread with its payment summary: the top message, a list of unread messages
 * and a collapsible history list. Each body is rendered from HTML, and its links are routed to the
 * view model. Data arrives through the view model's OnDataLoaded event, which is subscribed in
 * OnViewModelSet and removed in OnDestroy. OnCreateView also runs the load handler directly when
 * data is already present, because a cached fragment may be re-created after the event has fired.
 * Expanding the history scrolls the enclosing ScrollView to it once the animation ends.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Geps;
using ClickableSpan = Android.Text.Style.ClickableSpan;
using Color = Android.Graphics.Color;
using Fragment = MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute;
using ViewGroup = Android.Views.ViewGroup;

namespace SolnoLor.Client.Droid.Views.Geps
{
    [Fragment(typeof(RootViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(GepsMessageDetailsViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    public class GepsMessageDetailsView : BusyCapableMvxFragment<GepsMessageDetailsViewModel>
    {
        /// <summary>
        /// These BindView fields stay null until Cheeseknife.Bind runs in OnCreateView, so nothing
        /// may touch them before that call.
        /// </summary>
        [BindView(Resource.Id.unread_list)] private MvxLinearLayout _unreadList;
        [BindView(Resource.Id.history_expandable)] private RelativeLayout _historyExpandable;
        [BindView(Resource.Id.show_hide_text)] private TextView _showHideText;
        [BindView(Resource.Id.history_list)] private BindableLinearLayout _historyList;
        [BindView(Resource.Id.top_message_body)] private TextView _topMessageBody;
        [BindView(Resource.Id.messagedetails_payment_info_block)] private RelativeLayout _paymentInfoBlock;
        [BindView(Resource.Id.messagedetails_payment_status_text)] private TextView _paymentStatusText;
        [BindView(Resource.Id.bill_summ)] private RubbleTextView _billSumm;
        [BindView(Resource.Id.old_summ)] private RubbleTextView _oldSumm;
        [BindView(Resource.Id.messagedetails_payment_discount_tip_image)] private ImageView _discountTipImage;
        [BindView(Resource.Id.messagedetails_payment_discount_tip_text)] private TextView _discountTipText;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.Geps_message_details, null);

            // This call must come right after BindingInflate, because the click handlers below
            // dereference the bound fields.
            Cheeseknife.Bind(this, view);

            _historyExpandable.Click += (sender, args) => HandleHistoryExpand(_historyList);
            _discountTipImage.Click += (sender, args) =>
            {
                // Toggles the discount tip text: it is shown when it was hidden or gone, and
                // hidden otherwise.
                Utils.SetBooleanVisibility(_discountTipText, _discountTipText.Visibility != ViewStates.Visible);
            };

            if (ViewModel.IsDataLoaded) OnDataLoaded();

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // The null check covers a view model that is not yet set; the matching removal is in
            // OnDestroy.
            if (ViewModel != null) ViewModel.OnDataLoaded += OnDataLoaded;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.OnDataLoaded -= OnDataLoaded;
        }

        private void OnDataLoaded(object sender, EventArgs args)
        {
            OnDataLoaded();
        }

        private void OnDataLoaded()
        {
            // Nothing is rendered until a top message exists, so a call made earlier does nothing
            // and relies on a later load.
            if (ViewModel?.TopMessage == null) return;

            SetupPaymentBlock();

            SetClickableSpan(_topMessageBody, ViewModel.Text);

            // Child i is paired with UnreadMessages[i], so the list must hold at least as many
            // items as there are inflated children; each child's body uses the same id as the top
            // message.
            for (var i = 0; i < _unreadList.ChildCount; i++)
            {
                var v = _unreadList.GetChildAt(i);
                var unreadMessageBody = v.FindViewById<TextView>(Resource.Id.top_message_body);
                SetClickableSpan(unreadMessageBody, ViewModel.UnreadMessages[i].Text);
            }

            for (var i = 0; i < _historyList.ChildCount; i++)
            {
                var historyView = _historyList.GetChildAt(i);
                var historyMessageBody = historyView.FindViewById<TextView>(Resource.Id.top_message_body);

                SetClickableSpan(historyMessageBody, ViewModel.HistoryMessages[i].Text);

                var accessoryArrow = historyView.FindViewById<ImageView>(Resource.Id.row_body_accessory_arrow);
                var body = historyView.FindViewById<RelativeLayout>(Resource.Id.row_body);
                var expandableBlock = historyView.FindViewById<LinearLayout>(Resource.Id.expandable_block);

                // Tapping the row body toggles that row's expandable block and flips its chevron.
                body.Click += (s, a) => HandleMessageExpand(expandableBlock, accessoryArrow);
            }
        }

        /// <summary>
        /// Colours and visibility come from IsPaid, HasDiscount, HasZeroDiscountDate, HasDuty and
        /// HasOriginalAmount, and &amp;&amp; binds tighter than ||. Example: an unpaid bill with a
        /// discount and an original amount gets a dark green block, a visible tip icon, extra top
        /// margin, white status and bill sum, and a visible white old sum. A paid bill with a
        /// discount and no zero-discount date gets a white block, dark green status, black bill sum
        /// and a hidden old sum.
        /// </summary>
        private void SetupPaymentBlock()
        {
            _paymentInfoBlock.SetBackgroundColor(ViewModel.HasDiscount && !ViewModel.IsPaid ||
                                                 ViewModel.HasZeroDiscountDate
                ? Resources.GetColor(Resource.Color.dark_green)
                : Color.White);

            Utils.SetBooleanVisibility(_discountTipImage, ViewModel.HasDiscount && !ViewModel.IsPaid);
            if (!ViewModel.IsPaid && ViewModel.HasDiscount)
            {
                var margin = (ViewGroup.MarginLayoutParams) _paymentInfoBlock.LayoutParameters;
                margin.TopMargin = (int) Resources.GetDimension(Resource.Dimension.fin_liab_margin_top);
                _paymentInfoBlock.LayoutParameters = margin;
            }

            // The status colour is picked by the first matching case: paid, then discount or
            // zero-discount date (white on green), then duty, and otherwise dark gray.
            if (ViewModel.IsPaid)
            {
                _paymentStatusText.SetTextColor(
                    Resources.GetColor(ViewModel.HasDiscount ? Resource.Color.dark_green : Resource.Color.dark_gray));
            }
            else if (ViewModel.HasDiscount || ViewModel.HasZeroDiscountDate)
            {
                _paymentStatusText.SetTextColor(Color.White);
            }
            else if (ViewModel.HasDuty)
            {
                _paymentStatusText.SetTextColor(Resources.GetColor(Resource.Color.dark_green));
            }
            else
            {
                _paymentStatusText.SetTextColor(Resources.GetColor(Resource.Color.dark_gray));
            }

            _billSumm.SetTextColor(ViewModel.HasDiscount && !ViewModel.IsPaid || ViewModel.HasZeroDiscountDate
                ? Color.White
                : Color.Black);

            // The old sum is shown only when the bill is unpaid, an original amount exists, and a
            // discount, duty or zero-discount date applies; the return skips the final hide. White
            // matches the green background and dark gray matches the white one.
            if (!ViewModel.IsPaid && ViewModel.HasOriginalAmount)
            {
                if (ViewModel.HasDiscount || ViewModel.HasDuty || ViewModel.HasZeroDiscountDate)
                {
                    Utils.SetBooleanVisibility(_oldSumm, true);
                    _oldSumm.SetTextColor(ViewModel.HasDiscount || ViewModel.HasZeroDiscountDate
                        ? Color.White
                        : Resources.GetColor(Resource.Color.dark_gray));
                    return;
                }
            }

            Utils.SetBooleanVisibility(_oldSumm, false);
        }

        /// <summary>
        /// Parses the HTML and copies it into a mutable SpannableStringBuilder so spans can be
        /// swapped. It then replaces every URLSpan across the whole text with a span whose tap
        /// calls the view model. On API 24 and above, the two-argument FromHtml in legacy mode is
        /// used; older versions only have the one-argument form.
        /// </summary>
        private void SetClickableSpan(TextView textView, string html)
        {
            var spanString = Build.VERSION.SdkInt >= BuildVersionCodes.N
                ? Html.FromHtml(html, FromHtmlOptions.ModeLegacy)
                : Html.FromHtml(html);
            var builder = new SpannableStringBuilder(spanString);
            var spans =
                builder.GetSpans(0, spanString.Length(), Java.Lang.Class.FromType(typeof(URLSpan)))
                    .Cast<URLSpan>();

            foreach (var urlSpan in spans) MakeLinkClickable(builder, urlSpan);

            textView.TextFormatted = builder;
            // LinkMovementMethod is what delivers taps to clickable spans; without it the links
            // render but do nothing.
            textView.MovementMethod = LinkMovementMethod.Instance;
        }

        /// <summary>
        /// The new span copies the original's start, end and flags, so it covers the same text.
        /// Removing the URLSpan afterwards stops its own click handling from running alongside
        /// ParseUrl.
        /// </summary>
        private void MakeLinkClickable(SpannableStringBuilder strBuilder, URLSpan span)
        {
            var start = strBuilder.GetSpanStart(span);
            var end = strBuilder.GetSpanEnd(span);
            var flags = strBuilder.GetSpanFlags(span);
            var clickable = new UrlClickableSpan
            {
                UrlSpan = span,
                OnClickAction = ViewModel.ParseUrl
            };
            strBuilder.SetSpan(clickable, start, end, flags);
            strBuilder.RemoveSpan(span);
        }

        /// <summary>
        /// A block whose visibility is Gone is expanded with an up chevron; any other visibility is
        /// collapsed with a down chevron.
        /// </summary>
        private void HandleMessageExpand(ViewGroup expandable, ImageView accessoryImage)
        {
            if (expandable.Visibility == ViewStates.Gone)
            {
                accessoryImage.SetImageResource(Resource.Drawable.ic_chevron_up);
                TranslateAnimatorHelper.Expand(expandable, Activity);
            }
            else
            {
                accessoryImage.SetImageResource(Resource.Drawable.ic_chevron_down);
                TranslateAnimatorHelper.Collapse(expandable, Activity);
            }
        }

        /// <summary>
        /// AnimationEnd is subscribed on expand and removed on collapse, so only an expansion
        /// triggers the scroll, and alternating taps keep at most one subscription.
        /// </summary>
        private void HandleHistoryExpand(ViewGroup viewGroup)
        {
            if (viewGroup.Visibility == ViewStates.Gone)
            {
                _showHideText.Text = StringResources.Hide;
                TranslateAnimatorHelper.Expand(viewGroup, Activity);
                viewGroup.AnimationEnd += OnSliderAnimationEnd;
            }
            else
            {
                _showHideText.Text = StringResources.Show;
                TranslateAnimatorHelper.Collapse(viewGroup, Activity);
                viewGroup.AnimationEnd -= OnSliderAnimationEnd;
            }
        }

        private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            if (sender is View view)
            {
                var parentScrollClass = view.FindParentByType<ScrollView>();
                if (parentScrollClass != null)
                {
                    view.Invalidate();
                    var mainView = view.RootView;
                    var position = new int[2];
                    view.GetLocationInWindow(position);
                    var rootPosition = new int[2];
                    mainView.GetLocationInWindow(rootPosition);


                    // Takes the view's vertical offset from the root view, both in window
                    // coordinates. Example: a view at y 900 with the root at y 60 scrolls the
                    // ScrollView to 840.
                    var scroll = position[1] - rootPosition[1];
                    parentScrollClass.SmoothScrollTo(0, scroll);
                }
            }
        }

        /// <summary>
        /// Keeps the original URLSpan only to read its URL; a tap passes that URL to OnClickAction,
        /// and a null action makes the tap do nothing.
        /// </summary>
        private class UrlClickableSpan : ClickableSpan
        {
            public URLSpan UrlSpan { get; set; }

            public Action<string> OnClickAction { get; set; }

            public override void OnClick(View widget)
            {
                OnClickAction?.Invoke(UrlSpan.URL);
            }
        }
    }
}
