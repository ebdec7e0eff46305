/*
 * Drives a RecyclerView that shows a catalog category's subcategories, service passports and
 * region rows from one untyped Items list. GetItemViewType picks a view type from each item's
 * runtime type, OnCreateViewHolder inflates the matching layout and holder, and OnBindViewHolder
 * fills that holder from the item at its position. SetItems must run before Filtrate, because
 * SetItems creates the CatalogCategoryServicesFilter over the new list. That filter later replaces
 * Items with its matches and calls NotifyDataSetChanged.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using SolnoLor.Utilities.Helpers;
using System.Linq;
using System.ComponentModel;
using MvvmCross.Platform.Droid;
using TextStyle = Android.Graphics.TypefaceStyle;
using Android.Util;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Support.V4.Content;
using SolnoLor.Common.ViewModels.Base;
using Com.Bumptech.Glide;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    class CatalogCategoryServicesRecyclerAdapter : SearchHeaderAdapter
    {
        /// <summary>
        /// Empty marker type. An instance in Items only selects the region header row.
        /// </summary>
        public class RegionHeaderMock
        {
            public RegionHeaderMock()
            {
            }
        }

        /// <summary>
        /// Empty marker type. An instance in Items only selects the region info row.
        /// </summary>
        public class RegionInfoMock
        {
            public RegionInfoMock()
            {
            }
        }

        /// <summary>
        /// Holds CatalogCategory, Passport and marker objects. The filter replaces this list, so it
        /// can differ from the one passed to SetItems.
        /// </summary>
        public List<object> Items { get; set; }
        public string FilterString { get; set; }

		private Android.Content.Context _context;
		private CatalogCategoryServicesViewModel _viewModel;
		private Filter _filter;
        private bool _showLocalRegions;
        /// <summary>
        /// View type codes returned by GetItemViewType. Type 4 has no branch of its own in
        /// OnCreateViewHolder, so it falls through to ServiceViewHolder just like type 0.
        /// </summary>
        private static int ServiceViewType = 0;
        private static int SubCategoryViewType = 1;
        private static int RegionsHeaderViewHolderType = 2;
        private static int RegionsInfoViewHolderType = 3;
        private static int RegionServicesHolderType = 4;

        public CatalogCategoryServicesRecyclerAdapter(Context context, CatalogCategoryServicesViewModel vm, View searchView)
            : base(searchView)
        {
            _context = context;
            _viewModel = vm;
            FilterString = string.Empty;
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "RegionTitle":
                case "RegionNotSelected":
                    {
                        // Only position 0 is re-bound, so the region text updates only when the
                        // region info row is the first item.
                        NotifyItemChanged(0);
                        break;
                    }
            }
        }

        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            if (item is Passport)
            {
                // A passport found in the view model's PassportsFiltered gets type 0, and any
                // other passport gets type 4; both become ServiceViewHolder. Items of no known
                // type also get type 0.
                if (_viewModel.PassportsFiltered.Contains(Items[position]))
                {
                    return ServiceViewType;
                }
                else
                {
                    return RegionServicesHolderType;
                }
            }
            else if (item is CatalogCategory)
            {
                return SubCategoryViewType;
            }
            else if (item is RegionHeaderMock)
            {
                return RegionsHeaderViewHolderType;
            }
            else if (item is RegionInfoMock)
            {
                return RegionsInfoViewHolderType;
            }
            else
            {
                return ServiceViewType;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var serviceViewHolder = holder as ServiceViewHolder;
            var subcategoryViewHolder = holder as SubcategoryViewHolder;
            var regionsInfoViewHolder = holder as RegionsInfoViewHolder;

            // The service branch returns at once. A region info holder is neither of the first two
            // kinds, so the later check runs only for it. The region header holder is not bound
            // here because its title is set in its constructor.
            if (serviceViewHolder != null)
            {
                serviceViewHolder.RebindViewHolder((Passport)Items[position]);
                return;
            }
            else if (subcategoryViewHolder != null)
            {
                subcategoryViewHolder.RebindViewHolder((CatalogCategory)Items[position]);
            }
            if (regionsInfoViewHolder != null)
            {
                regionsInfoViewHolder.RebindViewHolder();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            if (viewType == SubCategoryViewType)
            {
                // Inflating with a null root drops the root layout_* attributes of the layout. The
                // region layouts instead pass the parent with attachToRoot false.
                var view = inflater.Inflate(Resource.Layout.CatalogCategorySubcategoryCardview, null);
                return new SubcategoryViewHolder(view, _viewModel, this);
            }
            if (viewType == RegionsHeaderViewHolderType)
            {
                var view = inflater.Inflate(Resource.Layout.CatalogCategoryRegionsHeaderView, parent, false);
                return new RegionsHeaderViewHolder(view);
            }
            if (viewType == RegionsInfoViewHolderType)
            {
                var view = inflater.Inflate(Resource.Layout.CatalogCategoryRegionInfoHeaderView, parent, false);
                return new RegionsInfoViewHolder(view, _viewModel);
            }
            else
            {
                var view = inflater.Inflate(Resource.Layout.CatalogCategoryServiceCardview, null);
                return new ServiceViewHolder(view, _viewModel, this);
            }
        }

        public void SetItems(List<object> payments, bool showLocalRegions)
        {
            Items = payments;
            _showLocalRegions = showLocalRegions;
            // The filter is rebuilt on every call and keeps this exact list as its unfiltered
            // source.
            _filter = new CatalogCategoryServicesFilter(this, Items);
            NotifyDataSetChanged();
        }

        private class SubcategoryViewHolder : RecyclerView.ViewHolder
        {
            public ImageView Icon { get; set; }
            public TextView Title { get; set; }
            public CatalogCategory Item { get; set; }

            private CatalogCategoryServicesViewModel _viewModel;
            private CatalogCategoryServicesRecyclerAdapter _adapter;

            public SubcategoryViewHolder(View itemView, CatalogCategoryServicesViewModel viewModel,
                CatalogCategoryServicesRecyclerAdapter adapter)
                : base(itemView)
            {
                _viewModel = viewModel;
                _adapter = adapter;

                Title = itemView.FindViewById<TextView>(Resource.Id.CatalogCategorySubcategoryTitle);
                Icon = itemView.FindViewById<ImageView>(Resource.Id.CatalogCategorySubcategoryIcon);
                ItemView.Click += ItemView_Click;
            }

            void ItemView_Click(object sender, EventArgs e)
            {
                if (_viewModel != null)
                {
                    // Item is the category from the last bind, so the command receives the row
                    // currently shown.
                    _viewModel.SelectSubCategoryCommand.Execute(Item);
                }
            }

            public void RebindViewHolder(CatalogCategory item)
            {
                Item = item;

                // Glide loads asynchronously. An exception thrown while starting the load is
                // ignored and leaves the icon as it was. With no URL, the icon is made Invisible,
                // which keeps its space, and a later row with a URL makes it visible again.
                if (!string.IsNullOrEmpty(Item.ImageUrl))
                {
                    try
                    {
                        Glide.With(ItemView.Context)
                            .Load(Android.Net.Uri.Parse(Item.ImageUrl))
                            .Into(Icon);

                        Utils.SetBooleanVisibility(Icon, true);
                    }
                    catch (Exception)
                    {

                    }

                }
                else
                {
                    Icon.Visibility = ViewStates.Invisible;
                }
                
                Title.Text = Item.Title;
            }
        }

        private class RegionsHeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; set; }

            public RegionsHeaderViewHolder(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.Title);
                // The header title is fixed text set once, so this holder needs no rebind.
                Title.Text = StringResources.CatalogCategoryServices_YourRegionServices;
            }
        }

        private class RegionsInfoViewHolder : RecyclerView.ViewHolder
        {
            private CatalogCategoryServicesViewModel _сatalogCategoryServicesViewModel;

            public TextView MyRegion { get; set; }
            public ImageView RegionIndicatorImage { get; set; }

            public RegionsInfoViewHolder(View itemView, CatalogCategoryServicesViewModel сatalogCategoryServicesViewModel) : base(itemView)
            {
                _сatalogCategoryServicesViewModel = сatalogCategoryServicesViewModel;
                MyRegion = itemView.FindViewById<TextView>(Resource.Id.MyRegion);
                RegionIndicatorImage = itemView.FindViewById<ImageView>(Resource.Id.RegionIndicatorImage);
                // Tapping the region row runs ChangeRegionCommand with no parameter.
                itemView.Click += (sender, e) =>
                {
                    _сatalogCategoryServicesViewModel.ChangeRegionCommand.Execute(null);
                };
            }

            public void RebindViewHolder()
            {
                UpdateRegionTitleInHeader();
            }

            private void UpdateRegionTitleInHeader()
            {
                // With a region selected, the text is the Dashboard_RegionDefined format filled
                // with RegionTitle; otherwise it is the fixed not-defined text.
                ISpannable highlightedRegionTitle = new SpannableString(!_сatalogCategoryServicesViewModel.RegionNotSelected ?
                    string.Format(StringResources.Dashboard_RegionDefined, _сatalogCategoryServicesViewModel.RegionTitle) :
                    StringResources.Dashboard_RegionNotDefined);
                Color regionColor = new Color(ContextCompat.GetColor(Application.Context, Resource.Color.theme_color_dark));
                // The colored span and the indicator icon both depend on RegionNotSelected. The
                // offsets 7 and 14 below are fixed positions in the built text, not derived from
                // the strings. SetSpan throws if the text is shorter than the end offset, and
                // changing the resource wording shifts the colored part.
                if (!_сatalogCategoryServicesViewModel.RegionNotSelected)
                {
                    highlightedRegionTitle.SetSpan(new ForegroundColorSpan(regionColor), 7, highlightedRegionTitle.Length(), SpanTypes.InclusiveInclusive);
                    RegionIndicatorImage.SetImageResource(Resource.Drawable.ic_info_black);
                }
                else
                {
                    highlightedRegionTitle.SetSpan(new ForegroundColorSpan(regionColor), 0, 14, SpanTypes.InclusiveInclusive);
                    RegionIndicatorImage.SetImageResource(Resource.Drawable.ic_chevron_right);
                }
                MyRegion.TextFormatted = highlightedRegionTitle;
            }
        }

        private class ServiceViewHolder : RecyclerView.ViewHolder
        {
            public ImageView Icon { get; set; }
            public TextView Title { get; set; }
            public TextView Description { get; set; }
            public Passport Item { get; set; }

            private CatalogCategoryServicesViewModel _viewModel;
            private CatalogCategoryServicesRecyclerAdapter _adapter;

            public ServiceViewHolder(View itemView, CatalogCategoryServicesViewModel viewModel,
                CatalogCategoryServicesRecyclerAdapter adapter)
                : base(itemView)
            {
                _viewModel = viewModel;
                _adapter = adapter;

                Title = itemView.FindViewById<TextView>(Resource.Id.CatalogCategorySubcategoryTitle);
                Description = itemView.FindViewById<TextView>(Resource.Id.CatalogCategorySubcategoryTitleDescription);
                Icon = itemView.FindViewById<ImageView>(Resource.Id.CatalogCategorySubcategoryIcon);
                ItemView.Click += ItemView_Click;
            }

            void ItemView_Click(object sender, EventArgs e)
            {
                if (_viewModel != null)
                {
                    _viewModel.SelectServiceCommand.Execute(Item);
                }
            }

            public void RebindViewHolder(Passport item)
            {
                Item = item;

                // A row with no ImageUrl has its icon cleared, so a reused holder does not show
                // the image from an earlier row.
                if (!string.IsNullOrEmpty(Item.ImageUrl))
                {
                    try
                    {
                        Glide.With(ItemView.Context)
                            .Load(Android.Net.Uri.Parse(Item.ImageUrl))
                            .Into(Icon);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    Glide.Clear(Icon);
                    Icon.SetImageDrawable(null);
                }

                // Service cards show ShortTitle, while subcategory cards show Title.
                Title.Text = Item.ShortTitle;
                // TextHelper strips markup from the description. An empty result hides the line
                // with Gone. A non-empty result is trimmed and made visible again, which matters
                // for reused holders.
                string clearDescr = TextHelper.ClearHtmlTags2(Item.Descr, false);
                if (string.IsNullOrEmpty(clearDescr))
                {
                    Description.Text = "";
                    Description.Visibility = ViewStates.Gone;
                    return;
                }
                else
                {
                    Description.Text = clearDescr.Trim();
                    Description.Visibility = ViewStates.Visible;
                }
                
            }
        }

        public void Filtrate(string filterString, Filter.IFilterListener listener = null)
        {
            // filterString must not be null, because Trim is called on it. Example: " tax " is
            // stored and filtered as "tax".
            FilterString = filterString.Trim();

            if (listener != null)
            {
                // InvokeFilter only queues the work. Results arrive later through PublishResults,
                // and the listener, when given, is called once filtering completes.
                _filter.InvokeFilter(FilterString, listener);
            }
            else
            {
                _filter.InvokeFilter(FilterString);
            }
        }

        /// <summary>
        /// Returns the filter built by the last SetItems call, which is null before then.
        /// </summary>
        public Filter Filter { get { return _filter; } }

        public override int ItemCount {
            get {
                // Before SetItems, Items is null and the RecyclerView shows no rows.
                if (Items == null) return 0;
                return Items.Count();
            } 
        }

    }
}
