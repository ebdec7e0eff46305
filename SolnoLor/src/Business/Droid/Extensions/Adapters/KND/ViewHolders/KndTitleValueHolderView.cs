/*
 * Holds a title and value row with an optional background color. The setters hide each TextView
 * when its text is empty, so a row can show just one of the two, and the internal property setters
 * let a subclass rebind the three views.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
	class KndTitleValueHolderView : RecyclerView.ViewHolder
	{
		public TextView Title { get; internal set; }
		public TextView Value { get; internal set; }
		public RelativeLayout Background { get; internal set; }

		public BackgroundType BackgroundColorType
		{
			set
			{
				switch (value)
				{
					// Default matches no case and leaves the current color, so a recycled holder
					// keeps any gray set by an earlier binding.
					case BackgroundType.GrayLight:
						Background.SetBackgroundColor(Application.Context.Resources.GetColor(Resource.Color.gray_lightest));
						break;
					case BackgroundType.GrayDark:
						Background.SetBackgroundColor(Application.Context.Resources.GetColor(Resource.Color.gray_dark_light));
						break;
				}
			}
		}

		public void SetTitleText(string title)
		{
			Title.Text = title;
			Title.Visibility = string.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible;
		}

		public void SetValueText(string title)
		{
			Value.Text = title;
			// Whitespace-only values are hidden too, and the Trim call needs a non-null string.
			Value.Visibility = string.IsNullOrEmpty(title.Trim()) ? ViewStates.Gone : ViewStates.Visible;
		}

		public KndTitleValueHolderView(View itemView) : base(itemView)
		{
			Title = itemView.FindViewById<TextView>(Resource.Id.itemTextView);
			Value = itemView.FindViewById<TextView>(Resource.Id.valueTextView);
			Background = itemView.FindViewById<RelativeLayout>(Resource.Id.titleValueRelativeLayout);
		}

		public enum TextViewType
		{
			Title,
			Value
		}
		public enum BackgroundType
		{
			Default,
			GrayLight,
			GrayDark
		}
	}
}
