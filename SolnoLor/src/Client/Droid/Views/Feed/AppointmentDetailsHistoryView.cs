/*
 * Shows an appointment's history comment clipped to a few lines, with a "show" tip that grows the
 * text to full height and a "hide" tip that shrinks it back, both animated. Views are bound in
 * OnCreateView, and the click and layout listeners are attached there and removed in OnDestroy.
 * PrepareExpandViews runs either at once, if the view model's data is already loaded, or later
 * from the view model's OnDataLoaded event. The _manualExpand flag stops OnLayoutChange from
 * hiding the show tip while an expand animation runs. After either animation ends, the enclosing
 * ScrollView is scrolled to the comment's container.
 */
using Android.Animation;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Entities.Extensions;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Feed
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(AppointmentDetailsHistoryViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class AppointmentDetailsHistoryView : BusyCapableMvxFragment<AppointmentDetailsHistoryViewModel>, View.IOnLayoutChangeListener
    {
        #region Controls

        /// <summary>
        /// Line limit for the collapsed comment, and also the threshold below which no show tip is
        /// needed.
        /// </summary>
        static int TextMaxLines = 5;

        [BindView(Resource.Id.appointment_history_comment_text)]
        protected TextView CommentText { get; set; }

        [BindView(Resource.Id.appointment_history_comment_show_tip)]
        protected TextView CommentShowTip { get; set; }

        [BindView(Resource.Id.appointment_history_comment_hide_tip)]
        protected View CommentHideTip { get; set; }
        #endregion

        /// <summary>
        /// Set when an expand starts and cleared when any slide animation ends; while set, layout
        /// changes leave the show tip alone.
        /// </summary>
        bool _manualExpand;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Cheeseknife.Bind must run before AddListeners, because AddListeners dereferences
            // CommentShowTip and CommentHideTip without null checks.
            View view = this.BindingInflate(Resource.Layout.appointment_details_history_view, null);
            Cheeseknife.Bind(this, view);

            HasOptionsMenu = true;

            AddListeners();

            // Handles a view model whose data was loaded before this view was created, since the
            // OnDataLoaded event will not fire again; otherwise the event handler does this.
            if (ViewModel?.IsDataLoaded ?? false)
                PrepareExpandViews();

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Removed again in OnDestroy so the view model does not keep calling into a destroyed
            // fragment.
            ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
        }

        void ViewModelOnOnDataLoaded(object sender, System.EventArgs e)
        {
            PrepareExpandViews();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            RemoveListeners();
            ViewModel.OnDataLoaded -= ViewModelOnOnDataLoaded;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.appointment_details_history_menu, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The drive menu item runs HeadsetCommand; the base handler is still called for every
            // item.
            if (item.ItemId == Resource.Id.menu_appointment_history_drive)
                ViewModel.HeadsetCommand.Execute(null);
            return base.OnOptionsItemSelected(item);
        }

        #region ExpandTextViews
        void AddListeners()
        {
            CommentShowTip.Click += DepartmentShowTipClick;
            CommentHideTip.Click += DepartmentHideTipClick;
            CommentText?.AddOnLayoutChangeListener(this);
        }

        void RemoveListeners()
        {
            // Unlike AddListeners, every view is null-checked here, so teardown works even if
            // binding left a view unset.
            if (CommentShowTip != null)
                CommentShowTip.Click -= DepartmentShowTipClick;
            if (CommentHideTip != null)
                CommentHideTip.Click -= DepartmentHideTipClick;
            CommentText?.RemoveOnLayoutChangeListener(this);
        }

        void DepartmentShowTipClick(object sender, System.EventArgs e)
        {
            ExpandTextView(CommentText, CommentShowTip, CommentHideTip);
        }

        void DepartmentHideTipClick(object sender, System.EventArgs e)
        {
            CollapseTextView(CommentText, CommentShowTip, CommentHideTip);
        }

        void ExpandTextView(TextView tv, View tipShowTv, View tipHideTv)
        {
            _manualExpand = true;
            Utils.SetBooleanVisibility(tipShowTv, false);
            Utils.SetBooleanVisibility(tipHideTv, true);

            // Start height is the current clipped height; the line limit is then lifted and the
            // view remeasured at its fixed width with unbounded height. For example, 5 lines of
            // 40px give 200, and 12 lines give an end height of 480 to animate toward over 600 ms.
            int startHeight = tv.MeasuredHeight;
            tv.SetMaxLines(short.MaxValue);
            tv.Measure(View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            int endHeight = tv.MeasuredHeight;

            ValueAnimator valueAnimator = SlideAnimatorHelper.SlideAnimator(tv, startHeight, endHeight);
            valueAnimator.SetDuration(600);

            // Passes the text view's parent, not the animator, so the end handler can scroll that
            // container into view.
            valueAnimator.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent, null);
            valueAnimator.Start();
        }

        void CollapseTextView(TextView tv, View tipShowTv, View tipHideTv)
        {
            Utils.SetBooleanVisibility(tipShowTv, true);
            Utils.SetBooleanVisibility(tipHideTv, false);

            // The line limit is restored before remeasuring, so finalHeight is the height of
            // TextMaxLines lines and the animation shrinks toward it.
            int initialHeight = tv.MeasuredHeight;
            tv.SetMaxLines(TextMaxLines);
            tv.Measure(View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            int finalHeight = tv.MeasuredHeight;

            ValueAnimator valueAnimator = SlideAnimatorHelper.SlideAnimator(tv, initialHeight, finalHeight);
            valueAnimator.SetDuration(600);

            valueAnimator.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent, null);
            valueAnimator.Start();
        }

        void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            _manualExpand = false;
            if (sender != null)
            {
                // The sender is the text view's parent; nothing is scrolled unless it sits inside
                // a ScrollView.
                var frame = (View)sender;
                var scroll = frame.FindParentByType<ScrollView>();
                if (scroll != null)
                {
                    frame.Invalidate();
                    View rootView = frame.RootView;
                    var relativePoint = new int[2];
                    frame.GetLocationInWindow(relativePoint);
                    var rootRelativePoint = new int[2];
                    rootView.GetLocationInWindow(rootRelativePoint);
                    // The container's window Y minus the root view's window Y gives its offset
                    // within the root. For example, 600 − 72 = 528 is the scroll target.
                    var distance = relativePoint[1] - rootRelativePoint[1];
                    scroll.SmoothScrollTo(0, distance);
                }
            }
        }

        void PrepareExpandViews()
        {
            // Link movement makes links inside a non-empty comment respond to taps.
            if (ViewModel?.TextComment.HasValue() == true)
            {
                CommentText.MovementMethod = LinkMovementMethod.Instance;
                CommentText.Clickable = true;
            }

            // Measures at the current width so LineCount reflects the wrapped text. At
            // TextMaxLines lines or fewer, nothing is hidden, so the show tip is removed before
            // the clip is applied.
            CommentText.Measure(View.MeasureSpec.MakeMeasureSpec(CommentText.Width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(ViewGroup.LayoutParams.WrapContent, MeasureSpecMode.Unspecified));
            if (CommentText.LineCount <= TextMaxLines)
                Utils.SetBooleanVisibility(CommentShowTip, false);

            CommentText.SetMaxLines(TextMaxLines);
        }

        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            // Rechecks after later layout passes, when the text or width may have changed, but
            // only for the comment view and never during a manual expand.
            if (!_manualExpand)
            {
                var tView = v as TextView;
                if (tView != null && tView.LineCount <= TextMaxLines && tView.Id == Resource.Id.appointment_history_comment_text)
                    Utils.SetBooleanVisibility(CommentShowTip, false);
            }

        }
        #endregion
    }
}
