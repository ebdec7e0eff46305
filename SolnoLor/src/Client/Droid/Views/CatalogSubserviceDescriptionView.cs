/*
 * Builds the subservice description screen of six collapsible sections: how to get the service,
 * payments, time limits, customers, reasons and results. Each section is a title row that opens or
 * closes a slider panel and flips an arrow icon. OnCreateView inflates the bound layout and runs
 * one setup method per section, and each method wires its own click handler through
 * TranslateAnimatorHelper. When an expand animation ends, OnSliderAnimationEnd scrolls the
 * enclosing ScrollView to bring the opened panel to the top of the visible area.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Registers the fragment under two hosts, RootViewModel and UnauthorizedHostViewModel, and
    /// both place it in content_frame. It is added to the back stack so Back returns to the
    /// previous screen, and it is marked cacheable so MvvmCross can keep the instance.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceDescriptionViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceDescriptionViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.CatalogSubserviceDescriptionView")]
    public class CatalogSubserviceDescriptionView : BusyCapableMvxFragment<CatalogSubserviceDescriptionViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call still runs first, but its returned view is replaced by the layout
            // inflated below.
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // Inflating through the MvvmCross binding context connects the layout's bindings to
            // ViewModel. The null parent means the view is not added to container here.
            view = this.BindingInflate(Resource.Layout.fragment_catalog_subservice_description, null);

            // The six setup calls are independent, since each touches only its own title, slider
            // and arrow views.
            SetHowToGetService(view);
            SetPayments(view);
            SetTimeLimits(view);
            SetCustomers(view);
            SetReasons(view);
            SetResults(view);

            return view;
        }

        /// <summary>
        /// Wires the how-to-get-service section. The five setup methods after it repeat this toggle
        /// with their own view ids.
        /// </summary>
        void SetHowToGetService(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_how_to_get_service_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_how_to_get_service_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_how_to_get_service_image);

            titleLayout.Click += delegate
            {
                // Only Gone counts as collapsed, so a Visible or an Invisible slider takes the
                // collapse branch.
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    // The arrow turns up to show the panel is open. AnimationEnd is hooked so that
                    // scrolling waits until the expand animation has finished.
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    // Collapsing only flips the arrow back, and the scroll position is left alone.
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Same toggle as SetHowToGetService, bound to the payments ids.
        /// </summary>
        void SetPayments(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_payments_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_payments_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_payments_image);

            titleLayout.Click += delegate
            {
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Same toggle as SetHowToGetService, bound to the time limits ids.
        /// </summary>
        void SetTimeLimits(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_time_limits_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_time_limits_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_time_limits_image);

            titleLayout.Click += delegate
            {
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Same toggle as SetHowToGetService, bound to the customers ids.
        /// </summary>
        void SetCustomers(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_customers_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_customers_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_customers_image);

            titleLayout.Click += delegate
            {
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Same toggle as SetHowToGetService, bound to the reasons ids.
        /// </summary>
        void SetReasons(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_reasons_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_reasons_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_reasons_image);

            titleLayout.Click += delegate
            {
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Same toggle as SetHowToGetService, bound to the results ids.
        /// </summary>
        void SetResults(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_results_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_results_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_results_image);

            titleLayout.Click += delegate
            {
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Shared by all six sliders, with sender being the slider whose expand animation just
        /// ended. A sender that is not a View, or a slider with no enclosing ScrollView, is
        /// ignored.
        /// </summary>
        void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is View view)
            {
                var scroll = view.FindParentByType<ScrollView>();
                if (scroll is object)
                {
                    // Requests a redraw of the slider before its position is read.
                    view.Invalidate();
                    // Each array receives x at index 0 and y at index 1 in window coordinates, so
                    // the two y values can be subtracted directly.
                    var viewPosition = new int[2];
                    var parentPosition = new int[2];
                    view.GetLocationInWindow(viewPosition);
                    scroll.GetLocationInWindow(parentPosition);
                    // This is relative to the scroll view, plus the current scroll. A slider at y 1200
                    // with the scroll view at 0 and scrolled by 300 asks for content offset 1500, and
                    // the ScrollView clamps any overshoot.
                    var scrollY = viewPosition[1] - parentPosition[1] + scroll.ScrollY;

                    // Scrolls vertically only, with x fixed at 0, and animates the move instead of
                    // jumping.
                    scroll.SmoothScrollTo(0, scrollY);
                }

            }
        }
    }
}
