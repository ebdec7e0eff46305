/*
 * Shows a list of RegionalChild entries in a RecyclerView and forwards a tap on any row to the
 * view model's SelectDepartmentCommand. The adapter holds the current list, which SetItems
 * replaces. It passes the one view model to every ViewHolder it creates. Each holder looks up its
 * views once and is later rebound to whatever item sits at its position.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using common = SolnoLor.Common;
using SolnoLor.Entities.Catalog;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Client.Droid.Extensions;
namespace SolnoLor.Client.Droid.Views.Catalog
{
    class RegionalDepartamentRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Null until SetItems is first called; ItemCount then reports 0, so no row is ever bound
        /// against a missing list.
        /// </summary>
        List<RegionalChild> _items;
        RegionalDepartamentDetailsViewModel _viewModel;
        public RegionalDepartamentRecyclerAdapter(RegionalDepartamentDetailsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void SetItems(List<RegionalChild> items)
        {
            _items = items;
            // Redraws every row, since the whole list reference is swapped rather than edited item
            // by item.
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the row to the parent itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.catalog_department_list_item, parent, false);
            ViewHolder viewHolder = new ViewHolder(itemView, _viewModel);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ViewHolder viewHolder = holder as ViewHolder;
            // The holder is rebound with the item now at this position, replacing whatever it
            // showed before.
            viewHolder.RebindViewHolder(_items[position]);
        }

        public override int ItemCount => _items != null ? _items.Count : 0;

        public class ViewHolder : RecyclerView.ViewHolder
        {
            public TextView ServiceDescription { get; set; }

            public TextView ServiceTitle { get; set; }

            public ImageView ServiceIcon { get; set; }

            public RegionalChild Item { get; set; }

            readonly RegionalDepartamentDetailsViewModel _viewModel;

            public ViewHolder(View itemView, RegionalDepartamentDetailsViewModel vm) : base(itemView)
            {
                _viewModel = vm;
                ServiceTitle = itemView.FindViewById<TextView>(Resource.Id.catalog_department_name);
                ServiceDescription = itemView.FindViewById<TextView>(Resource.Id.catalog_department_address);
                // Hidden once per holder; RebindViewHolder only fills the title, so the address
                // line stays hidden for every row.
                Utils.SetBooleanVisibility(ServiceDescription, false);
                ServiceIcon = itemView.FindViewById<ImageView>(Resource.Id.catalog_department_image);
                itemView.Click += (sender, e) =>
                {
                    // Item is read when the click happens, not when the handler is attached, so
                    // after a rebind the tap passes the item currently shown.
                    _viewModel.SelectDepartmentCommand.Execute(Item);
                };
            }

            public void RebindViewHolder(RegionalChild item)
            {
                Item = item;
                ServiceTitle.Text = Item.SsInfo.Title;
            }
        }
    }
}
