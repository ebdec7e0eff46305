/*
 * Binds a divider row by casting its RowItem to DividerRow and painting the divider view with the
 * row's color after converting it to an Android color. Bind does not call base, so OnAction is
 * never set and tapping this row does nothing.
 */
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Plugins.Color.Droid;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    class DividerRowViewHolder : BaseKnoHolderView
    {
        private readonly View _divider;

        public DividerRowViewHolder(View itemView) : base(itemView)
        {
            _divider = itemView.FindViewById<View>(Resource.Id.divider);
        }

        public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
        {
            var row = (DividerRow) item.RowItem;
            _divider.SetBackgroundColor(row.DividerColor.ToAndroidColor());
        }
    }
}
