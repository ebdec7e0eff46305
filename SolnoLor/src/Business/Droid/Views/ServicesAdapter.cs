/*
 * Binds a list of service centers to RecyclerView rows showing name, address, distance and opening
 * hours. Each row holder remembers the center it was last bound to, and a tap on the row runs the
 * map view model's ShowCentreInfoCommand with that center. The adapter and every holder share the
 * view model reference passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using SolnoLor.Entities.Map;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels;
using Android.Util;

namespace SolnoLor.Business.Droid.Views
{
    class ServicesAdapter : RecyclerView.Adapter
    {
        List<ServiceCenter> _items;
        MapViewModel _viewModel = null;
        public ServicesAdapter(List<ServiceCenter> items, MapViewModel viewModel)
        {
            _items = items;
            _viewModel = viewModel;
        }

        public override int ItemCount
        {
            get
            {
                // A null list shows an empty RecyclerView.
                if (_items != null)
                    return _items.Count;
                else return 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each new holder receives the view model, so its click handler can run the command.
            return new ViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ServiceCenterItem, parent, false), _viewModel);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolder).Item = _items[position];
            ViewHolder h = (holder as ViewHolder);
            // The address line is AddressStr and House separated by a space; the distance uses the
            // center's preformatted text.
            h.Address.Text = $"{_items[position].Address.AddressStr} {_items[position].Address.House}";
            h.Distance.Text = $"{_items[position].DistanceToCurrentLocationFormatted}";

            h.OperationTime.Text = _items[position].OperationTime;
            h.Name.Text = _items[position].Name;
        }

        class ViewHolder : RecyclerView.ViewHolder
        {
            TextView _name;
            TextView _address;
            TextView _operationTime;
            TextView _distance;
            ServiceCenter _item;
            readonly MapViewModel _vm;

            public ViewHolder(View itemView, MapViewModel vm) : base(itemView)
            {
                _vm = vm;
                _name = itemView.FindViewById<TextView>(Resource.Id.ServiceCenterNameItem);
                _address = itemView.FindViewById<TextView>(Resource.Id.ServiceCenterAddressItem);
                _operationTime = itemView.FindViewById<TextView>(Resource.Id.ServiceCenterTimeItem);
                _distance = itemView.FindViewById<TextView>(Resource.Id.ServiceCenterDistanceItem);
                // The click handler is attached once per holder, not once per bind, so it looks up
                // _item at click time.
                itemView.Click += ItemView_Click;
            }

            void ItemView_Click(object sender, EventArgs e)
            {
                // Tapping a row that has not been bound yet, or that has no view model, does
                // nothing.
                if (_item != null && _vm != null)
                {
                    Log.Debug("ServicesAdapter", "Selected center: " + _item.Name);
                    _vm.ShowCentreInfoCommand.Execute(_item);
                }
            }

            public ServiceCenter Item { get => _item; set => _item = value; }
            public TextView Name { get => _name; set => _name = value; }
            public TextView Address { get => _address; set => _address = value; }
            public TextView OperationTime { get => _operationTime; set => _operationTime = value; }
            public TextView Distance { get => _distance; set => _distance = value; }
        }
    }
}
