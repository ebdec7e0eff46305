/*
 * Builds a rating dialog. Initialize stores the title, rate type and options. GetDialog then
 * inflates a fresh layout, picks the image for the type, shows the title only for ServiceCard,
 * adds one button per option, and creates an AlertDialog on the current activity. The options must
 * be set before GetDialog, because SetupButtons enumerates them.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.CustomPlugins;
using System.Collections.Generic;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Dialogs
{
	public class RateHelper
	{
		private ImageView _imageView;
		private LinearLayout _buttonContainer;
		private Dialog _alertDialog;
		private RateType _rateType;
		private IEnumerable<RateOption> _rateOptions;
		private TextView _titleTextView;

		public Dialog GetDialog()
		{
			// Views are inflated from the application context; only the dialog itself uses the
			// current activity.
			var inflater = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);
			var popup = inflater.Inflate(Resource.Layout.dialog_rate, null);

			_imageView = popup.FindViewById<ImageView>(Resource.Id.ImageViewFeedback);
			_buttonContainer = popup.FindViewById<LinearLayout>(Resource.Id.ButtonContainer);
			_titleTextView = popup.FindViewById<TextView>(Resource.Id.TextViewRateTitle);

			_titleTextView.Text = Title;
			Utils.SetBooleanVisibility(_titleTextView, RateType == RateType.ServiceCard);

			// The like image is the default. Like, ShowModal and any value not listed all end up
			// with it.
			int drawable = Resource.Drawable.feedback_like;
			switch (RateType)
			{
				case RateType.Like:
					drawable = Resource.Drawable.feedback_like;
					break;
				case RateType.ServiceCard:
					drawable = Resource.Drawable.feedback_card;
					break;
				case RateType.Complaint:
					drawable = Resource.Drawable.feedback_dislike;
					break;
				case RateType.ShowModal:
					drawable = Resource.Drawable.feedback_like;
					break;
				default:
					break;
			}

			_imageView.SetImageResource(drawable);
			SetupButtons();

			// The dialog is built on AppCondition.Instance.CurrentActivity, so an activity must be
			// current when GetDialog runs.
			var rateDialogBuilder = new AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
			rateDialogBuilder.SetView(popup);
			_alertDialog = rateDialogBuilder.Create();
			return _alertDialog;
		}

		public void Initialize(string title, RateType rateType, IEnumerable<RateOption> rateOptions)
		{
			RateType = rateType;
			RateOptions = rateOptions;
			Title = title;
		}

		public string Title { get; set; }

		public RateType RateType
		{
			get => _rateType;
			set => _rateType = value;
		}

		public IEnumerable<RateOption> RateOptions
		{
			get => _rateOptions;
			set => _rateOptions = value;
		}

		private void SetupButtons()
		{
			// Clearing first keeps the container to exactly one button per current option.
			_buttonContainer.RemoveAllViews();
			LayoutInflater inflater = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);

			foreach (var rateOption in _rateOptions)
			{
				// The button is inflated against the container for its layout params but not
				// attached; it is added explicitly at the end of the loop.
				var rateButtonView = inflater.Inflate(Resource.Layout.item_danger_button, _buttonContainer, false);
				Android.Widget.Button rateButton = rateButtonView.FindViewById<Android.Widget.Button>(Resource.Id.ButtonChangePersonData);

				if (rateOption.IsMainAction)
				{
					// Main actions get the green background and a state-dependent text colour;
					// other buttons keep the layout's styling.
					rateButton.SetBackgroundResource(Resource.Drawable.button_green);
					rateButton.SetTextColor(rateButton.Context.Resources.GetColorStateList(Resource.Color.textview_blue_white));
				}

				rateButton.Text = rateOption.Title;
				// The click only runs the option's action; this handler does not dismiss the
				// dialog, so any closing is left to the action.
				rateButton.Click += (sender, e) => {
					rateOption.Action();
				};
				_buttonContainer.AddView(rateButtonView);
			}
		}
	}
}
