/*
 * Lists the mail addresses of a MailSettingsViewModel between a header and a footer. SetItems
 * keeps the given ObservableCollection itself, not a copy, and refreshes the whole list on every
 * change to it, so the view model can add or remove addresses directly. Rows are created with the
 * view model's remove and edit commands, while the header and footer holders get the view model
 * and this adapter.
 */
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.BindingContext;
using SolnoLor.Common.ViewModels.Geps;
using System.Collections.ObjectModel;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    /// <summary>
    /// Адаптер для письма
    /// </summary>
    public class MailSettingsAdapter : UniversalRecyclerAdapter
    {
        /// <summary>
        /// Shared with the caller, so changes the caller makes trigger NotifyDataSetChanged through
        /// the handler added in SetItems.
        /// </summary>
        private ObservableCollection<DaDataAddressDecor> _addresses;

        private MailSettingsViewModel _viewModel;

        public MailSettingsAdapter(MailSettingsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// The items argument must be non-null, because the handler is attached to it directly
        /// after the first refresh.
        /// </summary>
        public void SetItems(ObservableCollection<DaDataAddressDecor> items)
        {
            _addresses = items;
            NotifyDataSetChanged();

            _addresses.CollectionChanged += delegate
            {
                NotifyDataSetChanged();
            };
        }

        public ObservableCollection<DaDataAddressDecor> Addresses { get { return _addresses; } }

        /// <summary>
        /// Counts only the addresses, so the count is zero before SetItems is called.
        /// </summary>
        protected override int GetItemCount()
        {
            if (_addresses != null)
                return _addresses.Count;

            return 0;
        }

        /// <summary>
        /// Only forwards to the base adapter.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
        }

        /// <summary>
        /// Every address row reports type 1, and detail creation returns null.
        /// </summary>
        protected override int GetStandartOrDetailItemType(int positionInBaseList)
        {
            return 1;
        }

        protected override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder)
        {
            (holder as HeaderViewHolder).RebindViewHolder();
        }

        protected override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder)
        {
            (holder as FooterViewHolder).RebindViewHolder();
        }

        protected override void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as RegularViewHolder).RebindViewHolder(_addresses[position - 1]);
        }

        protected override void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position)
        {
        }

        protected override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.mail_settings_header, parent, false);
            return new HeaderViewHolder(itemView, _viewModel, this);
        }

        protected override RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.mail_settings_item, parent, false);
            // Each row receives RemoveAddressCommand and EditAddressCommand as they are when the
            // row is created.
            return new RegularViewHolder(itemView, _viewModel.RemoveAddressCommand, _viewModel.EditAddressCommand, this);
        }

        protected override RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        protected override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.mail_settings_footer, parent, false);
            return new FooterViewHolder(itemView, _viewModel, this);
        }
    }
}
