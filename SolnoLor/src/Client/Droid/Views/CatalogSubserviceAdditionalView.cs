/*
 * Builds a subservice detail screen of four collapsible sections (procedure title, task order, law
 * acts, organizations). Each section is a tappable title row above a slider panel, with an arrow
 * icon. OnCreateView inflates the bound layout and calls one setup method per section. Each setup
 * method wires a click handler that opens or closes its panel through TranslateAnimatorHelper and
 * flips the arrow. After an expand animation ends, OnSliderAnimationEnd scrolls the enclosing
 * ScrollView so the opened panel's top lines up with the top of the visible area.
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
    /// both place it in content_frame. AddToBackStack lets Back return to the previous screen, and
    /// IsCacheableFragment lets MvvmCross keep the instance for reuse.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceAdditionalViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceAdditionalViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.CatalogSubserviceAdditionalView")]
    public class CatalogSubserviceAdditionalView : BusyCapableMvxFragment<CatalogSubserviceAdditionalViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call still runs before inflation, but the view it returns is replaced by
            // the layout inflated below.
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate goes through the MvvmCross binding context, so bindings declared in
            // the layout attach to ViewModel. With a null parent the view is not added to
            // container here.
            view = this.BindingInflate(Resource.Layout.fragment_subservice_additional, null);

            SetProcedureTitle(view);
            SetTaskOrder(view);
            SetLawActs(view);
            SetOrganizations(view);

            return view;
        }

        /// <summary>
        /// Wires the procedure-title section. The three setup methods after it repeat this toggle
        /// with their own view ids.
        /// </summary>
        void SetProcedureTitle(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_image);

            titleLayout.Click += delegate
            {
                // Only Gone counts as collapsed, so a Visible or an Invisible slider takes the
                // collapse branch.
                if (sliderLayout.Visibility == ViewStates.Gone)
                {
                    // The up arrow marks the panel as open. AnimationEnd is hooked so that
                    // scrolling waits until the expand animation has finished.
                    TranslateAnimatorHelper.Expand(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_up);
                    sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                }
                else
                {
                    // Collapsing only flips the arrow back, and no scroll follows.
                    TranslateAnimatorHelper.Collapse(sliderLayout, ParentActivity.ToActivity());
                    arrowImage.SetImageResource(Resource.Drawable.barsort_down);
                }
            };
        }

        /// <summary>
        /// Same toggle as SetProcedureTitle, bound to the task order ids.
        /// </summary>
        void SetTaskOrder(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_task_order_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_task_order_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_task_order_image);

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
        /// Same toggle as SetProcedureTitle, bound to the law acts ids.
        /// </summary>
        void SetLawActs(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_law_acts_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_law_acts_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_law_acts_image);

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
        /// Same toggle as SetProcedureTitle, bound to the organization ids.
        /// </summary>
        void SetOrganizations(View view)
        {
            var titleLayout = view.FindViewById<RelativeLayout>(Resource.Id.title_organization_layout);
            var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.slider_organization_layout);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow_organization_image);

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
        /// Shared by all four sliders, with sender being the slider that finished animating.
        /// Nothing happens if sender is not a View or if no ScrollView encloses it.
        /// </summary>
        void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is View view)
            {
                var scroll = view.FindParentByType<ScrollView>();
                if (scroll is object)
                {
                    view.Invalidate();
                    // GetLocationInWindow writes x at index 0 and y at index 1, so both positions
                    // share window coordinates and their y values can be subtracted.
                    var viewPosition = new int[2];
                    var parentPosition = new int[2];
                    view.GetLocationInWindow(viewPosition);
                    scroll.GetLocationInWindow(parentPosition);
                    // This is the slider's offset in the scroll content: its offset from the scroll
                    // view's top plus the current scroll. For example, a slider at window y 900 with
                    // the scroll view at 0 and scrolled by 300 gives scrollY 1200.
                    var scrollY = viewPosition[1] - parentPosition[1] + scroll.ScrollY;

                    // Scrolls vertically only, with x kept at 0.
                    scroll.SmoothScrollTo(0, scrollY);
                }

            }
        }
    }
}
