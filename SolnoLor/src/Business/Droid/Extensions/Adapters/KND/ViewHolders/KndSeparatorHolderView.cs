/*
 * Holds a separator row; setting IsSeparatorVisible shows the separator view or takes it out of
 * layout with Gone, not Invisible.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
	class KndSeparatorHolderView : RecyclerView.ViewHolder
	{
		public View Separator { get; private set; }

		public bool IsSeparatorVisible
		{
			set { Separator.Visibility = value? ViewStates.Visible: ViewStates.Gone; }
		}
		
		public KndSeparatorHolderView(View itemView) : base(itemView)
		{
			Separator = itemView.FindViewById<View>(Resource.Id.separatorView);
		}
	}
}
