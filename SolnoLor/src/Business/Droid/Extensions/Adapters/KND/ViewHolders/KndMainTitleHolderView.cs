/*
 * Holds a row that shows one title TextView, found by id once when the holder is created for an
 * item view.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
	class KndMainTitleHolderView : RecyclerView.ViewHolder
	{
		public TextView Title { get; private set; }

		public KndMainTitleHolderView(View itemView) : base(itemView)
		{
			Title = itemView.FindViewById<TextView>(Resource.Id.itemTextView);
		}
	}
}
