/*
 * MvxLinearLayout created from XML attributes that renders its bound items through a new
 * DocumentsListAdapter.
 */
using Android.Content;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Client.Droid.Extensions
{
    public class DocumentsLinearLayout : MvxLinearLayout
    {
        public DocumentsLinearLayout(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs, new DocumentsListAdapter(context))
        {

        }
    }
}
