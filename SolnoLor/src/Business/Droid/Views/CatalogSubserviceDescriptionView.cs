/*
 * An MvvmCross fragment that inflates a bound description layout and turns six header rows into
 * collapsible sections. Each setup method finds a switcher row, a slider panel and an arrow by
 * resource id. Its click handler expands or collapses the panel through the Expand and Collapse
 * extensions on the parent activity, while swapping the arrow between the up and down images.
 * Expanding also subscribes OnSliderAnimationEnd, which, once the animation ends, smoothly scrolls
 * the enclosing ScrollView so the opened panel starts at its top. The sections share nothing but
 * that handler.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Acr.UserDialogs;
using Android.Widget;
using Android.Graphics;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using Android.Animation;
using Android.Views.Animations;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Common.Helpers;
using MvvmCross.Droid.Views;
using Uri = Android.Net.Uri;
using MvvmCross;

namespace SolnoLor.Business.Droid.Views
{
	/// <summary>
	/// Registered for both the RootViewModel and UnauthorizedHostViewModel hosts, so the screen can
	/// open in either one's content_frame and is added to the back stack.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceDescriptionViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceDescriptionViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.CatalogSubserviceDescriptionView")]
	public class CatalogSubserviceDescriptionView : BusyCapableMvxFragment<CatalogSubserviceDescriptionViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// The layout inflated with BindingInflate, not the base result, is what this method
			// returns, so bindings in the layout resolve against
			// CatalogSubserviceDescriptionViewModel.
			view = this.BindingInflate(Resource.Layout.fragment_catalog_subservice_description, null);

			// Each call wires one section independently of the others; a resource id missing from
			// the layout leaves FindViewById returning null, and the Click subscription then
			// throws.
			SetHowToGetService(view);
			SetPayments(view);
			SetTimeLimits(view);
			SetCustomers(view);
			SetReasons(view);
			SetResults(view);

			return view;
		}

		/// <summary>
		/// The click reads the panel's current Visibility instead of keeping a flag, so the toggle
		/// follows whatever state the panel is actually in.
		/// </summary>
		private void SetHowToGetService(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.how_to_get_service_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.how_to_get_service_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.how_to_get_service_arrow);

			switcher.Click += (o, args) =>
			{
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					// Expand and Collapse take the host activity from ParentActivity.ToActivity();
					// the arrow is switched right away, not when the animation ends.
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					// Only expanding hooks the scroll handler, so a collapse leaves the scroll
					// position alone.
					sliderLayout.AnimationEnd += OnSliderAnimationEnd;
				}
				else
				{
					sliderLayout.Collapse(ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_down);
				}
			};
		}
		/// <summary>
		/// Same toggle as SetHowToGetService, using the payments ids.
		/// </summary>
		private void SetPayments(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.payments_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.payments_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.payments_arrow);

			switcher.Click += (o, args) =>
			{
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					sliderLayout.AnimationEnd += OnSliderAnimationEnd;
				}
				else
				{
					sliderLayout.Collapse(ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_down);
				}
			};
		}
		/// <summary>
		/// Same toggle, using the time_limits ids.
		/// </summary>
		private void SetTimeLimits(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.time_limits_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.time_limits_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.time_limits_arrow);

			switcher.Click += (o, args) =>
			{
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					sliderLayout.AnimationEnd += OnSliderAnimationEnd;
				}
				else
				{
					sliderLayout.Collapse(ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_down);
				}

			};
		}
		/// <summary>
		/// Same toggle, using the customer ids.
		/// </summary>
		private void SetCustomers(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.customer_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.customer_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.customer_arrow);

			switcher.Click += (o, args) =>
			{
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					sliderLayout.AnimationEnd += OnSliderAnimationEnd;
				}
				else
				{
					sliderLayout.Collapse(ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_down);
				}
			};
		}
		/// <summary>
		/// Same toggle, using the reason ids.
		/// </summary>
		private void SetReasons(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.reason_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.reason_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.reason_arrow);

			switcher.Click += (o, args) =>
			{
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					sliderLayout.AnimationEnd += OnSliderAnimationEnd;
				}
				else
				{
					sliderLayout.Collapse(ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_down);
				}
			};
		}
		/// <summary>
		/// Same toggle, using the result ids.
		/// </summary>
		private void SetResults(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.result_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.result_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.result_arrow);

			switcher.Click += (o, args) =>
			{
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					sliderLayout.AnimationEnd += OnSliderAnimationEnd;
				}
				else
				{
					sliderLayout.Collapse(ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_down);
				}
			};
		}

		/// <summary>
		/// Called with the expanded panel as sender; a sender that is not a View, or a panel
		/// outside any ScrollView, does nothing.
		/// </summary>
		private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			if (sender is View)
			{
				var view = sender as View;
				var scrollView = view.FindParentByType<ScrollView>();
				if (scrollView != null)
				{
					// Invalidate requests a redraw of the panel before the window coordinates are
					// measured.
					view.Invalidate();
					// GetLocationInWindow fills a two-element array with x at index 0 and y at
					// index 1; only y is used.
					int[] viewCoords = new int[2];
					view.GetLocationInWindow(viewCoords);
					int[] rootCoords = new int[2];
					scrollView.GetLocationInWindow(rootCoords);
					// The position is relative to the scroll view in window coordinates, plus the
					// current scroll; e.g. section at 600, scroll view at 50 and scroll 0 gives 550.
					int scrollToPosition = viewCoords[1] - rootCoords[1] + scrollView.ScrollY;
					// X stays 0, so the scroll view only moves vertically, animating to the
					// panel's offset.
					scrollView.SmoothScrollTo(0, scrollToPosition);
				}
			}
		}
	}
}
