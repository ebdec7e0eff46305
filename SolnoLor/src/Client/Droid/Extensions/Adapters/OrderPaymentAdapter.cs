/*
 * Shows an order's payments, one OrderPaymentViewHolder per OrderPaymentDecor. Setting Items
 * refreshes the whole list. Each holder gets its own MvvmCross binding context, built from the
 * parent's context and the shared layout inflater holder, so that layout bindings work. It also
 * gets the order details view model.
 */
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class OrderPaymentAdapter : RecyclerView.Adapter
    {
        #region Поля

        private List<OrderPaymentDecor> _items;
        private OrderDetailsViewModel _viewModel;
        private IMvxAndroidBindingContext _bindingContext;

        #endregion

        #region Методы

        /// <summary>
        /// The count check skips binding when the list has shrunk below this position. Bind fills
        /// in the views directly, and DataContext then makes the item the source for any layout
        /// bindings.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var ss = holder as OrderPaymentViewHolder;
            if (ss != null && Items.Count > position)
            {
                ss.Bind(Items[position]);
                ss.DataContext = Items[position];
            }
        }

        #endregion

        #region Constructor

        public OrderPaymentAdapter(OrderDetailsViewModel viewModel, IMvxAndroidBindingContext bindingContext)
        {
            _bindingContext = bindingContext;
            _viewModel = viewModel;
        }

        #endregion

        #region Методы

        /// <summary>
        /// A new binding context is created for each holder. The layout is inflated with no parent
        /// and the parent is handed to the holder separately.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = (LayoutInflater)Application.Context.GetSystemService(Android.Content.Context.LayoutInflaterService);
            var bindingContext = new
                MvvmCross.Binding.Droid.BindingContext.MvxAndroidBindingContext(parent.Context, _bindingContext.LayoutInflaterHolder);
            return new OrderPaymentViewHolder(bindingContext.BindingInflate(Resource.Layout.item_order_payment, null), parent, _viewModel, bindingContext);
        }

        public override int ItemCount
        {
            get
            {
                return Items?.Count ?? 0;
            }
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Every assignment, including one that sets null, triggers a full refresh. Null then gives
        /// an ItemCount of 0.
        /// </summary>
        public List<OrderPaymentDecor> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        #endregion
    }
}
