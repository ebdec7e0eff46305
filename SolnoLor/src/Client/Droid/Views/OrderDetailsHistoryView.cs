/*
 * Shows the history of an order's statuses as a list of items, each with an optional department
 * comment and an optional EPGU comment rendered from HTML. When the view model reports its data
 * loaded, each item's comments are filled and its show and hide tip links are wired, and the
 * layout listener hides the show tip when a comment is short. Clicking a tip animates the
 * comment's height between its collapsed and full measured size, then scrolls the enclosing
 * ScrollView toward the item. The _manualExpand flag is shared by the tip handlers, the layout
 * listener and the animation end.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using Net.Braremex.Htmlspanner;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Hosted in the root view model's content frame, added to the back stack so Back returns to
    /// the previous screen, and cached rather than recreated.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(OrderDetailsHistoryViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.OrderDetailsHistoryView")]
    public class OrderDetailsHistoryView : BusyCapableMvxFragment<OrderDetailsHistoryViewModel>, Android.Views.View.IOnLayoutChangeListener
    {
        //count of lines for collapsed text
        static int TextMaxLines = 5;

        /// <summary>
        /// Filled by Cheeseknife.Bind in OnCreateView; ViewModel_OnDataLoaded pairs its child i
        /// with OrderStatuses[i].
        /// </summary>
        [BindView(Resource.Id.LinLayRootContainer)]
        protected MvxLinearLayout RootLayout;

        /// <summary>
        /// True from a tip click until its slide animation ends; while set, OnLayoutChange leaves
        /// the show tips alone.
        /// </summary>
        bool _manualExpand = false;
        /// <summary>
        /// Renders EPGU comments; built in OnCreateView with custom handlers for p and li tags.
        /// </summary>
        HtmlSpanner _spanner;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);
            // The bound layout becomes the fragment's root and is the view Cheeseknife binds
            // against.
            result = this.BindingInflate(Resource.Layout.order_details_history_view, null);
            // Needed for OnCreateOptionsMenu to be called.
            HasOptionsMenu = true;

            global::CheeseBind.Cheeseknife.Bind(this, result);
            _spanner = new HtmlSpanner();
            // Handler chain for p: border, style and alignment attribute handlers wrap a
            // styled-text handler whose style adds a 0.4 em bottom margin, leaving a small gap
            // between paragraphs.
            TagNodeHandler marginHandler = new Net.Braremex.Htmlspanner.Handlers.Attributes.BorderAttributeHandler(
                new Net.Braremex.Htmlspanner.Handlers.Attributes.StyleAttributeHandler(
                    new Net.Braremex.Htmlspanner.Handlers.Attributes.AlignmentAttributeHandler(
                        new Net.Braremex.Htmlspanner.Handlers.StyledTextHandler(new Net.Braremex.Htmlspanner.Style.Style()
                        .SetMarginBottom(new Net.Braremex.Htmlspanner.Style.StyleValue(0.4f, Net.Braremex.Htmlspanner.Style.StyleValue.Unit.Em))))));
            _spanner.RegisterHandler("p", marginHandler);
            // List items use a project handler in place of the spanner's default one.
            _spanner.RegisterHandler("li", new Extensions.HtmlSpannerExts.CustomListItemHandler());
            return result;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Paired with the removal in OnDestroy, so the view model stops calling into this
            // fragment once it is destroyed.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        public override void OnDestroy()
        {
            ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;

            base.OnDestroy();
        }

        void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            // If the view is not created and bound yet, nothing is wired.
            if (RootLayout == null)
                return;

            // Child i is matched with OrderStatuses[i], so the children must follow that list's
            // order and there must be at least as many statuses as children.
            for (int i = 0; i < RootLayout.ChildCount; i++)
            {
                var child = RootLayout.GetChildAt(i);
                if (ViewModel.OrderStatuses[i].HasComment)
                {
                    var commentTv = child?.FindViewById<TextView>(Resource.Id.TvComment);
                    // Lets OnLayoutChange hide the show tip once the comment's line count is known
                    // after layout.
                    commentTv.AddOnLayoutChangeListener(this);
                    // LinkMovementMethod makes links inside the HTML comment tappable.
                    commentTv.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    commentTv.Clickable = true;
                    commentTv.TextFormatted = Android.Text.Html.FromHtml(ViewModel.OrderStatuses[i].Comment);
                }
                var showDepartmenTipTv = child?.FindViewById<TextView>(Resource.Id.TvShowDepartmentTip);
                var hideDepartmenTipTv = child?.FindViewById<TextView>(Resource.Id.TvHideDepartmentTip);
                // The tip handlers are attached for every item, whether or not it has a comment.
                showDepartmenTipTv.Click += DepartmentShowTipClick;
                hideDepartmenTipTv.Click += DepartmentHideTipClick;
                if (ViewModel.OrderStatuses[i].HasEpguComment)
                {
                    var commentTv = child?.FindViewById<TextView>(Resource.Id.TvEpguComment);
                    commentTv.AddOnLayoutChangeListener(this);
                    // Line breaks are stripped before parsing, so only the HTML tags decide where
                    // lines break.
                    commentTv.TextFormatted = _spanner.FromHtml(ViewModel.OrderStatuses[i].EpguComment.Comment.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace(System.Environment.NewLine, string.Empty));
                }
                var showEpguTipTv = child?.FindViewById<TextView>(Resource.Id.TvShowEpguTip);
                var hideEpguTipTv = child?.FindViewById<TextView>(Resource.Id.TvHideEpguTip);
                showEpguTipTv.Click += EpguShowTip_Click;
                hideEpguTipTv.Click += EpguHideTip_Click;
                var demandedTv = child?.FindViewById<TextView>(Resource.Id.tvDemandedDocuments);
                // The heading names the state structure only when one is present; otherwise the
                // layout's own text stays.
                if (!System.String.IsNullOrEmpty(ViewModel?.OrderDetails?.StateStructureName))
                {
                    demandedTv?.SetText($"Документы от {ViewModel.OrderDetails.StateStructureName}:", TextView.BufferType.Normal);
                }
            }
        }

        public void OnLayoutChange(Android.Views.View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            // Skipped during a manual expand or collapse, when max lines and height are being
            // changed on purpose.
            if (!_manualExpand)
            {
                var textView = v as TextView;
                // Example: a 3-line comment is under TextMaxLines of 5, so nothing is cut off and
                // the show tip is hidden; at 5 lines or more the tip stays.
                if (textView != null && textView.LineCount < TextMaxLines)
                {
                    // The show tip sits beside the comment in the same FrameLayout; the comment's
                    // id picks the department or the EPGU tip.
                    if (textView.Id == Resource.Id.TvComment)
                        Utils.SetBooleanVisibility(((textView.Parent as FrameLayout)).FindViewById<TextView>(Resource.Id.TvShowDepartmentTip), false);
                    else
                        Utils.SetBooleanVisibility(((textView.Parent as FrameLayout)).FindViewById<TextView>(Resource.Id.TvShowEpguTip), false);
                }
            }
        }

        void DepartmentShowTipClick(object sender, EventArgs e)
        {
            if (sender is TextView)
            {
                var textView = (sender as TextView);
                // The show tip shares a FrameLayout with the comment, while the hide tip sits one
                // level up, in that FrameLayout's parent LinearLayout.
                var tv = ((textView.Parent as FrameLayout))?.FindViewById<TextView>(Resource.Id.TvComment);
                var tipHideTv = ((textView.Parent as FrameLayout)?.Parent as LinearLayout)?.FindViewById<TextView>(Resource.Id.TvHideDepartmentTip);
                ExpandTextView(tv, textView, tipHideTv);
            }
        }

        void DepartmentHideTipClick(object sender, EventArgs e)
        {
            if (sender is TextView)
            {
                var textView = (sender as TextView);
                // The hide tip's parent LinearLayout contains the FrameLayout, so a descendant
                // search from it reaches both the comment and the show tip.
                var tv = ((textView.Parent as LinearLayout))?.FindViewById<TextView>(Resource.Id.TvComment);
                var tipShowTv = (textView.Parent as LinearLayout)?.FindViewById<TextView>(Resource.Id.TvShowDepartmentTip);
                CollapseTextView(tv, tipShowTv, textView);
            }
        }

        void EpguShowTip_Click(object sender, EventArgs e)
        {
            if (sender is TextView)
            {
                var textView = (sender as TextView);
                var tv = ((textView.Parent as FrameLayout))?.FindViewById<TextView>(Resource.Id.TvEpguComment);
                var tipHideTv = ((textView.Parent as FrameLayout)?.Parent as LinearLayout)?.FindViewById<TextView>(Resource.Id.TvHideEpguTip);
                ExpandTextView(tv, textView, tipHideTv);
            }
        }

        void EpguHideTip_Click(object sender, EventArgs e)
        {
            if (sender is TextView)
            {
                var textView = (sender as TextView);
                var tv = ((textView.Parent as LinearLayout))?.FindViewById<TextView>(Resource.Id.TvEpguComment);
                var tipShowTv = (textView.Parent as LinearLayout)?.FindViewById<TextView>(Resource.Id.TvShowEpguTip);
                CollapseTextView(tv, tipShowTv, textView);
            }
        }

        /// <summary>
        /// Lifts the line limit, measures the text at its current width to get its full height,
        /// then animates from the current height to that height over 600 ms.
        /// </summary>
        void ExpandTextView(TextView tv, global::Android.Views.View tipShowTv, global::Android.Views.View tipHideTv)
        {
            // Set first so the layout passes caused by the change of max lines do not alter tip
            // visibility.
            _manualExpand = true;
            Utils.SetBooleanVisibility(tipShowTv, false);
            Utils.SetBooleanVisibility(tipHideTv, true);

            var startHeight = tv.MeasuredHeight;
            // short.MaxValue acts as no line limit.
            tv.SetMaxLines(short.MaxValue);
            // Width is fixed to the current width so wrapping matches the screen; the unspecified
            // height lets the text report its full height.
            tv.Measure(global::Android.Views.View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly), global::Android.Views.View.MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));
            var endHeight = tv.MeasuredHeight;
            var slider = SlideAnimatorHelper.SlideAnimator(tv, startHeight, endHeight);
            slider.SetDuration(600);
            // The comment's FrameLayout is passed as sender, so the scroll targets the item
            // holding the comment.
            slider.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent as FrameLayout, null);
            slider.Start();
        }

        private void CollapseTextView(TextView tv, global::Android.Views.View tipShowTv, global::Android.Views.View tipHideTv)
        {
            _manualExpand = true;
            Utils.SetBooleanVisibility(tipShowTv, true);
            Utils.SetBooleanVisibility(tipHideTv, false);
            var startHeight = tv.MeasuredHeight;
            // Measuring after restoring TextMaxLines gives the collapsed height; a 12-line comment
            // animates from its 12-line height down to 5 lines.
            tv.SetMaxLines(TextMaxLines);
            tv.Measure(global::Android.Views.View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly), global::Android.Views.View.MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));
            var endHeight = tv.MeasuredHeight;
            var slider = SlideAnimatorHelper.SlideAnimator(tv, startHeight, endHeight);
            slider.SetDuration(600);
            slider.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent as FrameLayout, null);
            slider.Start();
        }

        void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            // Clears the animation flag.
            _manualExpand = false;
            if (sender is global::Android.Views.View)
            {
                global::Android.Views.View view = sender as global::Android.Views.View;
                // Only a view inside a ScrollView is scrolled.
                var scrollableParent = view.FindParentByType<ScrollView>();
                if (scrollableParent != null)
                {
                    view.Invalidate();
                    var top = view.RootView;
                    int[] topLocation = new int[2];
                    view.GetLocationInWindow(topLocation);

                    int[] scrollLocation = new int[2];
                    top.GetLocationInWindow(scrollLocation);
                    // The view's window y minus the root view's window y; a view at 900 with the
                    // root at 0 scrolls the ScrollView to y 900.
                    int distance = (topLocation[1] - scrollLocation[1]);

                    scrollableParent.SmoothScrollTo(0, distance);
                }
            }
        }

        public string ThreadFolder { get; set; }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Adds the order details menu, which holds the Headse item handled below.
            inflater.Inflate(Resource.Menu.order_details_menu, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.Headse)
            {
                // Runs the view model's HeadsetCommand with no parameter; the base handler still
                // runs afterwards.
                ViewModel.HeadsetCommand.Execute(null);
            }
            return base.OnOptionsItemSelected(item);
        }

        public bool IntentCalled { get; set; }
    }
}
