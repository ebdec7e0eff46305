/*
 * Shows the user's vehicles as an editable list inside an MvvmCross fragment and saves them
 * through VehiclesViewModel. VehiclesView inflates the layout and attaches VehiclesAdapter to the
 * RecyclerView. It refills the adapter whenever the view model raises Transports, and rebuilds the
 * options menu so the Save button follows CanSave and IsFieldsFilledAndValidated. The adapter
 * keeps its own list of Transports and puts a banner header at adapter position 0, so a row's
 * position is its item index plus one. Row holders write typed text back into their item and set
 * CanSave, while a flag on the adapter silences that during binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;
using IMenu = Android.Views.IMenu;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Fragment hosted in RootViewModel's content frame; it listens to global layout passes of the
    /// main view and to clicks on the Save action view it puts in the options menu.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(VehiclesViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.VehiclesView")]
    public class VehiclesView : BusyCapableMvxFragment<VehiclesViewModel>, ViewTreeObserver.IOnGlobalLayoutListener, View.IOnClickListener
    {
        /// <summary>
        /// Holds the vehicle rows; null until OnCreateView runs, which every method touching the
        /// adapter relies on.
        /// </summary>
        private RecyclerView _vehicleRecycler;

        /// <summary>
        /// Main view from the layout, kept so OnGlobalLayout can measure it against the root view.
        /// </summary>
        private View _av;

        /// <summary>
        /// Builds the bound layout, sets up the list and subscribes to view model changes. Any
        /// Transports change refills the adapter and refreshes the menu. CanSave or
        /// IsFieldsFilledAndValidated changes only refresh the menu, which re-runs
        /// OnCreateOptionsMenu and recomputes the Save button's Enabled state.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The view returned by the base call is replaced here by the MvvmCross binding
            // inflation of the vehicles layout.
            view = this.BindingInflate(Resource.Layout.view_vehicles_new, null);

            // AdjustPan makes the window pan to keep a focused field visible above the soft
            // keyboard instead of resizing the layout.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);

            _vehicleRecycler = view.FindViewById<RecyclerView>(Resource.Id.vehicle_recyclerView);
            // Without a parent activity no layout manager is set.
            if (ParentActivity != null)
            {
                var llManager = new LinearLayoutManager(ParentActivity);
                _vehicleRecycler.SetLayoutManager(llManager);
            }

            // Fills the list at once if Transports is already loaded; later loads arrive through
            // the PropertyChanged handler below.
            UpdateRecyclerViewDataSource();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName.Equals(nameof(VehiclesViewModel.Transports)))
                    {
                        UpdateRecyclerViewDataSource();

                        ParentActivity?.InvalidateOptionsMenu();
                    }
                    else if(e.PropertyName.Equals(nameof(VehiclesViewModel.CanSave)) || e.PropertyName.Equals(nameof(VehiclesViewModel.IsFieldsFilledAndValidated)))
                    {
                        ParentActivity?.InvalidateOptionsMenu();
                    }
                };
            }

            _av = view.FindViewById(Resource.Id.mainView);
            _av.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            return view;
        }

        /// <summary>
        /// Creates the adapter on first use and otherwise reuses it. In both cases it copies the
        /// current Transports in, flags every item SelectedForEdit and notifies each row. Does
        /// nothing until both the view model's Transports and the RecyclerView exist.
        /// </summary>
        private void UpdateRecyclerViewDataSource()
        {
            if (ViewModel?.Transports != null && _vehicleRecycler != null)
            {
                var adapter = _vehicleRecycler.GetAdapter();
                if (adapter == null)
                {
                    // Header and footer are enabled so the banner sits at adapter position 0 and
                    // the add-vehicle row after the last vehicle.
                    var vehicleAdapter = new VehiclesAdapter(ViewModel, _vehicleRecycler, this)
                    {
                        EnableFooter = true,
                        EnableHeader = true,
                    };
                    // The adapter is attached before SetItems so the notifications raised by
                    // SetItems and the flag setters reach an attached RecyclerView.
                    _vehicleRecycler.SetAdapter(vehicleAdapter);
                    vehicleAdapter.SetItems(ViewModel.Transports);
                    vehicleAdapter.SetEditableFlagsForAll();
                    vehicleAdapter.ExpandAllItems();
                }
                else
                {
                    (adapter as VehiclesAdapter).SetItems(ViewModel.Transports);
                    (adapter as VehiclesAdapter).SetEditableFlagsForAll();
                    (adapter as VehiclesAdapter).ExpandAllItems();
                }
            }
        }

        /// <summary>
        /// Leaving the screen triggers the view model's save command, so edits are saved without
        /// pressing Save.
        /// </summary>
        public override void OnStop()
        {
            ViewModel.SaveCommand.Execute();
            ViewModel.OnSaveComplete += OnPresaveComplete;

            base.OnStop();
        }

        void OnPresaveComplete(object sender, bool e)
        {
        }

        /// <summary>
        /// Re-applies the edit flag to every item when the fragment returns, so all rows come back
        /// in edit mode.
        /// </summary>
        public override void OnResume()
        {
            if (_vehicleRecycler != null && _vehicleRecycler.GetAdapter() != null)
            {
                (_vehicleRecycler.GetAdapter() as VehiclesAdapter).ExpandAllItems();
            }

            base.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Measures how much of the root view the main view does not cover. For example, a root
        /// height of 1920 and a view height of 1200 give 720, which is passed to Utils.GetPixels.
        /// </summary>
        public void OnGlobalLayout()
        {
            var rootHeight = _av.RootView.Height;
            var viewHeight = _av.Height;
            var dif = rootHeight - viewHeight;
            Utils.GetPixels(dif);
        }

        /// <summary>
        /// Adds a vehicle through AddCommand and scrolls so the last adapter position is at the
        /// top. It first subscribes a handler that reports an insertion at the last item index once
        /// TransportAdded fires. The new last item is flagged for editing if its registration
        /// number or Sts is empty.
        /// </summary>
        void Btn_Click(object sender, EventArgs e)
        {
            var adapter = _vehicleRecycler.GetAdapter() as VehiclesAdapter;
            ViewModel.TransportAdded += (sender2, e2) =>
            {
                if ( ViewModel.Transports?.Count != 0)
                {
                    adapter.NotifyItemInserted(ViewModel.Transports.Count - 1);
                }
            };
            ViewModel.AddCommand.Execute();
            var layoutManager1 = _vehicleRecycler.GetLayoutManager() as LinearLayoutManager;
            layoutManager1.ScrollToPositionWithOffset((_vehicleRecycler.GetAdapter().ItemCount - 1), 0);
            var item = ViewModel.Transports.LastOrDefault();
            if (item != null)
            {
                if (!item.RegistrationNumber.HasValue() || !item.Sts.HasValue())
                {
                    adapter.SelectItemByIndex(adapter.ItemCount - 1);
                }
            }
        }

        /// <summary>
        /// Save action view click: subscribes a handler that recopies Transports into the adapter
        /// after OnSaveComplete, runs SaveCommand and hides the keyboard.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.save_menu_item)
            {              
                ViewModel.OnSaveComplete += (sender, e) => (_vehicleRecycler.GetAdapter() as VehiclesAdapter).SetItems(ViewModel.Transports);
                ViewModel.SaveCommand.Execute();              
                HideKeyboard();
            }
        }

        /// <summary>
        /// Adds a Save item shown as a custom action view that is always in the bar. Its TextView
        /// is enabled only when CanSave and IsFieldsFilledAndValidated are both true. Clicks on it
        /// reach OnClick through this fragment.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            var menuItem = menu.Add(StringResources.Save);
            menuItem.SetActionView(Resource.Layout.menu_save);
            menuItem.SetShowAsAction(ShowAsAction.Always);

            var save = menuItem.ActionView.FindViewById<TextView>(Resource.Id.save_menu_item);
            save.Enabled = ViewModel.CanSave && ViewModel.IsFieldsFilledAndValidated;
            save.SetText(Resource.String.main_save_string);
            if (!save.HasOnClickListeners)
            {
                save.SetOnClickListener(this);
            }
        }
    }

    /// <summary>
    /// Adapter for the vehicle list: an optional banner header, one editable row per transport and
    /// an add-vehicle footer. Item indexes into _transports are adapter positions minus one because
    /// of the header.
    /// </summary>
    internal class VehiclesAdapter : UniversalRecyclerAdapter
    {
        private VehiclesView _vehiclesView;
        private List<PrivateDataTransportViewModel> _transports;
        /// <summary>
        /// Set only while OnBindStandartViewHolder pushes item values into the text fields, so the
        /// text-changed handlers can ignore those programmatic changes.
        /// </summary>
        private bool _manualDataSetProcess;
        private VehiclesViewModel _viewModel;
        private RecyclerView _container;

        /// <summary>
        /// Returns a new list holding the current items, so callers can change it without changing
        /// the adapter's list.
        /// </summary>
        public List<PrivateDataTransportViewModel> GetTransports()
        {
            var result = new List<PrivateDataTransportViewModel>();
            foreach (var transport in _transports)
            {
                result.Add(transport);
            }
            return result;
        }

        /// <summary>
        /// Takes an index into _transports, not an adapter position; an out-of-range index throws.
        /// </summary>
        public PrivateDataTransportViewModel GetItemByPosition(int position)
        {
            return _transports[position];
        }

        public VehiclesAdapter( VehiclesViewModel vm, RecyclerView container, VehiclesView vehiclesView) : base()
        {
            _viewModel = vm;
            _container = container;
            _vehiclesView = vehiclesView;
        }
        /// <summary>
        /// Every non-header, non-footer row uses view type 1, so all vehicles share one row layout.
        /// </summary>
        protected override int GetStandartOrDetailItemType(int positionInBaseList)
        {
            int type = 1;
            return type;
        }
        protected override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder)
        {

        }
        protected override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder)
        {

        }
        /// <summary>
        /// Sets SelectedForEdit on every item and notifies each one; an empty or unset list is left
        /// alone.
        /// </summary>
        public void ExpandAllItems()
        {
            if (_transports != null &&  _transports.Count() != 0)
            {
                for (int i = 0; i < _transports.Count; i++)
                {
                    SelectItemByIndex(i);
                }
            }
        }
        /// <summary>
        /// Flags one item for editing and notifies that index; an index at or past the item count
        /// is ignored.
        /// </summary>
        public void SelectItemByIndex(int index)
        {
            if (_transports.Count > index)
            {
                GetItemByPosition(index).SelectedForEdit = true;
                NotifyItemChanged(index);
            }
        }
        /// <summary>
        /// Takes an adapter position, hence the minus one for the header. Position 3 removes
        /// _transports[2], then the whole list is redrawn.
        /// </summary>
        public void DeleteItem(int i)
        {
            if (_transports != null)
            {
                _transports.RemoveAt(i - 1);
                NotifyDataSetChanged();
            }
        }
        /// <summary>
        /// Replaces the adapter's list with a new list built from the collection, so later changes
        /// to the view model's collection only show after SetItems runs again.
        /// </summary>
        public void SetItems(ResettableObservableCollection<PrivateDataTransportViewModel> items)
        {
            _transports = items.ToList();
            NotifyDataSetChanged();
        }
        /// <summary>
        /// Clears SelectedForEdit on flagged items and notifies only those that changed.
        /// </summary>
        public void ClearEditableFlags()
        {
            for (int i = 0; i < _transports.Count; i++)
            {
                if (GetItemByPosition(i).SelectedForEdit)
                {
                    GetItemByPosition(i).SelectedForEdit = false;
                    NotifyItemChanged(i);
                }
            }
        }
        /// <summary>
        /// Flags every unflagged item for editing and notifies only those that changed, so items
        /// already flagged are not redrawn.
        /// </summary>
        public void SetEditableFlagsForAll()
        {
            for (int i = 0; i < _transports.Count; i++)
            {
                if (!GetItemByPosition(i).SelectedForEdit)
                {
                    GetItemByPosition(i).SelectedForEdit = true;
                    NotifyItemChanged(i);
                }
            }
        }
        /// <summary>
        /// True when at least one item is flagged SelectedForEdit.
        /// </summary>
        public bool HasInEditedItem
        {
            get
            {
                return _transports.ToList().Exists(x => x.SelectedForEdit == true);
            }
        }
        /// <summary>
        /// Zero before the first SetItems call.
        /// </summary>
        protected override int GetItemCount()
        {
            return _transports != null ? _transports.Count : 0;
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
        }
        /// <summary>
        /// Binds position to item position - 1, then fills the three fields while
        /// _manualDataSetProcess is set. That keeps the text-changed handlers from marking CanSave
        /// and writing the same values back. Handlers are attached only after the values are in
        /// place.
        /// </summary>
        protected override void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolderEditable).Item = GetItemByPosition(position - 1);
            var vh = (holder as ViewHolderEditable);

            _manualDataSetProcess = true;
            vh.SetVehicleName(vh.Item.Name);
            vh.SetStsNumber(vh.Item.Sts);
            vh.SetRegNumber(vh.Item.RegistrationNumber);
            _manualDataSetProcess = false;

            vh.BindTextChanged();
        }

        protected override void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position)
        {

        }
        /// <summary>
        /// Header row: the vehicle banner layout.
        /// </summary>
        protected override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.vehicle_banner_item, parent, false);
            return new HeaderViewHolder(itemView, _viewModel, this, _container);
        }
        /// <summary>
        /// Vehicle row: an editable holder that can reach the view model, this adapter and the
        /// fragment.
        /// </summary>
        protected override RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.vehicle_item, parent, false);
            return new ViewHolderEditable(itemView, _viewModel, this, _vehiclesView);
        }
        /// <summary>
        /// No detail rows are used, so no detail holder is created.
        /// </summary>
        protected override RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }
        /// <summary>
        /// Footer row: the add-vehicle layout.
        /// </summary>
        protected override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.vehicle_add_item, parent, false);
            return new FooterViewHolder(itemView, _viewModel, this, _container);
        }
        /// <summary>
        /// Holder for one vehicle row, with text fields for name, registration number and Sts, a
        /// delete button and a help toggle. Item is the view model it edits, set on every bind.
        /// </summary>
        public class ViewHolderEditable : RecyclerView.ViewHolder
        {
            private TextView _vehicleRegNumber;
            private TextView _vehicleName;
            private TextView _vehicleSts;
            private readonly VehiclesViewModel _vm;
            private VehiclesAdapter _adapter;
            private VehiclesView _vehiclesView;
            /// <summary>
            /// Validation results; only _isRegNumberValid is set, by ValidateRegNumber.
            /// </summary>
            bool _isRegNumberValid;
            bool _isStsValid;
            bool _isVehicleNameValid;


            private ImageView _deleteHehicleImage;

            private Color guDarkGray = Application.Context.Resources.GetColor(Resource.Color.guDarkGray);
            public PrivateDataTransportViewModel Item { get; set; }

            public ViewHolderEditable(View itemView, VehiclesViewModel vm, RecyclerView.Adapter adapter, VehiclesView vehiclesView) : base(itemView)
            {
                _vm = vm;
                _adapter = adapter as VehiclesAdapter;
                _vehiclesView = vehiclesView;

                VehicleName = itemView.FindViewById<EditText>(Resource.Id.vehicle_name);

                VehicleRegNumber = itemView.FindViewById<EditText>(Resource.Id.vehicle_number_reg);
                VehicleSts = itemView.FindViewById<EditText>(Resource.Id.vehicle_sts);

                _deleteHehicleImage = itemView.FindViewById<ImageView>(Resource.Id.delete_vehicle_image);
                // Delete marks the screen as having unsaved changes before asking the view model
                // to remove this row's item.
                _deleteHehicleImage.Click += (sender, e) =>
                {

                    _vm.CanSave = true;
                    _vm.DeleteCommand.Execute(Item);
                };
                var helpLayout = itemView.FindViewById(Resource.Id.help_layout);
                var tipImage = itemView.FindViewById(Resource.Id.tip_image);
                // Toggles the help image below the row. It hides the keyboard first, slides the
                // image in when showing it and hides it with no animation.
                helpLayout.Click += (sender, e) =>
                {

                    _vehiclesView.HideKeyboard();

                    if (tipImage.Visibility == ViewStates.Gone)
                    {
                        tipImage.SetBooleanVisibility(true);
                        var anim = AnimationUtils.LoadAnimation(Application.Context, Resource.Animation.enter_slide_up);
                        tipImage.Animation = anim;
                        tipImage.Animation.Start();
                    }
                    else
                    {
                        tipImage.SetBooleanVisibility(false);
                    }
                };
            }
            /// <summary>
            /// Copies all three field texts into the item at AdapterPosition - 1; adapter position
            /// 1 maps to the first item.
            /// </summary>
            void SaveDataInItem()
            {
                _adapter.GetItemByPosition(AdapterPosition - 1).Name = VehicleName.Text;
                _adapter.GetItemByPosition(AdapterPosition - 1).RegistrationNumber = VehicleRegNumber.Text;
                _adapter.GetItemByPosition(AdapterPosition - 1).Sts = VehicleSts.Text;
            }

            /// <summary>
            /// Each of the three handlers returns at once during a programmatic bind. Otherwise it
            /// sets CanSave when the sender's text differs from e.Text and copies the field into
            /// Item.
            /// </summary>
            private void VehicleNameTextChanged(object sender, Android.Text.TextChangedEventArgs e)
            {
                if (_adapter._manualDataSetProcess)
                {
                    return;
                }
                if (!((sender as TextView).Text.Equals(e.Text)))
                {
                    _vm.CanSave = true;
                }
                Item.Name = VehicleName.Text;
            }
            private void VehicleRegnumberTextChanged(object sender, Android.Text.TextChangedEventArgs e)
            {
                if (_adapter._manualDataSetProcess)
                {
                    return;
                }

                if (!((sender as TextView).Text.Equals(e.Text)))
                {
                    _vm.CanSave = true;
                }
                Item.RegistrationNumber = VehicleRegNumber.Text;
            }
            private void VehicleStsTextChanged(object sender, Android.Text.TextChangedEventArgs e)
            {
                if (_adapter._manualDataSetProcess)
                {
                    return;
                }

                if (!((sender as TextView).Text.Equals(e.Text)))
                {
                    _vm.CanSave = true;
                }
                Item.Sts = VehicleSts.Text;
            }
            /// <summary>
            /// Attaches the three text-changed handlers; UnBindTextChanged detaches the same three.
            /// </summary>
            public void BindTextChanged()
            {
                VehicleName.TextChanged += VehicleNameTextChanged;
                VehicleRegNumber.TextChanged += VehicleRegnumberTextChanged;
                VehicleSts.TextChanged += VehicleStsTextChanged;         
            }
            public void UnBindTextChanged()
            {
                VehicleName.TextChanged -= VehicleNameTextChanged;
                VehicleRegNumber.TextChanged -= VehicleRegnumberTextChanged;
                VehicleSts.TextChanged -= VehicleStsTextChanged;
            }
            /// <summary>
            /// A name is valid when it is not empty and matches, ignoring case, no other
            /// transport's non-empty name. Transports flagged SelectedForEdit are left out of the
            /// comparison.
            /// </summary>
            private bool ChechVehicleName()
            {
                if (string.IsNullOrEmpty(VehicleName.Text))
                {
                    return false;
                }
                foreach (var transport in _vm.Transports)
                {
                    if (!string.IsNullOrEmpty(transport.Name) && !transport.SelectedForEdit && VehicleName.Text.ToLower().Equals(transport.Name.ToLower()))
                    {
                        return false;
                    }
                }
                return true;
            }
            /// <summary>
            /// An Sts fails when the regex attribute check on the Sts property returns anything
            /// non-null, or when it is empty. It also fails when, after
            /// TextHelper.ReplaceLatinWithCyrillic, it equals ignoring case a non-empty Sts of a
            /// transport not flagged SelectedForEdit.
            /// </summary>
            private bool CheckSts()
            {
                if (Utils.CheckRegexAttr(Item.GetType(), nameof(PrivateDataTransportViewModel.Sts), VehicleSts.Text) != null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(VehicleSts.Text))
                {
                    return false;
                }

                var currentVehicle = TextHelper.ReplaceLatinWithCyrillic(VehicleSts.Text);

                foreach (var transport in _vm.Transports)
                {
                    if (!string.IsNullOrEmpty(transport.Sts) && !transport.SelectedForEdit && currentVehicle.ToLower().Equals(transport.Sts.ToLower()))
                    {
                        return false;
                    }
                }
                return true;
            }
            /// <summary>
            /// Colors the registration number field orange-red when CheckRegNumber fails and dark
            /// green when it passes, and stores the result.
            /// </summary>
            public void ValidateRegNumber()
            {
                _isRegNumberValid = CheckRegNumber();
                if (!_isRegNumberValid)
                {
                    _vehicleRegNumber.SetTextColor(Color.OrangeRed);
                }
                else
                {
                    _vehicleRegNumber.SetTextColor(Color.DarkGreen);
                }
            }

            /// <summary>
            /// Same rules as CheckSts, applied to the RegistrationNumber property and field: the
            /// regex attribute check, non-empty, and no case-insensitive match after
            /// Latin-to-Cyrillic replacement.
            /// </summary>
            private bool CheckRegNumber()
            {
                if (Utils.CheckRegexAttr(Item.GetType(), nameof(PrivateDataTransportViewModel.RegistrationNumber), VehicleRegNumber.Text) != null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(VehicleRegNumber.Text))
                {
                    return false;
                }

                var currentVehicle = TextHelper.ReplaceLatinWithCyrillic(VehicleRegNumber.Text);

                foreach (var transport in _vm.Transports)
                {
                    if (!string.IsNullOrEmpty(transport.RegistrationNumber) && !transport.SelectedForEdit && currentVehicle.ToLower().Equals(transport.RegistrationNumber.ToLower()))
                    {
                        return false;
                    }
                }
                return true;
            }
            /// <summary>
            /// Returns the second label only for an item that is not new and whose three fields are
            /// all empty; otherwise it returns the first.
            /// </summary>
            private string PositiveText
            {
                get
                {
                    string str = "Сохранить";
                    if (!Item.IsNew && EmptyValues)
                    {
                        str = "Удалить";
                    }
                    return str;
                }
            }

            /// <summary>
            /// True only when name, registration number and Sts fields are all null or empty.
            /// </summary>
            bool EmptyValues
            {
                get
                {
                    return string.IsNullOrEmpty(VehicleRegNumber.Text) && string.IsNullOrEmpty(VehicleSts.Text) &&
                        string.IsNullOrEmpty(VehicleName.Text);
                }
            }
            /// <summary>
            /// Null or empty values become string.Empty before being put in the field.
            /// </summary>
            public void SetVehicleName(string value) => VehicleName.Text = string.IsNullOrEmpty(value) ? string.Empty : value;

            public void SetRegNumber(string value) => VehicleRegNumber.Text = string.IsNullOrEmpty(value) ? string.Empty : value;

            public void SetStsNumber(string value) => VehicleSts.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            public TextView VehicleRegNumber { get => _vehicleRegNumber; set => _vehicleRegNumber = value; }
            public TextView VehicleName { get => _vehicleName; set => _vehicleName = value; }
            public TextView VehicleSts { get => _vehicleSts; set => _vehicleSts = value; }
        }

        /// <summary>
        /// Banner row: sets its title and icon and opens car number info through
        /// ShowCarNumberInfoCommand when the card is tapped. Its text comes from
        /// StringResources.VehiclesBannerAttention2, rendered as HTML with web-link styling in
        /// color #8f8f94 in compact mode.
        /// </summary>
        class HeaderViewHolder : RecyclerView.ViewHolder
        {
            public HeaderViewHolder(View itemView, VehiclesViewModel vm, RecyclerView.Adapter adapter, RecyclerView parent) : base(itemView)
            {
                var warn_tv = itemView.FindViewById<TextView>(Resource.Id.warning_text);
                itemView.FindViewById<TextView>(Resource.Id.warning_title).Text = "Полезно!";
                itemView.FindViewById<ImageView>(Resource.Id.image_button).SetImageResource(Resource.Drawable.ic__);

                itemView.FindViewById<CardView>(Resource.Id.warning_container).Click += (sender, e) => vm?.ShowCarNumberInfoCommand.Execute();


                var text = SolnoLor.Business.Droid.Helpers.HtmlHelper.FromHtml(Utils.GetHtmlWebLinkStyleString(StringResources.VehiclesBannerAttention2, "#8f8f94"), FromHtmlOptions.ModeCompact);
                warn_tv.TextFormatted = text;
            }
        }
        /// <summary>
        /// Add-vehicle row; its click adds a transport through the view model.
        /// </summary>
        class FooterViewHolder : RecyclerView.ViewHolder
        {
            private LinearLayout _addVehicleImage;
            public LinearLayout AddVehicleImage { get => _addVehicleImage; set => _addVehicleImage = value; }
            private readonly VehiclesViewModel _vm;
            private VehiclesAdapter _adapter;
            RecyclerView _rec;
            public FooterViewHolder(View itemView, VehiclesViewModel vm, RecyclerView.Adapter adapter, RecyclerView parent) : base(itemView)
            {
                _vm = vm;
                _rec = parent;
                _adapter = adapter as VehiclesAdapter;

                AddVehicleImage = itemView.FindViewById<LinearLayout>(Resource.Id.add_new_vehicle_image);
                // Subscribes a handler that redraws the whole list and sets CanSave once
                // TransportAdded fires with a non-empty list, then runs AddCommand. If the last
                // transport then lacks a registration number or Sts, it is flagged for editing.
                AddVehicleImage.Click += (sender, e) =>
                {

                    _vm.TransportAdded += (sender2, e2) =>
                    {
                        if ( _vm.Transports != null && _vm.Transports.Count != 0)
                        {
                            _adapter.NotifyDataSetChanged();
                            _vm.CanSave = true;
                        }
                    };
                    _vm.AddCommand.Execute();
                    var item = _vm.Transports.LastOrDefault();
                    if (item != null)
                    {
                        if (!item.RegistrationNumber.HasValue() || !item.Sts.HasValue())
                        {
                            // ItemCount - 3 picks index 2 when ItemCount is 5, the last of three
                            // transports if ItemCount counts the header and footer.
                            _adapter.SelectItemByIndex(_adapter.ItemCount - 3);
                        }
                    }
                };
            }
        }
    }
}
