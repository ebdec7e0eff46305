/*
 * Shows a short bill summary whose discount tip can be expanded, with the pre-discount sum struck
 * through. OnCreateView inflates the bound layout, fills the view fields and wires a tap on the
 * info image to toggle the tip panel. When the panel expands, its animation-end handler finds the
 * enclosing ScrollView and smooth-scrolls to the panel's vertical offset from the window root.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Bill;
using Android.Graphics;
using AnimatorHelpers = SolnoLor.Client.Droid.Helpers.AnimatorHelpers;

namespace SolnoLor.Client.Droid.Views.Payments
{
    /// <summary>
    /// Short bill summary fragment with an expandable discount tip and a struck-through
    /// pre-discount sum.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(BillShortInfoViewModel))]
    [Register("solnolor.client.droid.views.payments.BillShortInfoView")]
    public class BillShortInfoView : BusyCapableMvxFragment<BillShortInfoViewModel>
    {
        [BindView(Resource.Id.SaleInfoView)]
        protected FrameLayout SaleInfoView;

        [BindView(Resource.Id.GibddSaleInfoImage)]
        protected ImageView GibddSaleInfoImage;

        [BindView(Resource.Id.OldSumm)]
        protected RubbleTextView OldSumm;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.BillShortInfoView, null);
            // Fills the BindView fields from the inflated view; this has to run before those
            // fields are used below, or they are still null.
            Cheeseknife.Bind(this, view);

            GibddSaleInfoImage.Click += (sender, e) =>
            {
                SetTipExpandedView(SaleInfoView);
            };

            // OR-ing keeps the existing paint flags and only adds strike-through.
            OldSumm.PaintFlags |= PaintFlags.StrikeThruText;

            return view;
        }

        /// <summary>
        /// Every expand also subscribes the scroll-on-end handler, and every collapse removes it,
        /// so at most one stays attached.
        /// </summary>
        private void SetTipExpandedView(FrameLayout view)
        {
            // Only Gone counts as collapsed; Visible or Invisible both lead to a collapse.
            if (view.Visibility == ViewStates.Gone)
            {
                AnimatorHelpers.TranslateAnimatorHelper.Expand(view, ParentActivity);
                view.AnimationEnd += OnSliderAnimationEnd;
            }
            else
            {
                AnimatorHelpers.TranslateAnimatorHelper.Collapse(view, ParentActivity);
                view.AnimationEnd -= OnSliderAnimationEnd;
            }
        }

        private void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            // The event sender is typed as object, so any sender that is not a View is ignored.
            if (sender is View)
            {
                var senderView = sender as View;
                var scrollView = senderView.FindParentByType<ScrollView>();
                // Without a ScrollView ancestor nothing scrolls.
                if (scrollView != null)
                {
                    senderView.Invalidate();
                    var root = senderView.RootView;
                    int[] xy = new int[2];
                    senderView.GetLocationInWindow(xy);
                    int[] rootXy = new int[2];
                    root.GetLocationInWindow(rootXy);
                    // Window y of the tip minus that of the root, used as the scroll target; it
                    // assumes the scroll view's content starts at the root's top.
                    var y = xy[1] - rootXy[1];

                    // The x target stays 0, so only vertical position changes; for example a tip
                    // at window y 700 under a root at 24 scrolls to 676.
                    scrollView.SmoothScrollTo(0, y);
                }
            }
        }
    }
}
