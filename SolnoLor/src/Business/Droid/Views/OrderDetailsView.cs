/*
 * Shows one order's details: a status date, two expandable comment texts (department and an HTML
 * Epgu comment) and a payment list. On OnDataLoaded, or on resume when data is already loaded,
 * SetDate fills the date and PrepareExpandViews measures each comment, caps it at TextMaxLines
 * lines and hides its show link when it is shorter. The show and hide links animate a text between
 * its capped and full height, then scroll the enclosing ScrollView to it. Layout changes also hide
 * a show link when its text is under the cap, except during an expansion, which _manualExpand
 * marks. Payments reach OrderPaymentAdapter from OrderPayments.
 */
namespace SolnoLor.Business.Droid.Views
{
    using System;
    using System.Linq;
    using Android.Animation;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V7.Widget;
    using Android.Text.Method;
    using Android.Views;
    using Android.Widget;
    using CheeseBind;
    using Extensions;
    using Extensions.Adapters;
    using Extensions.ClassExts;
    using Helpers.AnimatorHelpers;
    using Net.Braremex.Htmlspanner;
    using Net.Braremex.Htmlspanner.Handlers;
    using Net.Braremex.Htmlspanner.Handlers.Attributes;
    using Net.Braremex.Htmlspanner.Style;
    using Common.ViewModels;
    using Common.ViewModels.Base;
    using Common.ViewModels.Orders;
    using Android.Text;
    using Business.Droid.Extensions.HtmlSpannerExts;
    using MvvmCross.Droid.Shared.Attributes;
    using Common;
    using MvvmCross.Binding.Droid.BindingContext;

