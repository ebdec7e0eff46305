/*
 * Linear layout whose bound items are built by OrdersAttachmentsAdapter, created from the view's
 * own context when inflated from XML.
 */
using Android.Content;
using Android.Util;
using MvvmCross.Binding.Droid.Views;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions
{
    public class OrdersAttachmentsLinearLayout : MvxLinearLayout
    {
        public OrdersAttachmentsLinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs, new OrdersAttachmentsAdapter(context))
        {
        }
    }
}
