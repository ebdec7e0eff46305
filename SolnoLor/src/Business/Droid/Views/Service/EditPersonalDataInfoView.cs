/*
 * Builds the personal-data editing screen. After binding the main layout, it inflates one row per
 * InfoPoint of the view model. Where a point has highlighted text, that part of the row becomes
 * clickable through InfoPointSpan and runs the point's OnSelect command when tapped.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Services;

namespace SolnoLor.Business.Droid.Views.Service
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.service.EditPersonalDataInfoView")]
	public class EditPersonalDataInfoView : BusyCapableMvxFragment<EditPersonalDataInfoViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.item_edit_personal_data, null);
			var pointsContainer = view.FindViewById<LinearLayout>(Resource.Id.points);

			if (ViewModel != null)
			{
				// Clearing first stops rows from being added twice if the container already has
				// children. No rows are built while no view model is set.
				pointsContainer.RemoveAllViews();
				foreach (var infoPoint in ViewModel.InfoPoints)
				{
					pointsContainer.AddView(GenerateView(infoPoint));
				}
			}

			return view;
        }

		private View GenerateView(InfoPoint infoPoint)
		{
			var layoutInflater = (LayoutInflater)ParentActivity.GetSystemService(Context.LayoutInflaterService);
			var infoPointView = layoutInflater.Inflate(Resource.Layout.item_info_point, null);
			var idTextView = infoPointView.FindViewById<TextView>(Resource.Id.tv_id);
			var infoTextView = infoPointView.FindViewById<TextView>(Resource.Id.tv_info);
			idTextView.Text = infoPoint.DisplayedId.ToString();
			if (!String.IsNullOrEmpty(infoPoint.HighlightedText))
			{
				var spannable = new SpannableString(infoPoint.Text);
				// The span starts where the highlighted text first occurs, matched by ordinal
				// (case-sensitive) comparison, and ends at the index computed on the next line.
				var highlightStartIdx = infoPoint.Text.IndexOf(infoPoint.HighlightedText, StringComparison.Ordinal);
				var highlightEndIdx = spannable.Length() - 1;
				var clickableSpan = new InfoPointSpan(infoPoint.OnSelect);
				spannable.SetSpan(clickableSpan, highlightStartIdx, highlightEndIdx, SpanTypes.ExclusiveExclusive);
				infoTextView.TextFormatted = spannable;
				// A TextView only forwards taps to a ClickableSpan when a LinkMovementMethod is
				// installed.
				infoTextView.MovementMethod = new LinkMovementMethod();
				return infoPointView;
			}

			infoTextView.Text = infoPoint.Text;
			return infoPointView;
		}
    }

	/// <summary>
	/// Clickable text span that runs the given command with a null parameter on tap. It draws its
	/// text in the blue_500 color with no underline instead of the default link style.
	/// </summary>
	class InfoPointSpan : ClickableSpan
	{
		private readonly System.Windows.Input.ICommand _action;
		public InfoPointSpan(System.Windows.Input.ICommand action)
		{
			_action = action;
		}

		public override void OnClick(View widget)
		{
			_action.Execute(null);
		}

		public override void UpdateDrawState(TextPaint ds)
		{
			ds.Color = new Android.Graphics.Color(global::Android.Support.V4.Content.ContextCompat.GetColor(global::Android.App.Application.Context, SolnoLor.Business.Droid.Resource.Color.blue_500));
			ds.UnderlineText = false;
		}
	}
}
