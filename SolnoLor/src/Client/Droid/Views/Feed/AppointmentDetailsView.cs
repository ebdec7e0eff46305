/*
 * Shows appointment details as a cached MvvmCross fragment, keeping the root layout hidden until
 * the view model reports its data loaded and setting the action bar title from the service name.
 * The comment text is limited to five lines, with a show tip that expands it and a hide tip that
 * collapses it; both animate the text view's height and then scroll the enclosing ScrollView to
 * it. The show tip is hidden when the text fits in five lines, checked when data is ready and on
 * each layout change of the comment view.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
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
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(AppointmentDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.feed.AppointmentDetailsView")]
	public class AppointmentDetailsView : BusyCapableMvxFragment<AppointmentDetailsViewModel>, View.IOnLayoutChangeListener
	{
		[BindView(Resource.Id.CommentText)] protected TextView CommentText { get; set; }
		[BindView(Resource.Id.DepartmentShowTip)] protected TextView CommentShowTip { get; set; }
		[BindView(Resource.Id.DepartmentHideTip)] protected View CommentHideTip { get; set; }
		[BindView(Resource.Id.buttonLayout)] public RelativeLayout ButtonLayout;

        [BindView(Resource.Id.RootViewLayout)] public View RootView;

		/// <summary>
		/// Line limit of the collapsed comment; text of this many lines or fewer gets no show tip.
		/// </summary>
		private static int TextMaxLines = 5;
		/// <summary>
		/// Set by ExpandTextView and cleared when either animation ends, so OnLayoutChange leaves
		/// the tips alone while the height is animating.
		/// </summary>
		private bool _manualExpand = false;

		public override bool ReplaceFragment => true;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.AppointmentDetailsView, null);
			Cheeseknife.Bind(this, view);

			Utils.SetBooleanVisibility(RootView, false);
			ButtonLayout.Visibility = ViewStates.Gone;

			// Data may already be loaded when the view is created again, so visibility and expand
			// views are set up here as well as in ViewModelOnOnDataLoaded.
			if (ViewModel?.IsDataLoaded == true)
			{
			    Utils.SetBooleanVisibility(RootView, true);
            }

			AddListeners();

			if (ViewModel?.IsDataLoaded == true)
			{
				PrepareExpandViews();
			}

			HasOptionsMenu = true;

			return view;
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
			// Paired with the removals in OnDestroy.
			ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
			ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
		}

		private void ViewModelOnOnDataLoaded(object sender, EventArgs e)
		{
		    Utils.SetBooleanVisibility(RootView, true);
            PrepareExpandViews();
		}

		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.AppointmentDetails):
					if (ViewModel.AppointmentDetails != null)
					{
						ActionBar.Title = ViewModel.AppointmentDetails.Detail.EqueueServiceName;
					}

					break;
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			RemoveListeners();
			ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
			ViewModel.OnDataLoaded -= ViewModelOnOnDataLoaded;
		}

		void AddListeners()
		{
			CommentShowTip.Click += DepartmentShowTipClick;
			CommentHideTip.Click += DepartmentHideTipClick;
            CommentText?.AddOnLayoutChangeListener(this);
		}

		void RemoveListeners()
		{
			if (CommentShowTip != null)
			{
				CommentShowTip.Click -= DepartmentShowTipClick;
			}
			if (CommentHideTip != null)
			{
				CommentHideTip.Click -= DepartmentHideTipClick;
			}
            CommentText?.RemoveOnLayoutChangeListener(this);
        }

		private void DepartmentShowTipClick(object sender, EventArgs e)
		{
			ExpandTextView(CommentText, CommentShowTip, CommentHideTip);
		}

		private void DepartmentHideTipClick(object sender, EventArgs e)
		{
			CollapseTextView(CommentText, CommentShowTip, CommentHideTip);
		}

		private void ExpandTextView(TextView tv, View tipShowTv, View tipHideTv)
		{
			_manualExpand = true;
			Utils.SetBooleanVisibility(tipShowTv, false);
			Utils.SetBooleanVisibility(tipHideTv, true);

			var prevHeight = tv.MeasuredHeight;
			// Lifts the line limit so the following measure reports the full text height.
			tv.SetMaxLines(32767);

			// Width is fixed to the current width and height is left unspecified, so
			// MeasuredHeight becomes the height the text needs at that width.
			tv.Measure(View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));
			var newHeight = tv.MeasuredHeight;

			// Animates from the old height to the measured one over 600 ms, then hands the parent
			// to OnSliderAnimationEnd for scrolling.
			var anim = SlideAnimatorHelper.SlideAnimator(tv, prevHeight, newHeight);
			anim.SetDuration(600);
			anim.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent, null);
			anim.Start();
		}

		private void CollapseTextView(TextView tv, View tipShowTv, View tipHideTv)
		{
			Utils.SetBooleanVisibility(tipShowTv, true);
			Utils.SetBooleanVisibility(tipHideTv, false);

			var prevHeight = tv.MeasuredHeight;
			// Restoring the five-line limit before measuring gives the collapsed target height.
			tv.SetMaxLines(TextMaxLines);

			tv.Measure(View.MeasureSpec.MakeMeasureSpec(tv.Width, MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));
			var newHeight = tv.MeasuredHeight;

			var anim = SlideAnimatorHelper.SlideAnimator(tv, prevHeight, newHeight);
			anim.SetDuration(600);
			anim.AnimationEnd += (s, args) => OnSliderAnimationEnd(tv.Parent, null);
			anim.Start();
		}

		private void OnSliderAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			_manualExpand = false;

			if (sender != null)
			{
				var view = (View)sender;
				var scroller = view.FindParentByType<ScrollView>();
				if (scroller != null)
				{
					view.Invalidate();
					var rootV = view.RootView;

					var location = new int[2];
					view.GetLocationInWindow(location);

					var rootLocation = new int[2];
					rootV.GetLocationInWindow(rootLocation);

					// Vertical offset of the parent from the root view in window coordinates; e.g.
					// parent at 900 and root at 100 scroll the ScrollView to 800.
					var pos = location[1] - rootLocation[1];

					scroller.SmoothScrollTo(0, pos);
				}
			}
		}

		void PrepareExpandViews()
		{
			// Links in the comment text become tappable only when the detail has a description.
			if (ViewModel?.AppointmentDetails?.Detail?.EqueueDescription.HasValue() == true)
			{
                CommentText.MovementMethod = LinkMovementMethod.Instance;
                CommentText.Clickable = true;
            }

			// Measured before SetMaxLines so LineCount reflects the whole text at the current
			// width, not the five-line limit.
			CommentText.Measure(View.MeasureSpec.MakeMeasureSpec(CommentText.Width, MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec(-2, MeasureSpecMode.Unspecified));

			if (CommentText.LineCount <= TextMaxLines)
			{
				Utils.SetBooleanVisibility(CommentShowTip, false);
			}

			CommentText.SetMaxLines(TextMaxLines);
		}

		public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
		{
			if (!_manualExpand)
			{
				var tv = v as TextView; //comment description text view
				// Hides the show tip once the laid-out comment fits in five lines; the check on
				// the view id keeps it to the comment text view.
				if (tv?.LineCount <= TextMaxLines && v.Id == Resource.Id.CommentText)
				{
					Utils.SetBooleanVisibility(CommentShowTip, false);
				}
			}
		}
	}
}
