/*
 * Linear layout, inflatable from XML under its registered Java name, that fills its rows through a
 * BillPaymentOptionAdapter.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Client.Droid.Extensions
{
	[Register("solnolor.client.droid.extensions.BillPaymentOptionListView")]
	public class BillPaymentOptionListView : MvxLinearLayout
	{
		public BillPaymentOptionListView(Context context, IAttributeSet attrs) : base(context, attrs, new BillPaymentOptionAdapter(context))
		{
		}
	}
}
