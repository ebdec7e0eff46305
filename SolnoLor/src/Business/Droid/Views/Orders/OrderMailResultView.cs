/*
 * Shows the mail step of an order result. It inflates the layout through the binding context,
 * keeps the mail field, hides the keyboard for it and moves focus to the title.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Business.Droid.Views.Orders
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.orders.OrderMailResultView")]
	public class OrderMailResultView : BusyCapableMvxFragment<OrderMailResultViewModel>
	{
		private EditText mail;
		private TextView agreement;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var ignore = base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.OrderMailResultLayout, null);
			mail = view.FindViewById<EditText>(Resource.Id.mail);
			// Focus changes on the mail field are delivered to the fragment itself.
			mail.OnFocusChangeListener = this;
			HideKeyboard(mail);
			// Placing focus on the title after hiding the keyboard means the mail field does not
			// hold focus when the screen opens.
			view.FindViewById<View>(Resource.Id.mailResultTitle).RequestFocus();
			return view;
		}
	}
}
