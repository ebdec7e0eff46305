/*
 * Renders an HtmlTextRow's title as HTML, using compact mode, and sets the result as a Spannable
 * buffer. base.Bind runs first, so tapping the row fires the row's select handler.
 */
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Business.Droid.Helpers;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    class KnoHtmlTextHolderView : BaseKnoHolderView
    {
        private readonly TextView _titleTv;

        public KnoHtmlTextHolderView(View itemView) : base(itemView)
        {
            _titleTv = itemView.FindViewById<TextView>(Resource.Id.title);
        }
        
        public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
        {
            base.Bind(item, adapter);
            var htmlRow = (HtmlTextRow) item.RowItem;
            // Both null arguments mean no image getter and no tag handler, so images and unknown
            // tags get no custom handling.
            _titleTv.SetText(HtmlHelper.FromHtml(htmlRow.Title, FromHtmlOptions.ModeCompact, null, null), TextView.BufferType.Spannable);
        }
    }
}
