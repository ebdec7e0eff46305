/*
 * Drives the mail settings list for a MailSettingsViewModel: a header with the online-delivery
 * switch and a banner, one row per address, and a footer with an add button. The base
 * UniversalRecyclerAdapter asks this class for an item count, item types and header, footer and
 * standard holders, and calls back to bind each of them. Address rows read from an
 * ObservableCollection, and any change to that collection rebinds the whole list. The holders talk
 * straight to the view model: the header writes IsOnlineDeliveryEnabled and runs the banner and
 * info commands, the footer runs the add command, and each row runs the remove or edit command
 * with its own address. IsBannerVisible turns off both the switch and the add button.
 */
using System.Collections.ObjectModel;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;
using System.ComponentModel;
using Android.Support.Design.Widget;
using Android.Net;
using CheeseBind;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Geps;
using MvvmCross.Droid.Shared.Attributes;


namespace SolnoLor.Business.Droid.Extensions.Adapters
{
	public class MailSettingsAdapter : UniversalRecyclerAdapter
	{
		/// <summary>
		/// Null until SetItems is called; GetItemCount treats null as an empty list.
		/// </summary>
		private ObservableCollection<DaDataAddressDecor> _addresses; 
		private MailSettingsViewModel _viewModel;
		public MailSettingsAdapter(MailSettingsViewModel viewModel)
		{
			_viewModel = viewModel;
		}

		public void SetItems(ObservableCollection<DaDataAddressDecor> items)
		{
			_addresses = items;
			NotifyDataSetChanged();
			// The handler goes on whatever collection is passed in, so after SetItems any add,
			// remove or replace in it causes a full NotifyDataSetChanged.
			_addresses.CollectionChanged += (sender, e) => NotifyDataSetChanged();
		}

		public ObservableCollection<DaDataAddressDecor> Addresses
		{
			get { return _addresses; }
		}

		/// <summary>
		/// Counts only the addresses; the header and footer are not included in this number.
		/// </summary>
		protected override int GetItemCount()
		{
			return (_addresses == null) ? 0 : _addresses.Count;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			base.OnBindViewHolder(holder, position);
		}

		/// <summary>
		/// Every address row gets the same type, 1, so the detail-holder methods below are never
		/// chosen for these rows by this adapter.
		/// </summary>
		protected override int GetStandartOrDetailItemType(int positionInBaseList)
		{
			return 1; // Для представления элементов списка
		}

		protected override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder)
		{
			(holder as HeaderViewHolder).RebindViewHolder();
		}

