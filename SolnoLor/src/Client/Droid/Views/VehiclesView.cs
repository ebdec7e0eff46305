/*
 * Edits the user's list of vehicles in a RecyclerView: a tip banner header, one editable row per
 * PrivateDataTransportViewModel, and an add-vehicle footer. VehiclesView creates a VehiclesAdapter
 * once and gives it new items whenever the view model's Transports property changes. Each row
 * writes text edits straight into its item and sets the view model's CanSave. The options-menu
 * Save item is enabled from CanSave and IsFieldsFilledAndValidated, so a change to either property
 * invalidates the menu. SaveCommand runs from the Save button and also whenever the fragment
 * stops.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;

namespace SolnoLor.Client.Droid.Views
{
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Binding.Droid.BindingContext;

    using SolnoLor.Client.Droid.Extensions;
    using SolnoLor.Client.Droid.Extensions.Adapters;
    using SolnoLor.Client.Droid.Helpers;
    using SolnoLor.Common;
    using SolnoLor.Common.Extensions;
    using SolnoLor.Common.ViewModels;
    using SolnoLor.Common.ViewModels.Entities;
    using SolnoLor.Common.ViewModels.Profile;
    using SolnoLor.Entities.Extensions;

    using Android.Runtime;
    using Android.Support.V7.Widget;

    using MvvmCross.Droid.Support.V7.RecyclerView;

    /// <summary>
    /// Fragment hosting the vehicle list; it passes itself to the adapter so rows can hide the
    /// keyboard, and it listens for clicks on the Save action view.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(VehiclesViewModel))]
    [Register("solnolor.client.droid.views.VehiclesView")]
    public class VehiclesView : Base.BusyCapableMvxFragment<VehiclesViewModel>, ViewTreeObserver.IOnGlobalLayoutListener, View.IOnClickListener
    {
        /// <summary>
        /// Root layout whose global-layout callbacks arrive in OnGlobalLayout.
        /// </summary>
        private View _av;

        private RecyclerView _vehicleRecycler;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.Profile_VehiclesView, null);
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            _vehicleRecycler = view.FindViewById<RecyclerView>(Resource.Id.vehiclesRecycler);
            // A RecyclerView shows no rows without a layout manager, and one is only created here
            // when the parent activity is present.
            if (ParentActivity != null)
            {
                var layoutManager = new LinearLayoutManager(ParentActivity);
                _vehicleRecycler.SetLayoutManager(layoutManager);
            }
            // Covers data already loaded; later updates come through the PropertyChanged handler
            // below.
            UpdateRecyclerViewDataSource();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += (sender, e) =>
                    {
                        // Property names are matched as plain strings, so renaming these
                        // view-model properties stops these updates without any compile error.
                        if (e.PropertyName.Equals("Transports"))
                        {
                            UpdateRecyclerViewDataSource();
                            ParentActivity?.InvalidateOptionsMenu();
                            return;
                        }

                        // Both properties feed the Save item's enabled state in
                        // OnCreateOptionsMenu, so rebuilding the menu is enough to refresh it.
                        if (e.PropertyName.Equals("CanSave") || e.PropertyName.Equals("IsFieldsFilledAndValidated"))
                        {
                            ParentActivity?.InvalidateOptionsMenu();
                        }
                    };
            }

            _av = view.FindViewById<View>(Resource.Id.rootView);
            _av.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            return view;
        }

        private void UpdateRecyclerViewDataSource()
        {
            // Does nothing until both the data and the recycler exist.
            if (ViewModel?.Transports != null && _vehicleRecycler != null)
            {
                var adapter = _vehicleRecycler.GetAdapter();
                // The adapter is built once, with header and footer rows; later calls reuse it and
                // only swap its items. Both paths then put every row in edit mode.
                if (adapter == null)
                {
                    var vehicleAdapter = new VehiclesAdapter(ViewModel, _vehicleRecycler, this)
                                             {
                                                 EnableFooter = true,
                                                 EnableHeader = true
                                             };

                    _vehicleRecycler.SetAdapter(vehicleAdapter);
                    vehicleAdapter.SetItems(ViewModel?.Transports);

                    // SetEditableFlagsForAll notifies only rows whose flag was off, while
                    // ExpandAllItems then sets and notifies every row.
                    vehicleAdapter.SetEditableFlagsForAll();
                    vehicleAdapter.ExpandAllItems();
                }
                else
                {
                    (adapter as VehiclesAdapter)?.SetItems(ViewModel.Transports);
                    (adapter as VehiclesAdapter)?.SetEditableFlagsForAll();
                    (adapter as VehiclesAdapter)?.ExpandAllItems();
                }
            }
        }

        /// <summary>
        /// Leaving the screen saves pending changes through the SaveCommand of the base profile
        /// view model.
        /// </summary>
        public override void OnStop()
        {
            ((BaseProfileDataViewModel)ViewModel).SaveCommand.Execute(null);
            ViewModel.OnSaveComplete += OnPresaveComplete;
            base.OnStop();
        }

        void OnPresaveComplete(object sender, bool e)
        {
        }

        public override void OnResume()
        {
            // Re-expands the rows on return so each one is in edit mode again.
            if (_vehicleRecycler != null && _vehicleRecycler.GetAdapter() != null)
            {
                (_vehicleRecycler.GetAdapter() as VehiclesAdapter)?.ExpandAllItems();
            }

            base.OnResume();
        }

        public void OnGlobalLayout()
        {
            var heightDiff = _av.RootView.Height - _av.Height;
            var scrHeight = Utils.GetPixels(heightDiff);
        }

        public void OnClick(View v)
        {
            // Handles the Save action view. The adapter keeps its own copy of the list, so its
            // items are reloaded from Transports once the save completes.
            if (v.Id == Resource.Id.custom_text_view)
            {
                ViewModel.OnSaveComplete += (sender, e) =>
                    {
                        (_vehicleRecycler.GetAdapter() as VehiclesAdapter)?.SetItems(ViewModel.Transports);
                    };

                ((BaseProfileDataViewModel)ViewModel).SaveCommand.Execute(null);

                HideKeyboard();
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            var item = menu.Add(StringResources.Save);
            item.SetActionView(Resource.Layout.ActionbarView);
            item.SetShowAsAction(ShowAsAction.WithText);

            var actionViewTextView = item.ActionView.FindViewById<TextView>(Resource.Id.custom_text_view);
            // Save is enabled only when the view model has changes and all fields pass validation.
            actionViewTextView.Enabled = ViewModel.CanSave && ViewModel.IsFieldsFilledAndValidated;
            actionViewTextView.SetText(Resource.String.Save);

            if (!actionViewTextView.HasOnClickListeners)
            {
                actionViewTextView.SetOnClickListener(this);
            }
        }
    }

    /// <summary>
    /// Row layout: header first, then one editable row per vehicle, then the footer. Vehicle rows
    /// read their item at adapter position minus one.
    /// </summary>
    class VehiclesAdapter : UniversalRecyclerAdapter
    {
        private VehiclesView _vehiclesView;

        /// <summary>
        /// Copy of the view model's Transports taken in SetItems; later changes to that collection
        /// show here only after SetItems runs again.
        /// </summary>
        private List<PrivateDataTransportViewModel> _transports;

        /// <summary>
        /// True while OnBindStandartViewHolder fills row fields from the item, so the rows'
        /// text-change handlers skip those programmatic changes instead of recording them as edits.
        /// </summary>
        private bool _manualDataSetProcess;

        /// <summary>
        /// Returns a new list with the same items, so callers can add or remove entries without
        /// touching the adapter's list.
        /// </summary>
        public List<PrivateDataTransportViewModel> GetTransports()
        {
            var tempVehiclesList = new List<PrivateDataTransportViewModel>();
            foreach (var transport in _transports)
            {
                tempVehiclesList.Add(transport);
            }

            return tempVehiclesList;
        }

        /// <summary>
        /// Takes an index into the vehicle list, not an adapter position; an out-of-range value
        /// throws.
        /// </summary>
        public PrivateDataTransportViewModel GetItemByPosition(int position)
        {
            return _transports[position];
        }

        private VehiclesViewModel _viewModel;
        private RecyclerView _container;

        public VehiclesAdapter(VehiclesViewModel vm, RecyclerView container, VehiclesView vehiclesView)
        {
            _viewModel = vm;
            _container = container;
            _vehiclesView = vehiclesView;
        }

        protected override int GetStandartOrDetailItemType(int positionInBaseList)
        {
            // Reports type 1 for every vehicle row.
            return 1;
        }

        protected override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder)
        {
        }

        protected override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder)
        {
        }

        public void ExpandAllItems()
        {
            // A null or empty list is a no-op; otherwise each index is selected and re-bound.
            if (_transports != null && _transports.Count() != 0)
            {
                for (var i = 0; i < _transports.Count; i++)
                {
                    SelectItemByIndex(i);
                }
            }
        }

        public void SelectItemByIndex(int index)
        {
            // An index past the end of the list is ignored.
            if (_transports.Count > index)
            {
                GetItemByPosition(index).SelectedForEdit = true;
                NotifyItemChanged(index);
            }
        }

        /// <summary>
        /// items must not be null, since ToList throws on null; the list is copied before the whole
        /// adapter is refreshed.
        /// </summary>
        public void SetItems(ResettableObservableCollection<PrivateDataTransportViewModel> items)
        {
            _transports = items.ToList();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Editable row for one vehicle, with name, registration number and Sts fields, a delete
        /// button and a tip toggle. Text changes are copied straight into Item.
        /// </summary>
        public class ViewHolderEditable : RecyclerView.ViewHolder
        {
            public PrivateDataTransportViewModel Item { get; set; }

            private MaskedEditText _vehicleRegNumber;
            private EditText _vehicleName;
            private MaskedEditText _vehicleSts;

            readonly VehiclesViewModel _vm;
            private VehiclesAdapter _adapter;
            private VehiclesView _vehiclesView;

            bool _isRegNumberValid;
            bool _isStsValid;
            bool _isVehicleNameValid;

            private ImageView _deleteHehicleImage;

            /// <summary>
            /// All three handlers follow the same pattern: return early during adapter-driven
            /// filling, set CanSave when the sender's text differs from the event text, then copy
            /// the field's current text into Item.
            /// </summary>
            private void VehicleNameTextChanged(object sender, TextChangedEventArgs e)
            {
                if (_adapter._manualDataSetProcess)
                {
                    return;
                }

                var t = sender as EditText;
                if (t != null && !t.Text.Equals(e.Text))
                {
                    _vm.CanSave = true;
                }

                Item.Name = VehicleName.Text;
            }

            private void VehicleRegnumberTextChanged(object sender, TextChangedEventArgs e)
            {
                if (_adapter._manualDataSetProcess)
                {
                    return;
                }

                var t = sender as EditText;
                if (t != null && !t.Text.Equals(e.Text))
                {
                    _vm.CanSave = true;
                }

                Item.RegistrationNumber = VehicleRegNumber.Text;
            }

            private void VehicleStsTextChanged(object sender, TextChangedEventArgs e)
            {
                if (_adapter._manualDataSetProcess)
                {
                    return;
                }

                var t = sender as EditText;
                if (t != null && !t.Text.Equals(e.Text))
                {
                    _vm.CanSave = true;
                }

                Item.Sts = VehicleSts.Text;
            }

            /// <summary>
            /// Called from OnBindStandartViewHolder after the fields are filled; UnBindTextChanged
            /// removes the same three handlers.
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


            public ViewHolderEditable(View itemView, VehiclesViewModel vm, RecyclerView.Adapter adapter, VehiclesView vehiclesView)
                : base(itemView)
            {
                _vm = vm;
                _adapter = adapter as VehiclesAdapter;
                _vehiclesView = vehiclesView;

                VehicleName = itemView.FindViewById<EditText>(Resource.Id.vehicleNameEditText);
                VehicleRegNumber = itemView.FindViewById<MaskedEditText>(Resource.Id.vehicleRegNumberEditText);
                VehicleSts = itemView.FindViewById<MaskedEditText>(Resource.Id.vehicleStsEditText);
                _deleteHehicleImage = itemView.FindViewById<ImageView>(Resource.Id.deleteHehicleImage);
                // Marks unsaved changes, then asks the view model to delete this row's item.
                _deleteHehicleImage.Click += (sender, e) =>
                     {
                         _vm.CanSave = true;
                         _vm.DeleteCommand.Execute(Item);
                     };

                var img = itemView.FindViewById<View>(Resource.Id.showTip);
                var tipImage = itemView.FindViewById<View>(Resource.Id.vehicle_registration_number_help_image);
                img.Click += (sender, e) =>
                {
                    _vehiclesView.HideKeyboard();
                    // Shows the tip with the slide_up animation when it is Gone; any other state
                    // hides it.
                    if (tipImage.Visibility == ViewStates.Gone)
                    {
                        Utils.SetBooleanVisibility(tipImage, true);
                        Android.Views.Animations.Animation barlayoutAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation(Android.App.Application.Context, Resource.Animation.slide_up);
                        tipImage.Animation = barlayoutAnimation;
                        tipImage.Animation.Start();
                    }
                    else
                    {
                        Utils.SetBooleanVisibility(tipImage, false);
                    }
                };
            }

            public void SetVehicleName(string value)
            {
                // Null becomes an empty string, and the same holds for the two setters below.
                VehicleName.Text = value ?? string.Empty;
            }

            public void SetRegNumber(string value)
            {
                VehicleRegNumber.Text = value ?? string.Empty;
            }

            public void SetStsNumber(string value)
            {
                VehicleSts.Text = value ?? string.Empty;
            }

            public MaskedEditText VehicleRegNumber
            {
                get { return _vehicleRegNumber; }
                set { _vehicleRegNumber = value; }
            }

            public EditText VehicleName
            {
                get { return _vehicleName; }
                set { _vehicleName = value; }
            }

            public MaskedEditText VehicleSts
            {
                get { return _vehicleSts; }
                set { _vehicleSts = value; }
            }
        }

        private class HeaderViewHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Header banner with a fixed second title, an attention icon, and a tip card that runs
            /// ShowCarNumberInfoCommand when tapped.
            /// </summary>
            public HeaderViewHolder(View itemView, VehiclesViewModel vm, RecyclerView.Adapter adapter, RecyclerView parent)
                   : base(itemView)
            {
                var titleTextView = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
                var titleTextView2 = itemView.FindViewById<TextView>(Resource.Id.titleTextView2);
                var infoImageView = itemView.FindViewById<ImageView>(Resource.Id.infoImageView);
                titleTextView2.Text = "Полезно!";
                infoImageView.SetImageResource(Resource.Drawable.ic_attention_medium_24dp);
                var layout = itemView.FindViewById<CardView>(Resource.Id.tipCard);
                layout.Click += (sender, e) =>
                {
                    vm?.ShowCarNumberInfoCommand.Execute(null);
                };

                // The main title is built from an HTML string styled through Utils and rendered by
                // HtmlHelper.
                var styledBannerText = HtmlHelper.FromHtml(Utils.GetHtmlWebLinkStyleString(StringResources.VehiclesBannerAttention2, "#8f8f94"));
                titleTextView.TextFormatted = styledBannerText;
            }
        }

        private class FooterViewHolder : RecyclerView.ViewHolder
        {
            public LinearLayout AddVehicleImage { get; set; }
            private readonly VehiclesViewModel _vm;
            private VehiclesAdapter _adapter;
            private RecyclerView _rec;

            /// <summary>
            /// Footer row holding the add-vehicle button.
            /// </summary>
            public FooterViewHolder(View itemView, VehiclesViewModel vm, RecyclerView.Adapter adapter, RecyclerView parent)
               : base(itemView)
            {
                _vm = vm;
                _rec = parent;
                _adapter = adapter as VehiclesAdapter;

                AddVehicleImage = itemView.FindViewById<LinearLayout>(Resource.Id.addCarLayout);
                AddVehicleImage.Click += (sender, e) =>
                {
                    // Each tap adds a TransportAdded handler that refreshes the whole adapter and
                    // marks unsaved changes once the list is non-empty.
                    _vm.TransportAdded += (sender2, e2) =>
                    {
                        if (_vm.Transports != null && _vm.Transports.Count != 0)
                        {
                            _adapter.NotifyDataSetChanged();
                            _vm.CanSave = true;
                        }
                    };
                    _vm.AddCommand.Execute(null);

                    // A new last vehicle that lacks a registration number or Sts is put in edit
                    // mode. SelectItemByIndex ignores any index past the end of the adapter's own
                    // copy of the list.
                    var last = _vm.Transports.LastOrDefault();
                    if (last != null)
                    {
                        if (!last.RegistrationNumber.HasValue() || !last.Sts.HasValue())
                        {
                            _adapter.SelectItemByIndex(_adapter.ItemCount - 3);
                        }
                    }
                };
            }
        }

        protected override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            return new HeaderViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HelpfulnessBanner, parent, false), _viewModel, this, _container);
        }

        protected override RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType)
        {
            return new ViewHolderEditable(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Profile_VehiclesAdapterView, parent, false), _viewModel, this, _vehiclesView);
        }

        protected override RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        protected override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent)
        {
            return new FooterViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Profile_VehicleAdapterFooter, parent, false), _viewModel, this, _container);
        }

        protected override int GetItemCount()
        {
            // Counts vehicle rows only; a null list counts as zero.
            return _transports?.Count ?? 0;
        }

        protected override void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ViewHolderEditable;
            if (viewHolder != null)
            {
                // Subtracting one skips the header row at adapter position 0, so adapter position
                // 1 binds the vehicle at index 0.
                viewHolder.Item = GetItemByPosition(position - 1);

                // The flag wraps the fills so that handlers still attached from an earlier bind of
                // this holder ignore these changes.
                _manualDataSetProcess = true;
                viewHolder.SetVehicleName(viewHolder.Item.Name);
                viewHolder.SetStsNumber(viewHolder.Item.Sts);
                viewHolder.SetRegNumber(viewHolder.Item.RegistrationNumber);
                _manualDataSetProcess = false;

                viewHolder.BindTextChanged();
            }
        }

        protected override void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position)
        {
        }

        /// <summary>
        /// Notifies only rows whose flag was false, so rows already in edit mode aren't re-bound.
        /// </summary>
        public void SetEditableFlagsForAll()
        {
            for (var i = 0; i < _transports.Count; i++)
            {
                if (!GetItemByPosition(i).SelectedForEdit)
                {
                    GetItemByPosition(i).SelectedForEdit = true;
                    NotifyItemChanged(i);
                }
            }
        }
    }
}
