/*
 * Shows a list of OrderPaymentDecor entries in a RecyclerView, creating each row through
 * OrderPaymentViewHolder with its own MvvmCross binding context; assigning Items swaps the list
 * and redraws every row.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Orders;
using Android.App;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class OrderPaymentAdapter : RecyclerView.Adapter
    {
        private List<OrderPaymentDecor> _items;
        private OrderDetailsViewModel _viewModel;
        IMvxAndroidBindingContext _bindingContext;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Binds only when the position is still inside Items, so a bind that arrives after a
            // shorter list is set does nothing.
            if (holder is OrderPaymentViewHolder orderPaymentViewHolder && Items.Count > position)
            {
                orderPaymentViewHolder.Bind(Items[position]);
                orderPaymentViewHolder.DataContext = Items[position];
            }
        }

        public OrderPaymentAdapter(OrderDetailsViewModel viewModel,IMvxAndroidBindingContext bindingContext)
        {
            _bindingContext = bindingContext;
            _viewModel = viewModel;
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = (LayoutInflater)Application.Context.GetSystemService(Android.Content.Context.LayoutInflaterService);
            // Each row gets its own binding context built on the parent's Context and the shared
            // inflater holder, so rows carry separate DataContexts.
            IMvxAndroidBindingContext context = new MvvmCross.Binding.Droid.BindingContext.MvxAndroidBindingContext(parent.Context, _bindingContext.LayoutInflaterHolder);

            View itemView = context.BindingInflate(Resource.Layout.OrderPaymentItemViewLayout,null);
            return new OrderPaymentViewHolder(itemView, parent, _viewModel, context);
        }

        /// <summary>
        /// A null Items list shows zero rows.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public List<OrderPaymentDecor> Items
        {
            get => _items;
            set
            {
                _items = value; 
                // Any assignment, even of the same list, triggers a full redraw.
                this.NotifyDataSetChanged();
            } 
        }

    }
}