		protected override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder)
		{
			(holder as FooterViewHolder).RebindViewHolder();
		}

		/// <summary>
		/// Positions are shifted by one, so position 1 binds the first address (index 0).
		/// </summary>
		protected override void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			(holder as RegularViewHolder).RebindViewHolder(_addresses[position -1]); // -1 для того, чтобы отобреазить элемент
		}

		protected override void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// Детальные действия относительно ViewHolder сейчас не реализаны 
		}

		protected override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
		{
			View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.include_mail_settings_header, parent, false);
			return new HeaderViewHolder(view, _viewModel, this);
		}

		protected override RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType)
		{
			View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_mail_settings, parent, false);
			// Each row gets the view model's remove and edit commands and passes its bound address
			// to them.
			return new RegularViewHolder(view, _viewModel.RemoveAddressCommand, _viewModel.EditAddressCommand, this);
		}

		protected override RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType)
		{
			return null; // Детальный вариант представления на данный момент не рализован 
		}

		protected override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent)
		{
			View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.include_mail_settings_footer, parent, false);
			return new FooterViewHolder(view, _viewModel, this);
		}

    }

    /// <summary>
    /// The header holder keeps the online-delivery switch and the view model in step in both
    /// directions. It also shows or hides the banner and the annotation.
    /// </summary>
    class HeaderViewHolder : RecyclerView.ViewHolder
    {
	    private MailSettingsAdapter _adapter;
		/// <summary>
		/// True only while RebindViewHolder is setting the switch from code. The CheckedChange
		/// handler ignores changes in that window, so a rebind does not write back to the view
		/// model or start another NotifyDataSetChanged.
		/// </summary>
		private bool _manualDataSetPropcess = false;
		private readonly MailSettingsViewModel _viewModel;

		public TextView DescriptionText { get; set; }
		public View DescriptionBlock { get; set; }
		public SwitchCompat OnlineDeliverySwitch { get; set; }
		public TextView BannerText { get; set; }
		public View BannerBlock { get; set; }
		public TextView AnnotationText { get; set; }
		public TextView BannerHeader { get; set; }
		public ImageView BannerIcon { get; set; }
		public CardView BannerTemplate { get; set; }
		
		public HeaderViewHolder(View itemView, MailSettingsViewModel vm, MailSettingsAdapter adapter) : base(itemView)
		{
			_viewModel = vm;
			_adapter = adapter;
			DescriptionText = itemView.FindViewById<TextView>(Resource.Id.text_view_online_delivery_description);
			DescriptionBlock = itemView.FindViewById<View>(Resource.Id.linear_layout_online_description_block);
			OnlineDeliverySwitch = itemView.FindViewById<SwitchCompat>(Resource.Id.switch_online_delivery);
			AnnotationText = itemView.FindViewById<TextView>(Resource.Id.text_view_online_delivery_annotation);
			BannerText = itemView.FindViewById<TextView>(Resource.Id.text_view_collapsed_banner_text);
			BannerTemplate = itemView.FindViewById<CardView>(Resource.Id.constraint_layout_collapsed_banner);
			BannerIcon = itemView.FindViewById<ImageView>(Resource.Id.image_view_banner);
			BannerBlock = itemView.FindViewById<View>(Resource.Id.linear_layout_mail_settings_collapsed_banner);
			BannerHeader = itemView.FindViewById<TextView>(Resource.Id.text_view_banner_letter);

			// Подписка на VM
			_viewModel.PropertyChanged += OnViewModelPropertyChanged;			
			
			// Установка слушателей
            OnlineDeliverySwitch.CheckedChange += (sender, e) =>
            {
                if (!_manualDataSetPropcess)
                {
                    // Only assigns when the value really differs, so the PropertyChanged that
                    // follows does not feed the same value back into the switch.
                    if (_viewModel.IsOnlineDeliveryEnabled != e.IsChecked)
                    {
                        _viewModel.IsOnlineDeliveryEnabled = e.IsChecked;
                    }
                    // Rebinds every row, which also refreshes the annotation visibility and the
                    // enabled state of the header and footer for the new setting.
                    _adapter.NotifyDataSetChanged();
                }
            };
			BannerTemplate.Click += (sender, e) =>
			{
				_viewModel.BannerCommand.Execute(null);
			};

			// Установка текста
			DescriptionText.Text = "Вы можете получать заказные письма от органов власти в электронном виде. Просто подключите онлайн-доставку!";
			DescriptionBlock.Click += (sender, e) =>
			{
				_viewModel.AdditionalInfoCommand.Execute(null);
			};
		}

		/// <summary>
		/// Updates the switch when the view model changes. This is not guarded by the flag, so the
		/// CheckedChange handler runs too; the property already matches, so it only calls
		/// NotifyDataSetChanged.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsOnlineDeliveryEnabled")
			{
				OnlineDeliverySwitch.Checked = _viewModel.IsOnlineDeliveryEnabled;
			}
		}

        /// <summary>
        /// Copies view model state onto the header views with the switch listener muted. The flag
        /// is cleared at the end, so the next change made by the user is handled again.
        /// </summary>
        public void RebindViewHolder()
        {
            _manualDataSetPropcess = true;

            // While the banner is shown, the user cannot change online delivery.
            OnlineDeliverySwitch.Enabled = !_viewModel.IsBannerVisible;
            OnlineDeliverySwitch.Checked = _viewModel.IsOnlineDeliveryEnabled;

            BannerIcon.SetImageResource(Resource.Drawable.white_drawing_exclamation);
            BannerText.Text = _viewModel.BannerText;

            Utils.SetBooleanVisibility(AnnotationText, _viewModel.IsOnlineDeliveryEnabled);
            AnnotationText.TextFormatted = Android.Text.Html.FromHtml(StringResources.MailSettings_BannerText_Confirmed); 
            Utils.SetBooleanVisibility(AnnotationText, _viewModel.IsOnlineDeliveryEnabled);
			Utils.SetBooleanVisibility(BannerHeader, false);
			BannerText.SetMaxLines(5);
			// The banner block is shown exactly when the view model reports it as visible.
			Utils.SetBooleanVisibility(BannerBlock, _viewModel.IsBannerVisible);

            _manualDataSetPropcess = false;
        }
    }
   

    /// <summary>
    /// The footer holder acts as its own click listener for the add button.
    /// </summary>
    class FooterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private readonly MailSettingsViewModel _viewModel;
        private MailSettingsAdapter _adapter;
        public Button AddButton { get; set; }
        public ImageView AddAddressImage { get; set; }
        public TextView AddAddressText { get; set; }

        public FooterViewHolder(View itemView, MailSettingsViewModel viewModel, MailSettingsAdapter adapter) : base(itemView)
        {
            _viewModel = viewModel;
            _adapter = adapter;
            AddButton = itemView.FindViewById<Button>(Resource.Id.button_mail_settings_add);
            AddButton.SetOnClickListener(this);
        }

        /// <summary>
        /// Runs AddAddressCommand with no parameter; the null check skips the command when no view
        /// model was given.
        /// </summary>
        public void OnClick(View v)
        {
            if (_viewModel != null)
            {
                _viewModel.AddAddressCommand.Execute(null);
            }
        }

        /// <summary>
        /// The add button is enabled only while the banner is hidden, the same rule the header
        /// applies to the switch.
        /// </summary>
        public void RebindViewHolder()
        {
            AddButton.Enabled = !_viewModel.IsBannerVisible;
        }
    }

    /// <summary>
    /// An address row that forwards delete and edit taps to view model commands.
    /// </summary>
    class RegularViewHolder : RecyclerView.ViewHolder
    {
        public Button DeleteButton { get; set; }
        public Button EditButton { get; set; } 
        public TextView Address { get; set; }
        

        public RegularViewHolder(View itemView, System.Windows.Input.ICommand removeCommand, System.Windows.Input.ICommand editCommand, MailSettingsAdapter adapter) : base(itemView)
        {
            DeleteButton = itemView.FindViewById<Button>(Resource.Id.button_mail_settings_item_delete);
            EditButton = itemView.FindViewById<Button>(Resource.Id.button_mail_settings_item_edit);
            Address = itemView.FindViewById<TextView>(Resource.Id.text_view_mail_address);

            // При клике удалить, останаливаем сие действие на View, заилетает наш Item и мы его удаляем 
            DeleteButton.Click += (sender, e) =>
            { removeCommand.Execute(Item); };
            // Like the delete handler above, this reads Item when the click happens, not when the
            // handler is attached. A recycled holder therefore always acts on the address it was
            // bound to most recently.
            EditButton.Click += (sender, e) =>
            { editCommand.Execute(Item); };
        }

        public DaDataAddressDecor Item { get; set; }

        /// <summary>
        /// Stores the address so the click handlers can find it, then shows its AddressStr.
        /// </summary>
        public void RebindViewHolder(DaDataAddressDecor address)
        {
            Item = address;
            Address.Text = Item.AddressStr;
        }
    }
}
