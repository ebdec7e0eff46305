/*
 * An MvvmCross fragment that inflates a bound layout and turns four header rows into collapsible
 * sections. For each section a setup method finds a switcher row, a panel and an arrow image by
 * resource id, and hooks a click handler that expands or collapses the panel and swaps the arrow.
 * On expand the handler also subscribes OnSliderAnimationEnd to the panel, which scrolls the
 * nearest ScrollView ancestor so the opened panel's top lines up with the top of the scroll view.
 * The four setups share only that handler and keep no state of their own.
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
	/// The two attributes let the same fragment be shown in the content_frame of either the
	/// RootViewModel or the UnauthorizedHostViewModel host, and put it on the back stack so Back
	/// returns to the previous screen.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceAdditionalViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceAdditionalViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.CatalogSubserviceAdditionalView")]
	public class CatalogSubserviceAdditionalView : BusyCapableMvxFragment<CatalogSubserviceAdditionalViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// The view from the base call is replaced by one inflated with BindingInflate, so the
			// layout's bindings resolve against this fragment's view model; no parent is passed.
			view = this.BindingInflate(Resource.Layout.fragment_catalog_subservice_additional, null);

			// The setups must run on the inflated view before it is returned; if any id is missing
			// from the layout, FindViewById gives null and hooking Click throws.
			SetProcedureTitle(view);
			SetTaskOrder(view);
			SetLawActs(view);
			SetOrganizations(view);

			return view;

		}

		private void SetProcedureTitle(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.procedure_title_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.procedure_title_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.procedure_title_arrow);

			switcher.Click += (o, args) =>
			{
				// Only Gone counts as collapsed, so a panel that is Visible or Invisible is
				// collapsed on click.
				if (sliderLayout.Visibility == ViewStates.Gone)
				{
					sliderLayout.Expand(this.ParentActivity.ToActivity());
					arrowImage.SetImageResource(Resource.Drawable.first_step_arrow_up);
					// The scroll handler is attached only on expand, so collapsing never moves the
					// scroll view.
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
		/// Same toggle as SetProcedureTitle, bound to the task_order ids.
		/// </summary>
		private void SetTaskOrder(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.task_order_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.task_order_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.task_order_arrow);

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
		/// Same toggle, bound to the law_acts ids.
		/// </summary>
		private void SetLawActs(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.law_acts_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.law_acts_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.law_acts_arrow);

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
		/// Same toggle, bound to the organization ids.
		/// </summary>
		private void SetOrganizations(View view)
		{
			var switcher = view.FindViewById<RelativeLayout>(Resource.Id.organization_switcher);
			var sliderLayout = view.FindViewById<LinearLayout>(Resource.Id.organization_slider_layout);
			var arrowImage = view.FindViewById<ImageView>(Resource.Id.organization_arrow);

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

		private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			// A sender that is not a View is ignored, and so is a panel with no ScrollView
			// ancestor found by FindParentByType.
			if (sender is View)
			{
				var view = sender as View;
				var scrollView = view.FindParentByType<ScrollView>();
				if (scrollView != null)
				{
					// Invalidate asks for a redraw before the window positions are read.
					view.Invalidate();
					int[] viewCoords = new int[2];
					view.GetLocationInWindow(viewCoords);
					int[] rootCoords = new int[2];
					scrollView.GetLocationInWindow(rootCoords);
					// The offset is the section's window Y minus the scroll view's window Y, plus the
					// current scroll; e.g. section at 900, scroll view at 75 and scroll 0 scrolls to 825.
					int scrollToPosition = viewCoords[1] - rootCoords[1] + scrollView.ScrollY;
					// SmoothScrollTo animates to the computed Y and keeps X at 0, so only vertical
					// scrolling happens.
					scrollView.SmoothScrollTo(0, scrollToPosition);
				}
			}
		}
	}
}
