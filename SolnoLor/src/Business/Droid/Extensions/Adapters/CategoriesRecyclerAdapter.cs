using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Net;
using Android.Support.V7.Widget;
using Android.Widget;
using Com.Bumptech.Glide;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    /// <summary>
    /// Adapter for catalog categories. Tapping a row runs SelectCategoryCommand with that row's
    /// category.
    /// </summary>
    public class CategoriesRecyclerAdapter : RecyclerView.Adapter
    {
        private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

        public List<CatalogCategory> Items { get; set; }

        /// <summary>
        /// A null list is ignored and the previous items stay. The list is kept by reference, so
        /// later edits to it show only after another notify.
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
            catch (Exception ex)
            {
                Android.Util.Log.Debug("CategoriesRecyclerAdapter.SetItems", ex.Message);
            }
        }

        public CategoriesRecyclerAdapter(CatalogDepartmentsViewModel catalogDepartmentsViewModel)
        {
            _catalogDepartmentsViewModel = catalogDepartmentsViewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            return new CategoryViewHolder(
                Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_catalog_category, parent,
                    false),catalogDepartmentsViewModel: _catalogDepartmentsViewModel);

        }

        /// <summary>
        /// RebindViewHolder has no awaits inside, so it completes before this method returns.
        /// </summary>
        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            // We can easily get the data from our list with the position which we get from the method parameter
            await (holder as CategoryViewHolder).RebindViewHolder(item);
        }
        // Return the number of rows in the list using LINQs Count()
        public override int ItemCount
        {
            get
            {
                // Items stays null until SetItems receives a list, so the count is 0 until then.
                if (Items != null)
                    return Items.Count();
                return 0;
            }
        }

        // Our custom view holder takes care of caching all the rows UI Elements and also sets the events
        // whenever the items in the recycler view are clicked
        private class CategoryViewHolder : RecyclerView.ViewHolder
        {
            private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;
            public ImageView Icon { get; set; }
            public TextView Title { get; set; }
            public TextView Decsription { get; set; }
            /// <summary>
            /// Set on every rebind, so the click handler attached once in the constructor sends the
            /// category currently shown.
            /// </summary>
            public CatalogCategory Item { get; set; }

            public CategoryViewHolder(Android.Views.View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
            {
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                Icon = itemView.FindViewById<ImageView>(Resource.Id.itemImage);
                Title = itemView.FindViewById<TextView>(Resource.Id.itemTitle);
                Decsription = itemView.FindViewById<TextView>(Resource.Id.itemDecsription);
                // Attached once per holder rather than per bind, so recycling never stacks
                // handlers.
                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.SelectCategoryCommand.Execute(Item);
                };
            }

            public async Task RebindViewHolder(CatalogCategory item)
            {
                // Any exception is logged. The texts are set before the image load, so a failure
                // there, such as a null ImageUrl, still shows this item's title and description.
                try
                {
                    Item = item;
                    Title.Text = Item.Title;
                    Decsription.Text = Item.Description;

                    Glide.With(ItemView.Context)
                        .Load(Uri.Parse(item.ImageUrl))
                        .Placeholder(Resource.Drawable.ic_aqua_info)
                        .Into(Icon);
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Debug("CategoriesRecyclerAdapter.RebindViewHolder", ex.Message);
                }
            }
        }
    }
}
