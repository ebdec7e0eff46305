/*
 * Feeds a RecyclerView with catalog categories: SetItems replaces the list and triggers a full
 * refresh, and OnCreateViewHolder inflates the item layout into a CategoryViewHolder.
 * OnBindViewHolder hands the category at each position to that holder, which fills the title and
 * description and loads the image through Glide. Each holder keeps the category it last showed
 * and, when tapped, runs the view model's SelectCategoryCommand with it, so recycled holders
 * always send their current item.
 */
using Android.Net;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using MvvmCross.Droid.Support.V7.RecyclerView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class CategoriesRecyclerAdapter : RecyclerView.Adapter
    {
        public List<CatalogCategory> Items { get; set; }
        private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;
        /// <summary>
        /// A null list is ignored, so the previous items stay on screen; any other list replaces
        /// Items and redraws every row.
        /// </summary>
        public void SetItems(List<CatalogCategory> categories)
        {
            try
            {
                if (categories != null)
                {
                    Items = categories;
                    NotifyDataSetChanged();
                }
            }
            catch (Exception e)
            {

                Log.Debug("CategoriesRecyclerAdapter.SetItems",e.Message);
            }
        }

        public CategoriesRecyclerAdapter(CatalogDepartmentsViewModel  catalogDepartmentsViewModel)
        {
            _catalogDepartmentsViewModel = catalogDepartmentsViewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.item_catalog, parent, false);
            return new CategoryViewHolder(itemView, _catalogDepartmentsViewModel);
        }
        /// <summary>
        /// Declared async void because the override must return void; RebindViewHolder catches its
        /// own exceptions, so failures end up in the log and never reach this await.
        /// </summary>
        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            await (holder as CategoryViewHolder).RebindViewHolder(item);
        }
        /// <summary>
        /// Reports zero rows until SetItems has supplied a list, which keeps OnBindViewHolder from
        /// indexing a null Items.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (Items != null)
                {
                    return Items.Count();
                }
                return 0;
            }
        }
        private class CategoryViewHolder : RecyclerView.ViewHolder
        {
            public ImageView Icon { get; set; }
            private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;
            public TextView Title { get; set; }
            public TextView Decsription { get; set; }

            public CatalogCategory Item { get; set; }
            
            public CategoryViewHolder(View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView) {
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;
                Icon = itemView.FindViewById<ImageView>(Resource.Id.imageView1);
                Title = itemView.FindViewById<TextView>(Resource.Id.textView1);
                Decsription = itemView.FindViewById<TextView>(Resource.Id.textView2);
                // The handler is attached once per holder and reads Item at click time, so it
                // follows whatever RebindViewHolder stored most recently.
                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.SelectCategoryCommand.Execute(Item);
                };
            }

            // Update view holder with new item.
            public async Task RebindViewHolder(CatalogCategory item)
            {
                try
                {
                    Item = item;
                    Title.Text = Item.Title;
                    Decsription.Text = Item.Description;
                    // Glide shows the defaultImg drawable until the URL finishes loading into
                    // Icon.
                    Glide.With(ItemView.Context).Load(Android.Net.Uri.Parse(item.ImageUrl)).Placeholder(Resource.Drawable.defaultImg).Into(Icon);
                }
                catch (Exception e)
                {
                    Log.Debug("CategoriesRecyclerAdapter.RebindViewHolder", e.Message);
                }
            }

        }
    }
}