    /// <summary>
    /// Hosted in RootViewModel's content_frame, added to the back stack and marked cacheable; the
    /// class is itself the layout-change listener for both comment texts and the root view.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false,
        AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(OrderDetailsViewModel))]
    [Register("solnolor.business.droid.views.OrderDetailsView")]
    public class OrderDetailsView : Base.BusyCapableMvxFragment<OrderDetailsViewModel>, Android.Views.View.IOnLayoutChangeListener
    {
        public override bool ReplaceFragment { get { return true; } }

        /// <summary>
        /// Line count both comment texts collapse to; a text that measures fewer lines than this (0
        /// to 4) keeps its show link hidden.
        /// </summary>
        private static int TextMaxLines = 5;

        [BindView(Resource.Id.stateDateTextView)]
        protected TextView StatusDate{ get;set; }

        [BindView(Resource.Id.departmentPartTextView)]
        protected TextView DepartmentText { get; set; }

        [BindView(Resource.Id.showLinkTipTextView)]
        protected TextView DepartmentShowTip { get; set; }

        [BindView(Resource.Id.closeLinkTipTextView)]
        protected View DepartmentHideTip { get; set; }

        [BindView(Resource.Id.epguPartTextView)]
        protected TextView EpguText { get; set; }

        [BindView(Resource.Id.showLinkTipTextView2)]
        protected TextView EpguShowTip { get; set; }

        [BindView(Resource.Id.closeLinkTipTextView2)]
        protected View EpguHideTip { get; set; }

        /// <summary>
        /// True from the start of an expand animation until its end callback; while set,
        /// OnLayoutChange leaves the show links alone, so the layout passes caused by the animation
        /// do not touch them.
        /// </summary>
        private bool _manualExpand;

        [BindView(Resource.Id.paymentDetailsRecyclerView)]
        protected RecyclerView OrderPaymentRecycler { get; set; }

        private OrderPaymentAdapter _orderPaymentsAdapter;
        /// <summary>
        /// Turns the Epgu comment HTML into styled text; it is created per view, with the custom p,
        /// li and span handlers registered below.
        /// </summary>
        private HtmlSpanner _spanner;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated through the binding context so that its bindings attach to
            // this fragment's view model; Cheeseknife.Bind then fills the BindView properties,
            // which every later line in this method uses.
            var view = this.BindingInflate(Resource.Layout.order_details_view, null);
            Cheeseknife.Bind(this, view);

            // Without this, OnCreateOptionsMenu is not called and the headset menu is not added.
            HasOptionsMenu = true;
            _spanner = new HtmlSpanner();

            // Paragraphs pass through a chain of handlers, each wrapping the next: border, style
            // attribute and alignment handling around a styled-text handler whose base style adds
            // a bottom margin of 0.4 em to each paragraph.
            var paraghaphHandler = new BorderAttributeHandler(
                new StyleAttributeHandler(
                    new AlignmentAttributeHandler(
                        new StyledTextHandler(
                            new Net.Braremex.Htmlspanner.Style.Style().SetMarginBottom(new StyleValue(0.4f, StyleValue.Unit.Em))))));

            _spanner.RegisterHandler("p", paraghaphHandler);
            _spanner.RegisterHandler("li", new CustomListItemHandler());

            // The custom span handler is registered only on phones; on other devices no span
            // handler is registered here.
            if (AppCondition.Instance.IsPhone)
            {
                _spanner.RegisterHandler("span", new CustomSpanHandler());
            }

            var layoutManager = new RecyclerViewFixLayoutManager(ParentActivity);
            OrderPaymentRecycler.SetLayoutManager(layoutManager);

            _orderPaymentsAdapter = new OrderPaymentAdapter(this.ViewModel, this.BindingContext as MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext);
            OrderPaymentRecycler.SetAdapter(_orderPaymentsAdapter);

            var divider = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            divider.SetDrawable(Activity.Resources.GetDrawable(Resource.Drawable.dividerItemDecarationDrawable));
            OrderPaymentRecycler.AddItemDecoration(divider);

            // Fills in payments that are already present at creation; later changes to
            // OrderPayments arrive through ViewModel_PropertyChanged. A null or empty list leaves
            // the adapter untouched.
            if (this.ViewModel?.OrderPayments?.Any() ?? false)
            {
                if (_orderPaymentsAdapter != null)
                {
                    _orderPaymentsAdapter.Items = this.ViewModel.OrderPayments;
                }
            }

            this.DepartmentShowTip.Click += DepartmentShowTipClick;
            this.DepartmentHideTip.Click += DepartmentHideTipClick;

            this.EpguShowTip.Click += EpguShowTip_Click;
            this.EpguHideTip.Click += EpguHideTip_Click;

            // The root view is registered too, but OnLayoutChange acts only on TextView senders.
            this.DepartmentText.AddOnLayoutChangeListener(this);
            this.EpguText.AddOnLayoutChangeListener(this);

            view.AddOnLayoutChangeListener(this);

            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.headsetMenu, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_headset)
            {
                // The base handler still runs afterwards for every item, this one included.
                ViewModel.HeadsetCommand.Execute(null);
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Detaches the click and layout handlers added in OnCreateView, so the bound views no
            // longer call into this fragment.
            this.DepartmentShowTip.Click -= DepartmentShowTipClick;
            this.DepartmentHideTip.Click -= DepartmentHideTipClick;

            this.EpguShowTip.Click -= EpguShowTip_Click;
            this.EpguHideTip.Click -= EpguHideTip_Click;

            this.DepartmentText.RemoveOnLayoutChangeListener(this);
            this.EpguText.RemoveOnLayoutChangeListener(this);
        }

        private void EpguShowTip_Click(object sender, EventArgs e) => ExpandTextView(EpguText, EpguShowTip, EpguHideTip);
        private void EpguHideTip_Click(object sender, EventArgs e) => CollapseTextView(EpguText, EpguShowTip, EpguHideTip);

        private void DepartmentShowTipClick(object sender, EventArgs e) => ExpandTextView(DepartmentText, DepartmentShowTip, DepartmentHideTip);
        private void DepartmentHideTipClick(object sender, EventArgs e) => CollapseTextView(DepartmentText, DepartmentShowTip, DepartmentHideTip);

        /// <summary>
        /// Expands a comment to its full height. It marks _manualExpand, swaps the show link for
        /// the hide link, remeasures the text at its current width with no line cap, and animates
        /// its height from the capped measurement to the full one. For example, a text capped at 5
        /// lines and 100 px high whose content is 12 lines of 20 px measures 240 px, so it slides
        /// from 100 to 240 px over 600 ms.
        /// </summary>
        private void ExpandTextView(Android.Widget.TextView tv, Android.Views.View tipShowTv, Android.Views.View tipHideTv)
        {
            _manualExpand = true;
            Utils.SetBooleanVisibility(tipShowTv, false);
            Utils.SetBooleanVisibility(tipHideTv, true);

            var previousHeight = tv.MeasuredHeight;
            // short.MaxValue (32767) lines acts as no limit.
            tv.SetMaxLines(short.MaxValue);
            // An exact width keeps the wrapping identical to the on-screen layout; an unspecified
            // height lets the text report its full height.
            tv.Measure(View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
                View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            var newHeight = tv.MeasuredHeight;

            var animation = SlideAnimatorHelper.SlideAnimator(tv, previousHeight, newHeight);
            animation.SetDuration(600);
            var parentFrame = tv.Parent as FrameLayout;
            // parentFrame is null when the text's parent is not a FrameLayout, and in that case
            // the end callback skips scrolling.
            animation.AnimationEnd += (s, e) => OnSliderAnimationEnd(parentFrame, null);

            animation.Start();
        }

        /// <summary>
        /// Mirror of ExpandTextView that shrinks the text back to TextMaxLines lines. It does not
        /// set _manualExpand, so layout changes during the collapse still reach OnLayoutChange.
        /// </summary>
        private void CollapseTextView(Android.Widget.TextView tv, Android.Views.View tipShowTv, Android.Views.View tipHideTv)
        {
            Utils.SetBooleanVisibility(tipShowTv, true);
            Utils.SetBooleanVisibility(tipHideTv, false);

            var previousHeight = tv.MeasuredHeight;
            tv.SetMaxLines(TextMaxLines);
            tv.Measure(View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
                View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            var newHeight = tv.MeasuredHeight;
            var animation = SlideAnimatorHelper.SlideAnimator(tv, previousHeight, newHeight);
            animation.SetDuration(600);
            var parentFrame = tv.Parent as FrameLayout;
            animation.AnimationEnd += (s, e) => OnSliderAnimationEnd(parentFrame, null);

            animation.Start();
        }

        /// <summary>
        /// Runs when either slide animation ends. It clears _manualExpand, then, if the sender is a
        /// view inside a ScrollView, smooth-scrolls that ScrollView to the view's vertical offset
        /// from the root view.
        /// </summary>
        void OnSliderAnimationEnd(object sender, global::Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            _manualExpand = false;
            if (sender is View)
            {
                var view = sender as View;
                var parentScroll = view.FindParentByType<ScrollView>();
                if (parentScroll != null)
                {
                    view.Invalidate();
                    var root = view.RootView;
                    var viewWindowLocation = new int[2];
                    view.GetLocationInWindow(viewWindowLocation);
                    var rootWindowLocation = new int[2];
                    {
                        root.GetLocationInWindow(rootWindowLocation);
                        // To get a Y value of zero on the Root layout 
                        // the way it worked in 4.X due to windows adjustments
                    }

                    // This is the distance from the root view's top to the view's top in window
                    // coordinates; for example, a view at 640 and a root at 80 give an absolute
                    // scroll target of 560.
                    int scrollY = viewWindowLocation[1] - rootWindowLocation[1];
                    parentScroll.SmoothScrollTo(0, scrollY);
                }
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Both notifications feed SetDate and PrepareExpandViews; payments also update through
            // PropertyChanged.
            this.ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Routes view-model changes: a new OrderDetails or LastStatus reformats the date, and a
        /// new OrderPayments list replaces the adapter's items. Other property names are ignored.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "OrderDetails":
                case "LastStatus":
                    {
                        SetDate();
                    }
                    break;
                case "OrderPayments":
                    {
                        if (_orderPaymentsAdapter != null)
                        {
                            _orderPaymentsAdapter.Items = this.ViewModel.OrderPayments;
                        }
                    }
                    break;
            }
        }

        void ViewModel_OnDataLoaded(object sender, System.EventArgs e)
        {
            SetDate();
            // The comments need the loaded LastStatus to decide on links and HTML, so they are
            // prepared only after loading.
            PrepareExpandViews();
        }

        /// <summary>
        /// Writes the date only when both OrderDetails and LastStatus are present, because the
        /// formatter takes both; otherwise the previous text stays.
        /// </summary>
        private void SetDate()
        {
            if (this.ViewModel?.OrderDetails != null
                && this.ViewModel?.LastStatus != null)
            {
                this.StatusDate.Text = Converters.OrderStatusDateStringConverter.FormatHistoryDate(this.ViewModel.OrderDetails, this.ViewModel.LastStatus);
            }
        }

        /// <summary>
        /// Sets up both comment texts. It enables tappable links when the status has the matching
        /// comment, measures the text at its current width to get its LineCount, hides the show
        /// link when that count is below TextMaxLines, and only then applies the line cap.
        /// </summary>
        private void PrepareExpandViews()
        {
            if (this.ViewModel.LastStatus?.HasComment ?? false)
            {
                // LinkMovementMethod makes links in the text respond to taps.
                this.DepartmentText.MovementMethod = LinkMovementMethod.Instance;
                this.DepartmentText.Clickable = true;
            }
            this.DepartmentText.Measure(View.MeasureSpec.MakeMeasureSpec(this.DepartmentText.Width, MeasureSpecMode.Exactly),
            View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));

            if (this.DepartmentText.LineCount < TextMaxLines)
            {
                Utils.SetBooleanVisibility(this.DepartmentShowTip, false);
            }
            this.DepartmentText.SetMaxLines(TextMaxLines);

            if (this.ViewModel.LastStatus?.HasEpguComment ?? false)
            {
                this.EpguText.MovementMethod = LinkMovementMethod.Instance;
                this.EpguText.Clickable = true;
                // Carriage returns and line feeds are stripped before parsing, so line breaks in
                // the displayed comment come only from the HTML markup.
                this.EpguText.TextFormatted = _spanner.FromHtml(ViewModel.LastStatus.EpguComment.Comment.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace(System.Environment.NewLine, string.Empty));
            }
            this.EpguText.Measure(View.MeasureSpec.MakeMeasureSpec(EpguText.Width, MeasureSpecMode.Exactly),
            View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            if (this.EpguText.LineCount < TextMaxLines)
            {
                Utils.SetBooleanVisibility(this.EpguShowTip, false);
            }
            this.EpguText.SetMaxLines(TextMaxLines);
        }

        public override void OnResume()
        {
            base.OnResume();
            PrepareTitle();
            HideKeyboard();

            // Covers data that finished loading before this resume by repeating the same setup
            // ViewModel_OnDataLoaded performs.
            if (this.ViewModel.IsDataLoaded)
            {
                SetDate();
                PrepareExpandViews();
            }
        }

        #region IOnLayoutChangeListener

        /// <summary>
        /// While no expansion is running, any comment text that lays out with fewer than
        /// TextMaxLines lines gets its show link hidden; any TextView other than the department
        /// text is treated as the Epgu text.
        /// </summary>
        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            if (!_manualExpand)
            {
                var tv = v as TextView;
                if (tv != null && tv.LineCount < TextMaxLines)
                {
                    if (tv.Id == Resource.Id.departmentPartTextView)
                    {
                        Utils.SetBooleanVisibility(DepartmentShowTip, false);
                    }
                    else
                    {
                        Utils.SetBooleanVisibility(EpguShowTip, false);
                    }
                }
            }
        }
        #endregion
    }
}
