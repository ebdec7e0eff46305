/*
 * Repeats the base constructor's three lookups with the same ids, so it has the same views and
 * differs from its base only in type.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{

	class KndTitleValueSwapHolderView : KndTitleValueHolderView
	{
		public KndTitleValueSwapHolderView(View itemView) : base(itemView)
		{
			Title = itemView.FindViewById<TextView>(Resource.Id.itemTextView);
			Value = itemView.FindViewById<TextView>(Resource.Id.valueTextView);
			Background = itemView.FindViewById<RelativeLayout>(Resource.Id.titleValueRelativeLayout);
		}
	}
}
