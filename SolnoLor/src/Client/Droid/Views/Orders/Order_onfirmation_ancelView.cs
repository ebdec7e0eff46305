/*
 * Shows the confirmation screen for cancelling an order. It inflates its layout, focuses the
 * masked input and raises the keyboard, then hides the keyboard when the view is destroyed. Both
 * the close menu item and the back button run the view model's close command instead of ordinary
 * navigation.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Autofac;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;
using Fragment = MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute;
using Color = Android.Graphics.Color;

namespace SolnoLor.Client.Droid.Views.Orders
{
    [Fragment(typeof(RootViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(OrderСonfirmationСancelViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.Orders.OrderСonfirmationСancelViewModel")]
    public class OrderСonfirmationСancelView : BusyCapableMvxFragment<OrderСonfirmationСancelViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.Feed_mail, null);

            Cheeseknife.Bind(this, view);

            ShowKeyboard(view);

            return view;
        }

        private void ShowKeyboard(View view)
        {
            // Focus has to reach the input before the keyboard is requested, so that typing goes
            // into this field.
            view.FindViewById<org.dorvoria.Masquarade.MaskedEditText>(Resource.Id.veryfy).RequestFocus();
            var imm = ParentActivity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
            if (imm != null)
            {
                imm.ShowSoftInput(view, ShowFlags.Implicit);
                imm.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
            }
        }

        public override void SetupToolbar()
        {
            ParentActivity?.Toolbar?.SetNavigationIcon(Resource.Drawable.back_icon);
        }

        public override void OnDestroyView()
        {
            // The keyboard is hidden before base.OnDestroyView runs, so it does not stay open
            // after the screen leaves.
            HideKeyboard();
            base.OnDestroyView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Drawable.action_close)
            {
                ViewModel.CloseСonfirmationCommand.Execute(null);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Always runs the close command and returns true instead of deferring to the base
        /// implementation.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.CloseСonfirmationCommand.Execute(null);
            return true;
        }

    }
}
