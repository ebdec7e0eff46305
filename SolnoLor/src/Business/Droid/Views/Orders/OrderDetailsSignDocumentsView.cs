/*
 * Shows the sign-documents step of an order's details as an MvvmCross fragment. Its only work is
 * inflating a bound layout and attaching view fields to it.
 */
using Android.Views;
using Android.OS;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Business.Droid.Views.Orders
{
    /// <summary>
    /// The MvvmCross presenter places this fragment in content_frame under RootViewModel's
    /// activity, pairing it with OrderDetailsSignDocumentsViewModel.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, ViewModelType = typeof(SolnoLor.Common.ViewModels.Orders.OrderDetailsSignDocumentsViewModel), IsCacheableFragment = true)]
    [global::Android.Runtime.Register("solnolor.business.droid.views.orders.OrderDetailsSignDocumentsView")]
    public class OrderDetailsSignDocumentsView : BusyCapableMvxFragment<OrderDetailsSignDocumentsViewModel>
    {

        /// <summary>
        /// Overrides the base class flag with true; what the flag changes is decided in
        /// BusyCapableMvxFragment.
        /// </summary>
        public override bool ReplaceFragment { get { return true; } }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Runs the base setup, but its returned view is discarded in favour of the bound
            // layout inflated below.
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_order_details_sign_documents, null);
            // Binding must follow inflation, because it looks up views inside the inflated tree.
            Cheeseknife.Bind(this, view);

            return view;
        }

    }
}
