/*
 * Shows a WaitingRow as its title, a space and its wait time in one TextView, with everything
 * after the title colored white. For example, title "Wait" and time "5 min" give "Wait 5 min", and
 * the span runs from index 4 to 10, covering the space and "5 min".
 */
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Business.Droid.Helpers;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    class KnoWaitingRowHolderView : BaseKnoHolderView
    {
        private readonly TextView _titleTv;

        public KnoWaitingRowHolderView(View itemView) : base(itemView)
        {
            _titleTv = itemView.FindViewById<TextView>(Resource.Id.title);
        }
        
        public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
        {
            base.Bind(item, adapter);
            var row = (WaitingRow) item.RowItem;
            var spannableString = new SpannableString(row.Title + " " + row.TimeToWait);

            var color = new Android.Graphics.Color(ContextCompat.GetColor(_titleTv.Context, Resource.Color.white));
            // The trailing 0 passes no span flags.
            spannableString.SetSpan(new ForegroundColorSpan(color), row.Title.Length, spannableString.Length(), 0);
                
            _titleTv.TextFormatted = spannableString;
        }
    }
}
