/*
 * Fills the catalog departments list with one row per FederalDepartment and, when local regions
 * are shown, four fixed rows after them: a regions header, the current region, and links to
 * regional and local departments. GetItemViewType, OnCreateViewHolder and ItemCount share one
 * layout rule, that the fixed rows are the last four positions, so changing the count or the type
 * numbers in one place means changing all three. Department rows rebind from Items, the region row
 * rebinds from the view model, and the other fixed rows set their text once when created. Row
 * clicks run commands on the shared CatalogDepartmentsViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request.Target;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class DepartmentsRecyclerAdapter : RecyclerView.Adapter
    {
        private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

        /// <summary>
        /// Set only by SetItems; when true, ItemCount adds four fixed rows after the departments.
        /// </summary>
        bool _showLocalRegions;

        /// <summary>
        /// View type ids returned by GetItemViewType and matched by literal number in
        /// OnCreateViewHolder.
        /// </summary>
        static int RegularViewHolderType = 0;
        static int RegionsHeaderViewHolderType = 1;
        static int RegionsInfoViewHolderType = 2;
        static int RegionalDepartmentsViewHolderType = 3;
        static int LocalDepartmentsViewHolderType = 4;

        /// <summary>
        /// Positions inside Items are department rows; any later position is mapped by its distance
        /// from the end. Example with 5 departments and local regions shown: ItemCount is 9, so
        /// position 5 gives 9-5=4 (header), 6 gives 3 (region info), 7 gives 2 (regional) and 8
        /// gives 1 (local). Without local regions ItemCount equals the Items count, so every
        /// position takes the first branch.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position < Items.Count())
            {
                return RegularViewHolderType;
            }

            var f = ItemCount - position;

            switch (f)
            {
                case 4:
                    return RegionsHeaderViewHolderType;

                case 3:
                    return RegionsInfoViewHolderType;

                case 2:
                    return RegionalDepartmentsViewHolderType;

                case 1:
                    return LocalDepartmentsViewHolderType;

                default:
                    return RegularViewHolderType;
            }
        }

        public List<FederalDepartment> Items { get; set; }

        /// <summary>
        /// A null list is ignored, keeping the previous list and flag; otherwise both are replaced
        /// together before the whole list is redrawn, and any exception from that is logged with
        /// its stack trace.
        /// </summary>
        public void SetItems(List<FederalDepartment> departments, bool showLocalRegions)
        {
            if (departments != null)
            {
                try
                {
                    _showLocalRegions = showLocalRegions;
                    Items = departments;
                    NotifyDataSetChanged();
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Debug("CatalogDepartmentsView", ex.StackTrace);
                }
            }
        }

        public DepartmentsRecyclerAdapter(CatalogDepartmentsViewModel catalogDepartmentsViewModel)
        {
            _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

            // A change to IsRegionDefined redraws every row, which reruns
            // RegionsInfoViewHolder.RebindViewHolder so the region row reads RegionTitle again.
            _catalogDepartmentsViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("IsRegionDefined"))
                {

                    NotifyDataSetChanged();
                }
            };

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);

            // The case labels are the values of the static type fields above and must stay in step
            // with them; any other value, 0 included, builds a department row.
            switch (viewType)
            {
                case 1:

                    return new RegionsHeaderViewHolder(
                    inflater.Inflate(Resource.Layout.item_catalog_regions, parent,
                        false));

                case 2:

                    return new RegionsInfoViewHolder(
                    inflater.Inflate(Resource.Layout.item_catalog_region, parent,
                        false), _catalogDepartmentsViewModel
                        );

                case 3:

                    return new RegionalDepartmentsViewHolder(
                    inflater.Inflate(Resource.Layout.item_general_with_arrow, parent,
                        false), _catalogDepartmentsViewModel
                        );

                case 4:

                    return new LocalDepartmentsViewHolder(
                    inflater.Inflate(Resource.Layout.item_general_with_arrow, parent,
                        false), _catalogDepartmentsViewModel
                        );

                default:

                    return new DepartmentViewHolder(
                    inflater.Inflate(Resource.Layout.item_catalog_department, parent,
                        false), _catalogDepartmentsViewModel
                        );
            }
        }

        /// <summary>
        /// Only department rows and the region row need binding: department rows occur only at
        /// positions inside Items and take that entry, while the region row reads the view model.
        /// Header, regional and local rows keep the text set in their constructors.
        /// </summary>
        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is DepartmentViewHolder)
            {
                // Get the current item using position 
                var item = Items[position];

                ((DepartmentViewHolder)holder).RebindViewHolder(item);

            }
            else if (holder is RegionsInfoViewHolder)
            {
                ((RegionsInfoViewHolder)holder).RebindViewHolder();
            }
        }

        // Return the number of rows in the list using LINQs Count()
        public override int ItemCount
        {
            get {
                // With no view model or no list the adapter reports zero rows, so GetItemViewType
                // and OnBindViewHolder are not reached while Items is null.
                if (_catalogDepartmentsViewModel == null || Items == null)
                {
                    return 0;
                }

                var departmentsCount = Items.Count();

                // Example: 5 departments give 5 rows, or 9 when local regions are shown.
                if (_showLocalRegions)
                {
                    departmentsCount = departmentsCount + 4;
                }

                return departmentsCount;
            }
        }

        public class DepartmentViewHolder : RecyclerView.ViewHolder
        {
            private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;
            public ImageView Icon { get; set; }
            public TextView Title { get; set; }
            public View RootView { get; set; }
            public FederalDepartment Item { get; set; }

            public DepartmentViewHolder(Android.Views.View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
            {
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                Icon = itemView.FindViewById<ImageView>(Resource.Id.itemImage);
                Title = itemView.FindViewById<TextView>(Resource.Id.itemTitle);
                RootView = itemView.FindViewById<View>(Resource.Id.item_department_root);
                
                // The handler reads Item when the row is clicked, so it sends the department from
                // the latest bind, not the one shown when the holder was created.
                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.SelectDepartmentCommand.Execute(Item);
                };
            }

            /// <summary>
            /// Recycled holders can move between top-level and other departments, so each branch
            /// sets both background and text colour; the icon's visibility follows IsTopLevel
            /// through Utils.SetBooleanVisibility.
            /// </summary>
            public void RebindViewHolder(FederalDepartment item)
            {
                Item = item;
                Title.Text = Item.Title;
                Utils.SetBooleanVisibility(Icon, Item.IsTopLevel);
                if (Item.IsTopLevel)
                {
                    RootView.SetBackgroundColor(Title.Resources.GetColor(Resource.Color.light_gray));
                    Title.SetTextColor(Title.Resources.GetColor(Resource.Color.black));

                    // A top-level department with an icon path loads it with the logo as
                    // placeholder; without a path the logo itself is loaded. Glide errors in
                    // either case are caught and dropped, so the row still shows its title.
                    if (!string.IsNullOrEmpty(Item.FullIconPath))
                    {
                        try
                        {
                            Glide.With(ItemView.Context)
                               .Load(Uri.Parse(item.FullIconPath))
                               .Placeholder(Resource.Drawable.ic_adomain_logo)
                               .Into(Icon);
                        }
                        catch (Exception )
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            Glide.With(ItemView.Context)
                               .Load(Resource.Drawable.ic_adomain_logo)
                               .Into(Icon);
                        }
                        catch (Exception )
                        {
                        }
                    }
                }
                else
                {
                    // Other departments get a black background and dark cream text.
                    RootView.SetBackgroundColor(Title.Resources.GetColor(Resource.Color.black));
                    Title.SetTextColor(Title.Resources.GetColor(Resource.Color.dark_cream));
                }
            }
        }

        public class RegionsHeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; set; }

            public RegionsHeaderViewHolder(Android.Views.View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.itemTitle);
                // The header text never changes, so it is set once here and the holder needs no
                // rebinding.
                Title.Text = StringResources.DepartmentsByYourRegion;
            }
        }

        public class RegionsInfoViewHolder : RecyclerView.ViewHolder
        {
            private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;
            public TextView Title { get; set; }
            public TextView MyRegion { get; set; }

            public RegionsInfoViewHolder(Android.Views.View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
            {
                MyRegion = itemView.FindViewById<TextView>(Resource.Id.itemValue);
                // The label gets a trailing colon; the region name itself goes into Title on each
                // bind, and tapping the row runs ChangeRegionCommand with no parameter.
                MyRegion.Text = StringResources.MyRegion + ":";

                Title = itemView.FindViewById<TextView>(Resource.Id.itemTitle);
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.ChangeRegionCommand.Execute(null);
                };
            }

            public void RebindViewHolder()
            {
                Title.Text = _catalogDepartmentsViewModel.RegionTitle;
            }
        }

        public class RegionalDepartmentsViewHolder : RecyclerView.ViewHolder
        {

            private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

            public TextView Title { get; set; }

            public RegionalDepartmentsViewHolder(Android.Views.View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.itemText);
                Title.Text = StringResources.CatalogDepartments_RegionalDepartments;

                // Regional and local rows share the arrow layout but pass false for its icon to
                // SetBooleanVisibility, and their fixed titles are set only here.
                Utils.SetBooleanVisibility(itemView.FindViewById<ImageView>(Resource.Id.itemIcon), false);

                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.OpenRegionalDepartamentsCommand.Execute(null);
                };
            }

        }

        public class LocalDepartmentsViewHolder : RecyclerView.ViewHolder
        {
            private readonly CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

            public TextView Title { get; set; }

            public LocalDepartmentsViewHolder(Android.Views.View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.itemText);
                Title.Text = StringResources.CatalogDepartments_LocalDepartments;

                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                Utils.SetBooleanVisibility(itemView.FindViewById<ImageView>(Resource.Id.itemIcon), false);

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.OpenLocalDepartamentsCommand.Execute(null);
                };
            }

        }

    }
}
