/*
 * Builds the personal-data info screen as a fragment. After binding its layout, it inflates one
 * row per info point from the view model into a container, showing the point's displayed number
 * and its text. When a point has highlighted text, the text from that fragment onward becomes a
 * tappable span whose click runs the point's command. That span is drawn in the dark font color
 * without an underline.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Views.Base;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Services;
using TabLayout = Android.Support.Design.Widget.TabLayout;
using Cheeseknife = CheeseBind.Cheeseknife;

namespace SolnoLor.Client.Droid.Views.Service
{
	using System;
	using System.Windows.Input;
	using Android.App;
	using Android.Graphics;
	using Android.Support.V4.Content;
	using Android.Text;
	using Android.Text.Method;
	using Android.Text.Style;

	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(EditPersonalDataInfoViewModel), IsCacheableFragment = true)]
	public class EditPersonalDataInfoView : BusyCapableMvxFragment<EditPersonalDataInfoViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var result = base.OnCreateView(inflater, container, savedInstanceState);
			result = this.BindingInflate(Resource.Layout.view_bind_edit_info, null);
			var infoContainer = result.FindViewById<LinearLayout>(Resource.Id.edit_services_info_container);
			if (this.ViewModel != null)
			{
				// The freshly inflated layout is cleared first, so the container ends up holding
				// exactly one row per info point, in the view model's order.
				infoContainer.RemoveAllViews();
				foreach (var infoPoint in this.ViewModel.InfoPoints)
				{
					infoContainer.AddView(this.GenerateView(infoPoint));
				}
			}
			return result;	
		}

		private View GenerateView(InfoPoint infoPoint)
		{
			// inflate 
			var container = (LayoutInflater)ParentActivity.GetSystemService(Android.Content.Context.LayoutInflaterService);
			var result = container.Inflate(Resource.Layout.listitem_info_point, null);
			// insert data
			var number = result.FindViewById<TextView>(Resource.Id.tv_info_number);
			var text = result.FindViewById<TextView>(Resource.Id.tv_info_text);
			number.Text = infoPoint.DisplayedId.ToString();
			if (!string.IsNullOrEmpty(infoPoint.HighlightedText))
			{
				SpannableString spanString = new SpannableString(infoPoint.Text);
				// An ordinal search finds the first exact occurrence of the highlighted text. The
				// span runs from there toward the end of the text, so everything after the
				// highlight's start becomes clickable.
				var start = infoPoint.Text.IndexOf(infoPoint.HighlightedText, StringComparison.Ordinal);
				var stop = spanString.Length() - 1;
				InfoPointSpan clickableSpan = new InfoPointSpan(infoPoint.OnSelect);
				spanString.SetSpan(clickableSpan, start, stop, SpanTypes.ExclusiveExclusive);
				text.TextFormatted = spanString;
				// A ClickableSpan only receives taps when the TextView uses LinkMovementMethod;
				// without it the text is shown but OnClick never runs.
				text.MovementMethod = new LinkMovementMethod();
			}
			else
			{
				text.Text = infoPoint.Text;
			}
			return result;
		}
	}

	internal class InfoPointSpan : ClickableSpan
	{
		private readonly ICommand _action;
		public InfoPointSpan(ICommand action)
		{
			_action = action;
		}

		public override void OnClick(View widget)
		{
		    _action.Execute(null);
		}

		public override void UpdateDrawState(TextPaint ds)
		{
			// Replaces the default link styling (link color and underline), so the clickable part
			// looks like ordinary dark text.
			ds.Color = new Color(ContextCompat.GetColor(Application.Context, Resource.Color.dark_font_color));
			ds.UnderlineText = false;
		}
	}
}
