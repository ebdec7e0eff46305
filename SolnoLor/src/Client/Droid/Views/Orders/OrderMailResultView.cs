/*
 * Inflates the order e-mail result layout, registers the fragment as the e-mail field's focus
 * listener, and hides the keyboard for that field. It then moves focus to the surrounding content
 * container so the e-mail field does not start focused.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Client.Droid.Views.Orders
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(OrderMailResultViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class OrderMailResultView : BusyCapableMvxFragment<OrderMailResultViewModel>
    {
        EditText mail;
        TextView agreement;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            // The bound layout replaces the base result and is the view returned.
            view = this.BindingInflate(Resource.Layout.order_mail_view, null);

            mail = view.FindViewById<EditText>(Resource.Id.order_result_mail_edittext);
            mail.OnFocusChangeListener = this;
            HideKeyboard(mail);
            // Taking focus onto the content container keeps the keyboard from opening on the
            // e-mail field when the screen appears.
            view.FindViewById<View>(Resource.Id.all_content).RequestFocus();

            return view;
        }
    }
}
