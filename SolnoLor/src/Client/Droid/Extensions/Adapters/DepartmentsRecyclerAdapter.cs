/*
 * Shows a list of federal departments and, when the region rows are turned on, four fixed rows
 * after them: a heading, the user's region, a link to regional departments and a link to local
 * departments. SetItems stores the list and the flag that ItemCount, GetItemViewType and
 * OnBindViewHolder all read, so the extra rows appear only after SetItems has been called with
 * showLocalRegions true. Row kinds are told apart by their distance from the end of the list. The
 * nested holders forward clicks to commands on the shared view model. A change of IsRegionDefined
 * on that view model rebinds every row, which refreshes the region name.
 */
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using Java.Lang;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class DepartmentsRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Shared with every holder the adapter creates; its commands handle the row clicks and its
        /// RegionTitle supplies the region row text.
        /// </summary>
        private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;
        /// <summary>
        /// These values must match the literal case labels in OnCreateViewHolder, which switches on
        /// 0 to 4 rather than on these fields.
        /// </summary>
        private static int RegularViewHolderType = 0;
        private static int RegionsHeaderViewHolderType = 1;
        private static int RegionsInfoViewHolderType = 2;  // Ваш регион
        private static int RegionalDepartmentsViewHolderType = 3; //  Департаменты по вашему региону
        private static int LocalDepartmentsViewHolderType = 4; // Местные департаменты
        /// <summary>
        /// Only SetItems changes this flag; while it is false, ItemCount equals the department
        /// count and none of the four extra rows exist.
        /// </summary>
        private bool _showLocalRegions = false;

        /// <summary>
        /// Department rows come first; the extra rows are found by counting back from the end. With
        /// 5 departments and the flag on, ItemCount is 9, so position 5 gives 9 - 5 = 4 (header), 6
        /// gives region info, 7 gives regional, and 8 gives 1 (local).
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position < Items.Count())
            {
                return RegularViewHolderType;
            }
            switch (ItemCount - position)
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
        /// A null list is ignored, so the previous list and flag stay in place. Any exception
        /// thrown while refreshing is logged under the view's tag and does not propagate.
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
                catch (System.Exception ex)
                {
                    Log.Debug("CatalogDepartmentsView", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// The handler never unsubscribes, so the view model keeps a reference to this adapter.
        /// Refreshing on IsRegionDefined makes the region info row bind again with the current
        /// RegionTitle.
        /// </summary>
        public DepartmentsRecyclerAdapter(CatalogDepartmentsViewModel catalogDepartmentsViewModel)
        {
            _catalogDepartmentsViewModel = catalogDepartmentsViewModel;
            _catalogDepartmentsViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals(nameof(_catalogDepartmentsViewModel.IsRegionDefined)))
                {
                    NotifyDataSetChanged();
                }
            };
        }

        /// <summary>
        /// The default branch means any unknown view type is shown as a department row. The
        /// regional and local rows share one layout and differ only in the text and command their
        /// holders set.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case 0:
                default:
                    return new DepartmentViewHolder(inflater.Inflate(Resource.Layout.item_department, parent, false), _catalogDepartmentsViewModel);
                case 1:
                    return new RegionsHeaderViewHolder(inflater.Inflate(Resource.Layout.item_header, parent, false));
                case 2:
                    return new RegionsInfoViewHolder(inflater.Inflate(Resource.Layout.item_register_regions_info, parent, false), _catalogDepartmentsViewModel);
                case 3:
                    return new RegionalDepartmentsViewHolder(inflater.Inflate(Resource.Layout.item_regional_departments, parent, false), _catalogDepartmentsViewModel);
                case 4:
                    return new LocalDepartmentsViewHolder(inflater.Inflate(Resource.Layout.item_regional_departments, parent, false), _catalogDepartmentsViewModel);
            }
        }

        /// <summary>
        /// Only department rows and the region info row take per-position data. The header,
        /// regional and local holders set their text once in their constructors. Department
        /// positions index Items directly, which matches GetItemViewType because department rows
        /// always come first.
        /// </summary>
        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is DepartmentViewHolder)
            {
                var data = Items[position];
                (holder as DepartmentViewHolder).RebindViewHolder(data);
            }
            else if (holder is RegionsInfoViewHolder)
            {
                (holder as RegionsInfoViewHolder).RebindViewHolder();
            }
        }

        /// <summary>
        /// Returns 0 while Items is still unset. The four extra rows are added only when the region
        /// flag is on.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (_catalogDepartmentsViewModel == null || Items == null)
                {
                    return 0;
                }

                var result = Items.Count();

                if (_showLocalRegions)
                {
                    result += 4;
                }

                return result;
            }
        }

        /// <summary>
        /// Shows one department. Clicks pass the department bound last, so a click before the first
        /// bind would pass null.
        /// </summary>
        public class DepartmentViewHolder : RecyclerView.ViewHolder
        {
            private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

            public DepartmentViewHolder(View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel)
                : base(itemView)
            {
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;
                Icon = itemView.FindViewById<ImageView>(Resource.Id.department_icon);
                Title = itemView.FindViewById<TextView>(Resource.Id.department_name);
                RootView = itemView.FindViewById<View>(Resource.Id.root_view);


                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.SelectDepartmentCommand.Execute(Item);
                };
            }

            public ImageView Icon { get; set; }

            public TextView Title { get; set; }

            public View RootView { get; set; }

            public FederalDepartment Item { get; set; }

            /// <summary>
            /// Top-level departments show the icon with a blue_secondary background and
            /// blue_primary text. Other departments hide the icon and use the reverse colours. Each
            /// bind sets both colours, so a recycled holder does not keep the previous row's style.
            /// </summary>
            public void RebindViewHolder(FederalDepartment item)
            {
                Item = item;
                Title.Text = Item.Title;

                Utils.SetBooleanVisibility(Icon, Item.IsTopLevel);
                if (Item.IsTopLevel)
                {
                    RootView.SetBackgroundColor(Title.Resources.GetColor(Resource.Color.blue_secondary));
                    Title.SetTextColor(Title.Resources.GetColor(Resource.Color.blue_primary));

                    // A top-level item with an icon path loads that URI and shows the launcher
                    // image as a placeholder. Without a path it loads the launcher image directly.
                    // Load errors are swallowed and leave the icon as it was.
                    if (!string.IsNullOrEmpty(Item.FullIconPath))
                    {
                        try
                        {
                            Glide.With(ItemView.Context)
                            .Load(Android.Net.Uri.Parse(item.FullIconPath))
                            .Placeholder(Resource.Drawable.ic_launcher)
                            .Into(Icon);
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            Glide.With(ItemView.Context)
                            .Load(Resource.Drawable.ic_launcher)
                            .Into(Icon);
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }
                }
                else
                {
                    RootView.SetBackgroundColor(Title.Resources.GetColor(Resource.Color.blue_primary));
                    Title.SetTextColor(Title.Resources.GetColor(Resource.Color.blue_secondary));
                }
            }
        }

        /// <summary>
        /// The heading text is fixed when the holder is created, so binding never needs to touch
        /// it.
        /// </summary>
        public class RegionsHeaderViewHolder : RecyclerView.ViewHolder
        {
            public RegionsHeaderViewHolder(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.department_name);
                Title.Text = StringResources.DepartmentsByYourRegion;
            }

            public TextView Title { get; set; }
        }

        /// <summary>
        /// The "My region:" label is set once. Only Title changes on each bind. A click runs
        /// ChangeRegionCommand with no parameter.
        /// </summary>
        public class RegionsInfoViewHolder : RecyclerView.ViewHolder
        {
            private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

            public RegionsInfoViewHolder(View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
            {
                MyRegion = itemView.FindViewById<TextView>(Resource.Id.my_region);
                MyRegion.Text = StringResources.MyRegion + ":";
                Title = itemView.FindViewById<TextView>(Resource.Id.department_name);
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.ChangeRegionCommand.Execute(null);
                };
            }

            public TextView Title { get; set; }

            public TextView MyRegion { get; set; }

            public void RebindViewHolder()
            {
                Title.Text = _catalogDepartmentsViewModel.RegionTitle;
            }
        }

        /// <summary>
        /// Hides the child icon in the shared layout. A click runs OpenRegionalDepartamentsCommand
        /// with no parameter.
        /// </summary>
        public class RegionalDepartmentsViewHolder : RecyclerView.ViewHolder
        {
            private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;


            public RegionalDepartmentsViewHolder(View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel)
                : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.name);
                Title.Text = StringResources.CatalogDepartments_RegionalDepartments;
                Utils.SetBooleanVisibility(itemView.FindViewById<ImageView>(Resource.Id.child_dep_icon), false);
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.OpenRegionalDepartamentsCommand.Execute(null);
                };
            }

            public TextView Title { get; set; }
        }

        /// <summary>
        /// Uses the same layout as the regional row and also hides the child icon. A click runs
        /// OpenLocalDepartamentsCommand with no parameter.
        /// </summary>
        public class LocalDepartmentsViewHolder : RecyclerView.ViewHolder
        {
            private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

            public LocalDepartmentsViewHolder(View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel)
                : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.name);
                Title.Text = StringResources.CatalogDepartments_LocalDepartments;
                _catalogDepartmentsViewModel = catalogDepartmentsViewModel;
                Utils.SetBooleanVisibility(itemView.FindViewById<ImageView>(Resource.Id.child_dep_icon), false);

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentsViewModel.OpenLocalDepartamentsCommand.Execute(null);
                };
            }

            public TextView Title { get; set; }
        }
    }
}
