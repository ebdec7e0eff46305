/*
 * Holds a selectable row with a title TextView and an indicator ImageView, both found by id once
 * in the constructor and exposed for binding code to set.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
	class KndSelectHolderView : RecyclerView.ViewHolder
	{
		public TextView Title { get; private set; }
		public ImageView IndicatorImage { get; private set; }

		public KndSelectHolderView(View itemView) : base(itemView)
		{
			Title = itemView.FindViewById<TextView>(Resource.Id.itemTextView);
			IndicatorImage = itemView.FindViewById<ImageView>(Resource.Id.smartServicesItemImageView);
		}
	}
}
