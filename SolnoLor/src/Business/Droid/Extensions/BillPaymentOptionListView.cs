/*
 * Android layout widget that lists bill payment options, always built on MvvmCross's linear layout
 * with a BillPaymentOptionAdapter made from the same context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Payment;


namespace SolnoLor.Business.Droid.Extensions
{
    /// <summary>
    /// The registered Java name is the one XML layouts use to inflate this view.
    /// </summary>
    [Register("solnolor.business.droid.extensions.BillPaymentOptionListView")]
    public class BillPaymentOptionListView : MvxLinearLayout
    {
        public BillPaymentOptionListView(Context context, IAttributeSet attrs)
            : base(context, attrs, new BillPaymentOptionAdapter(context))
        {
        }
    }
}
