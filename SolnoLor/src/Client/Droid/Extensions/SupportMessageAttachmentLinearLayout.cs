/*
 * Linear layout whose bound attachment items are built by
 * SupportMessageAttachementSelectorAdapter, created from the view's own context when inflated from
 * XML.
 */
using Android.Content;
using Android.Util;
using MvvmCross.Binding.Droid.Views;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions
{
    public class SupportMessageAttachmentLinearLayout : MvxLinearLayout
    {
        private int _activePointerId = -1;

        private float _lastTouchX;
        private float _lastTouchY;

        public SupportMessageAttachmentLinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs, new SupportMessageAttachementSelectorAdapter(context))
        {
        }
    }
}
