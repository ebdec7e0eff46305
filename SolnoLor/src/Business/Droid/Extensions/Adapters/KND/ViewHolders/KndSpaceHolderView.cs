/*
 * Holds a row view with no bound content; the constructor only passes the view to the base.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
    class KndSpaceHolderView : RecyclerView.ViewHolder
    {
        public KndSpaceHolderView(View itemView) : base(itemView)
        {
        }
    }
}
