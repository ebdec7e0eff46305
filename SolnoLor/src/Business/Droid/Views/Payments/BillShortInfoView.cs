/*
 * Shows a bill's short summary and a collapsible fee tip. After inflation and Cheeseknife binding,
 * the old amount gets a strike-through, and tapping the info image toggles the fee panel with an
 * animation. Expanding attaches an animation-end handler that scrolls the enclosing ScrollView
 * toward the panel; collapsing detaches it again.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;

using CheeseBind;

using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Bill;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Views.Payments
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, ViewModelType = typeof(SolnoLor.Common.ViewModels.Bill.BillShortInfoViewModel), IsCacheableFragment = true)]
    [global::Android.Runtime.Register("solnolor.business.droid.views.payments.BillShortInfoView")]
    public class BillShortInfoView : BusyCapableMvxFragment<BillShortInfoViewModel>
    {
        /// <summary>
        /// Filled by Cheeseknife.Bind from the layout id; stays null until OnCreateView has bound
        /// the view.
        /// </summary>
        [BindView(Resource.Id.bill_fee_view)]
        protected FrameLayout SaleInfoView = null;

        [BindView(Resource.Id.bill_amount_short_info_image_view)]
        protected ImageView GibddSaleInfoImage = null;

        [BindView(Resource.Id.bill_amount_old_tv)]
        protected RubbleTextView OldSumm = null;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_bill_short_info, null);
            // Has to come before the Click and PaintFlags lines below, which would otherwise touch
            // null fields.
            Cheeseknife.Bind(this, view);

            GibddSaleInfoImage.Click += (object sender, EventArgs e) =>
            {
                SetTipExpandedView(SaleInfoView);
            };

            // OR adds the strike-through flag and keeps the flags already set on the text view.
            OldSumm.PaintFlags = OldSumm.PaintFlags | global::Android.Graphics.PaintFlags.StrikeThruText;

            return view;
        }

        /// <summary>
        /// Treats Gone as collapsed and any other visibility as expanded. The scroll handler is
        /// added on expand and removed on collapse, so repeated taps keep at most one subscription.
        /// </summary>
        void SetTipExpandedView(FrameLayout view)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                TranslateAnimatorHelper.Expand(view, ParentActivity);
                view.AnimationEnd += OnSliderAnimationEnd;
            }
            else
            {
                TranslateAnimatorHelper.Collapse(view, ParentActivity);
                view.AnimationEnd -= OnSliderAnimationEnd;
            }
        }

        /// <summary>
        /// Scrolls so the expanded view's top lines up, by measuring the view and the window's root
        /// view in window coordinates and taking the difference in y.
        /// </summary>
        void OnSliderAnimationEnd(object sender, global::Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            // The sender is the animated view; a sender that is not a View is ignored.
            if (sender is View)
            {
                var view = sender as View;
                var scrollParent = view.FindParentByType<ScrollView>();
                // With no ScrollView ancestor there is nothing to scroll, and the method does
                // nothing.
                if (scrollParent != null)
                {
                    view.Invalidate();

                    var parentView = view.RootView;
                    var viewLocation = new int[2];
                    view.GetLocationInWindow(viewLocation);
                    var rootViewLocation = new int[2];
                    parentView.GetLocationInWindow(rootViewLocation);
                    // For example, a view at window y 900 under a root at y 75 gives 825, which is
                    // passed as the target scroll offset.
                    var relativeTop = viewLocation[1] - rootViewLocation[1];

                    scrollParent.SmoothScrollTo(0, relativeTop);
                }
            }
        }
    }
}
