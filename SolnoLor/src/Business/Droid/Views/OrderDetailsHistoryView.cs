/*
 * Shows an order's status history as an MvvmCross fragment whose rows carry comments that can be
 * expanded and collapsed. When the view model raises OnDataLoaded, each child row of RootLayout is
 * paired by index with an OrderStatuses entry. The row gets its HTML comment text, and its show
 * and hide tips are wired to click handlers. Layout passes hide the show tip of any comment
 * shorter than TextMaxLines lines, except while _manualExpand is set by an expand or collapse.
 * After each animation the enclosing ScrollView is smoothly scrolled toward the row, and the
 * options menu forwards its call item to the view model's HeadsetCommand.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;
using Net.Braremex.Htmlspanner;
using Android.Animation;
using Android.App;
using static Android.Views.View;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Shown inside the RootViewModel host's content_frame, pushed onto the back stack so Back
    /// returns to the previous screen, and marked as cacheable.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(OrderDetailsHistoryViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class OrderDetailsHistoryView : BusyCapableMvxFragment<OrderDetailsHistoryViewModel>, IOnLayoutChangeListener
    {
        /// <summary>
        /// Filled by Cheeseknife.Bind in OnCreateView; each of its children is one status row.
        /// </summary>
        [BindView(Resource.Id.rootLayout)] protected MvxLinearLayout RootLayout;

        /// <summary>
        /// Line cap for a collapsed comment, and the threshold below which OnLayoutChange hides the
        /// show tip.
        /// </summary>
        private static int TextMaxLines = 5;
        /// <summary>
        /// True from the start of an expand or collapse until its animation ends, so OnLayoutChange
        /// ignores the layout passes caused by the changing height.
        /// </summary>
        private bool _manualExpand;

        private string _threadFolder;
        public string ThreadFolder
        {
            get => _threadFolder;
            set
            {
                if (_threadFolder != value)
                {
                    _threadFolder = value;
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated through the MvvmCross binding inflater so the layout's bindings attach to
            // ViewModel; the view returned by base is replaced by this one.
            view = this.BindingInflate(Resource.Layout.view_order_details, null);
            base.HasOptionsMenu = true;
            // Binding has to follow inflation because the BindView fields are looked up in this
            // view; if it fails, RootLayout stays null, which ViewModel_OnDataLoaded checks for.
            Cheeseknife.Bind(this, view);
            return view;

        }        

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.order_details_menu, menu);
        }

        public bool IntentCalled { get; set; } = false;

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // The subscription is made once the view model exists and is removed again in
            // OnDestroy.
            this.ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        public override void OnDestroy()
        {
            // Unsubscribing keeps the view model from calling into a destroyed fragment.
            this.ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
            base.OnDestroy();
        }

        void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            if (this.RootLayout == null)
                return;
            // Child i is treated as the row for OrderStatuses[i], so OrderStatuses must hold at
            // least ChildCount entries.
            for (int i = 0; i < RootLayout.ChildCount; i++)
            {
                var child = RootLayout.GetChildAt(i);

                if (ViewModel.OrderStatuses[i].HasComment)
                {
                    var tvExpandable = child?.FindViewById<TextView>(Resource.Id.tvExpandable);
                    // The listener lets OnLayoutChange decide, once the text has been laid out and
                    // LineCount is known, whether the show tip is needed.
                    tvExpandable.AddOnLayoutChangeListener(this);                  

                    // HtmlSpanner turns the comment's HTML into styled spans for the TextView.
                    tvExpandable.TextFormatted = new HtmlSpanner().FromHtml(ViewModel.OrderStatuses[i].Comment);
                }

                var departmentShowTv = child?.FindViewById<TextView>(Resource.Id.department_show_tip_tv);
                var departmentHideTv = child?.FindViewById<TextView>(Resource.Id.department_hide_tip_tv);

                // The same two handlers serve every row; they find their row's views through the
                // clicked tip's parents.
                departmentShowTv.Click += DepartmentShowTipClick;
                departmentHideTv.Click += DepartmentHideTipClick;

                // The EPGU comment follows the same pattern as the department comment, using its
                // own text view and tips.
                if (ViewModel.OrderStatuses[i].HasEpguComment)
                {
                    var tvExpandableEpgu = child?.FindViewById<TextView>(Resource.Id.tvExpandable_epgu);
                    tvExpandableEpgu.AddOnLayoutChangeListener(this);

                    tvExpandableEpgu.TextFormatted = new HtmlSpanner().FromHtml(ViewModel.OrderStatuses[i].EpguComment.Comment);
                }

                var epguShowTv = child?.FindViewById<TextView>(Resource.Id.epgu_show_tip_tv);
                var epguHideTv = child?.FindViewById<TextView>(Resource.Id.epgu_hide_tip_tv);

                epguShowTv.Click += EpguShowTip_Click;
                epguHideTv.Click += EpguHideTip_Click;

                TextView tvDepartment = child?.FindViewById<TextView>(Resource.Id.tvDepartment);
                // The heading is only replaced when a structure name exists; otherwise the
                // layout's own text stays.
                if (!string.IsNullOrEmpty(ViewModel?.OrderDetails?.StateStructureName))
                    tvDepartment?.SetText($"Документы от {ViewModel.OrderDetails.StateStructureName}:", TextView.BufferType.Normal);
            }
        }

        /// <summary>
        /// Runs after every layout of a registered comment text view and hides that comment's show
        /// tip when the whole text already fits.
        /// </summary>
        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            if(_manualExpand)
                return;
            if(!(v is TextView tv))
                return;
            // With TextMaxLines at 5, a comment laid out in 3 lines hides the show tip, while one
            // laid out in 7 lines keeps it.
            if(tv.LineCount >= TextMaxLines)
                return;

            // Any other registered TextView is handled as the EPGU comment, since
            // tvExpandable_epgu is the only other view this class registers.
            if (tv.Id == Resource.Id.tvExpandable)
            {
                Utils.SetBooleanVisibility((tv.Parent as FrameLayout).FindViewById<TextView>(Resource.Id.department_show_tip_tv), false);
            }
            else
            {
                Utils.SetBooleanVisibility((tv.Parent as FrameLayout).FindViewById<TextView>(Resource.Id.epgu_show_tip_tv), false);
            }
        }

        void DepartmentShowTipClick(object sender, EventArgs e)
        {
            if (sender is TextView tv)
            {                
                // The show tip is expected to share a FrameLayout with the comment text.
                var text = ((tv.Parent as FrameLayout).FindViewById<TextView>(Resource.Id.tvExpandable));
                // The hide tip is found one level higher, in the LinearLayout that contains that
                // FrameLayout.
                TextView departmentHideTv = (((tv.Parent as FrameLayout).Parent as LinearLayout).FindViewById<TextView>(Resource.Id.department_hide_tip_tv));

                ExpandTextView(text, tv, departmentHideTv);
            }
        }

        void DepartmentHideTipClick(object sender, EventArgs e)
        {
            if (sender is TextView tv)
            {
                // The hide tip's parent LinearLayout is searched for both the text and the show
                // tip, because FindViewById also looks through nested children.
                var text = ((tv.Parent as LinearLayout).FindViewById<TextView>(Resource.Id.tvExpandable));
                var departmentShowTv = ((tv.Parent as LinearLayout).FindViewById<TextView>(Resource.Id.department_show_tip_tv));

                CollapseTextView(text, departmentShowTv, tv);
            }
        }

        void EpguShowTip_Click(object sender, EventArgs e)
        {
            if (sender is TextView tv)
            {
                var text = ((tv.Parent as FrameLayout).FindViewById<TextView>(Resource.Id.tvExpandable_epgu));
                TextView epguHideTip = (((tv.Parent as FrameLayout).Parent as LinearLayout).FindViewById<TextView>(Resource.Id.epgu_hide_tip_tv));

                ExpandTextView(text, tv, epguHideTip);
            }
        }

        void EpguHideTip_Click(object sender, EventArgs e)
        {
            if (sender is TextView tv)
            {
                var text = ((tv.Parent as LinearLayout).FindViewById<TextView>(Resource.Id.tvExpandable_epgu));
                var epguShowTip = ((tv.Parent as LinearLayout).FindViewById<TextView>(Resource.Id.epgu_show_tip_tv));

                CollapseTextView(text, epguShowTip, tv);
            }
        }

        /// <summary>
        /// Swaps the tips, then animates the text from its current height to the height of its full
        /// text.
        /// </summary>
        private void ExpandTextView(TextView tv, View tipShowTv, View tipHideTv)
        {
            _manualExpand = true;
            Utils.SetBooleanVisibility(tipShowTv, false);
            Utils.SetBooleanVisibility(tipHideTv, true);
            
            // The collapsed height is read before the line cap is lifted, so the animation starts
            // from what is on screen.
            int startHeight = tv.MeasuredHeight;
            // Int16.MaxValue (32767) lines lifts the cap in practice.
            tv.SetMaxLines(Int16.MaxValue);
            // Measuring at the current exact width keeps the wrapping the same as on screen, while
            // an unspecified height lets the measured height grow to fit every line.
            tv.Measure(MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
                MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            int endHeight = tv.MeasuredHeight;

            // The animator gets both measured heights and runs for 600 ms.
            ValueAnimator animator = SlideAnimatorHelper.SlideAnimator(tv, startHeight, endHeight);
            animator.SetDuration(600);
            // The text's FrameLayout is passed as the sender so the scroll targets that row's
            // frame; the null event args are not read.
            animator.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent as FrameLayout, null);
            animator.Start();
        }

        /// <summary>
        /// Mirrors ExpandTextView but puts TextMaxLines back, so the end height is that of the
        /// first five lines.
        /// </summary>
        private void CollapseTextView(TextView tv, View tipShowTv, View tipHideTv)
        {
            _manualExpand = true;
            Utils.SetBooleanVisibility(tipShowTv, true);
            Utils.SetBooleanVisibility(tipHideTv, false);

            int startHeight = tv.MeasuredHeight;
            tv.SetMaxLines(TextMaxLines);
            tv.Measure(MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
                MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            int endHeight = tv.MeasuredHeight;

            ValueAnimator animator = SlideAnimatorHelper.SlideAnimator(tv, startHeight, endHeight);
            animator.SetDuration(600);
            animator.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent as FrameLayout, null);
            animator.Start();
        }

        #region Slider Smooth Scroll to View bottom on animation end

        /// <summary>
        /// Ends the manual expand or collapse state and scrolls the nearest ScrollView ancestor of
        /// the sender toward it.
        /// </summary>
        private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // Cleared before anything else, so later layout passes are judged by OnLayoutChange
            // again.
            _manualExpand = false;
            if (sender is View)
            {
                var hiddenScreenSpace = (sender as View)
                    .FindParentByType<ScrollView>();
                

                // With no ScrollView ancestor, only the flag reset takes effect.
                if (hiddenScreenSpace != null)
                {
                    var view = (sender as View);
                    view.Invalidate();

                    // Get the root view
                    var rootView = view.RootView;

                    // Get the view's location relative to the window
                    var locationOnScreen = new int[2];
                    // For example, a frame whose top is at window y 1400 and a root view at y 0
                    // give relativeTopPos 1400, which is passed to SmoothScrollTo.
                    view.GetLocationInWindow(locationOnScreen);

                    // Get the root view's location relative to the window
                    var rootViewLocationOnScreen = new int[2];
                    rootView.GetLocationInWindow(rootViewLocationOnScreen);

                    // Calculate view's relative Y value
                    var relativeTopPos = locationOnScreen[1] - rootViewLocationOnScreen[1];

                    // Scroll to the view's Y position
                    hiddenScreenSpace.SmoothScrollTo(0, relativeTopPos);

                }
                
            }                    
        }

        #endregion

        /// <summary>
        /// The call item runs HeadsetCommand without a parameter.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_order_details_call_to_admin:
                    ViewModel.HeadsetCommand.Execute(null);
                    break;
            }
            // Base handling runs for every item, including the call item.
            return base.OnOptionsItemSelected(item);
        }
    }
}
