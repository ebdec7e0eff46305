using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.OfflineServices;
using Context = Android.Content.Context;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using SolnoLor.Business.Droid.Extensions;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Recycler adapter for one department's services: the filtered service rows come first, then a
    /// contact-info row, then a sub-departments row, with a search header handled by the base
    /// class.
    /// </summary>
    public class CatalogDepartmentServicesAdapter : SearchHeaderAdapter
    {
        /// <summary>
        /// These constants must stay equal to the case labels in OnCreateViewHolder, which switches
        /// on the literal numbers 0 to 4.
        /// </summary>
        static int RegularViewType = 0;
        static int ContactsViewType = 1;
        static int LocalDepartmetsViewType = 2;
        static int NoItemsViewType = 3;
        static int NoResultViewType = 4;

        Context _context;

        public List<CatalogService> Items { get; set; }

        CatalogDepartmentServicesViewModel _viewModel;

        /// <summary>
        /// A null list is ignored, so the previous Items stay on screen. The list is copied, so
        /// later changes to the caller's list do not reach the adapter until SetItems runs again.
        /// </summary>
        public void SetItems(List<CatalogService> services)
        {
            try
            {
                if (services != null)
                {
                    Items = services.ToList();
                    NotifyDataSetChanged();
                }
            }
            catch (Exception e)
            {
                Log.Debug("CatalogDepartmentsServicesAdapter.SetItems", e.Message);
            }
        }

        int originalHash;

        public CatalogDepartmentServicesAdapter(Context context, CatalogDepartmentServicesViewModel viewModel, View searchView) : base(searchView)
        {
            _context = context;
            _viewModel = viewModel;
        }

        /// <summary>
        /// When the view model has no services, position 0 is contacts and 1 is sub-departments.
        /// With a non-empty search and no matches, a no-result hint takes position 0 and everything
        /// shifts by one.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            //No items exists
            if (_viewModel.AllServices == null || _viewModel.AllServices.Count == 0)
            {
                switch (position)
                {
                    case 0:
                        return ContactsViewType;
                    case 1:
                        return LocalDepartmetsViewType;
                    default:
                        return ContactsViewType;
                }
            }

            //No results found
            if (!string.IsNullOrEmpty(_viewModel.SearchText) && Items.Count == 0)
            {
                switch (position)
                {
                    case 0:
                        return NoResultViewType;
                    case 1:
                        return ContactsViewType;
                    case 2:
                        return LocalDepartmetsViewType;
                    default:
                        return NoResultViewType;
                }
            }

            // Normal layout, for example with 3 items: positions 0 to 2 are services, 3 is
            // contacts and 4 or more is sub-departments.
            if (position < Items.Count())
                return RegularViewType;

            if(position == Items.Count())
                return ContactsViewType;

            return LocalDepartmetsViewType;
        }

        /// <summary>
        /// The contacts and sub-departments rows reuse the service row layout, and only their
        /// holders give them different text and click behaviour.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        { 
            LayoutInflater layoutInflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case 0:
                    View view = layoutInflater.Inflate(Resource.Layout.row_catalog_departments_services, parent, false);
                    return new CatalogDepartmentServicesViewHolder(view, _viewModel);
                case 1:
                    View contactsView = layoutInflater.Inflate(Resource.Layout.row_catalog_departments_services, parent, false);
                    return new ContactsViewHolder(contactsView, _viewModel);
                case 2:
                    View localDepartmentsView = layoutInflater.Inflate(Resource.Layout.row_catalog_departments_services, parent, false);
                    return new LocalDepartmentsViewHolder(localDepartmentsView, _viewModel);
                case 3:
                    View hintView = layoutInflater.Inflate(Resource.Layout.row_hint, parent, false);
                    // The empty-items type gets a hint row with empty text.
                    return new HintViewHolder(hintView, "");
                case 4:
                    View noDataView = layoutInflater.Inflate(Resource.Layout.row_hint, parent, false);
                    return new HintViewHolder(noDataView, StringResources.SearchNoData);
                default:
                    View unknownView = layoutInflater.Inflate(Resource.Layout.row_catalog_departments_services, parent, false);
                    return new CatalogDepartmentServicesViewHolder(unknownView, _viewModel);
            }
        }

        internal class CatalogDepartmentServicesViewHolder : RecyclerView.ViewHolder
        {
            public Android.Widget.TextView Label { get; set; }

            public CatalogService Item { get; set; }
            CatalogDepartmentServicesViewModel _viewModel;

            public CatalogDepartmentServicesViewHolder(View itemView, CatalogDepartmentServicesViewModel viewModel) : base(itemView)
            {
                _viewModel = viewModel;
                Label = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.TitleLabel);
                // The separator is hidden on every row built by this holder.
                itemView.FindViewById<View>(Resource.Id.SeparatorView).SetBooleanVisibility(false);
                itemView.Click += (sender, e) =>
                {
                    _viewModel.SelectServiceCommand.Execute(Item);
                };
            }

            /// <summary>
            /// Matches are found on lower-cased copies, but the spans are applied to the original
            /// title. This assumes lower-casing does not change the string length, since otherwise
            /// the span ends could fall outside the title.
            /// </summary>
            public void RebindViewHolder(CatalogService item)
            {
                Item = item;

                SpannableString spanText = new SpannableString(Item.Title);

                string SearchText = _viewModel.SearchText;

                if (!string.IsNullOrEmpty(_viewModel.SearchText))
                {
                    var indexes = Utils.AllIndexesOf(Item.Title.ToLower(), SearchText.ToLower());

                    foreach (var index in indexes)
                    {
                        //set new span object
                        spanText.SetSpan(new ForegroundColorSpan(Color.LightSteelBlue), index, index + SearchText.Length, SpanTypes.ExclusiveExclusive);
                    }
                }

                // BufferType.Spannable keeps the highlight spans when the text is set.
                Label.SetText(spanText, Android.Widget.TextView.BufferType.Spannable);
            }
        }

        class ContactsViewHolder : RecyclerView.ViewHolder
        {
            public Android.Widget.TextView Title { get; set; }
            CatalogDepartmentServicesViewModel _catalogDepartmentServicesViewModel;
            public ContactsViewHolder(View itemView, CatalogDepartmentServicesViewModel catalogDepartmentServicesViewModel) : base(itemView)
            {
                Title = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.TitleLabel);

                Title.SetTextColor(Title.Resources.GetColor(Resource.Color.rt_midgray));
                Title.Text = StringResources.CatalogDepartmentServices_ContactInfo;

                _catalogDepartmentServicesViewModel = catalogDepartmentServicesViewModel;

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentServicesViewModel.OpenContactInfoCommand.Execute(null);
                };
            }
        }

        class LocalDepartmentsViewHolder : RecyclerView.ViewHolder
        {
            public Android.Widget.TextView Title { get; set; }
            CatalogDepartmentServicesViewModel _catalogDepartmentServicesViewModel;

            public LocalDepartmentsViewHolder(View itemView, CatalogDepartmentServicesViewModel catalogDepartmentServicesViewModel) : base(itemView)
            {
                Title = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.TitleLabel);

                Title.SetTextColor(Title.Resources.GetColor(Resource.Color.rt_midgray));
                Title.Text = StringResources.CatalogDepartmentServices_Subdepts;

                _catalogDepartmentServicesViewModel = catalogDepartmentServicesViewModel;

                itemView.Click += (sender, e) =>
                {
                    _catalogDepartmentServicesViewModel.OpenSubdepartmentsCommand.Execute(null);
                };

                
            }
        }

        class HintViewHolder : RecyclerView.ViewHolder
        {
            public Android.Widget.TextView Title { get; set; }

            public HintViewHolder(View itemView, string hint) : base(itemView)
            {
                Title = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.TitleLabel);
                Title.Text = hint;
            }
        }

        /// <summary>
        /// Only service holders read Items[position]. The contact, sub-department and hint rows are
        /// fully set up in their constructors.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            var viewHolder = holder as CatalogDepartmentServicesViewHolder;
            if(viewHolder != null)
            {
                viewHolder.RebindViewHolder(Items[position]);
            }
        }

        bool NoItems
        {
            get
            {
                return Items == null || Items.Count == 0;
            }
        }

        /// <summary>
        /// One row is always counted, then one per item, one for the no-result hint when a search
        /// finds nothing, then one more only when the view model reports sub-departments. For
        /// example, 3 items with sub-departments gives 5 rows.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                var size =  1; //First line always visible
                
                if(!NoItems)
                    size += Items.Count;

                if(_viewModel.AllServices != null && _viewModel.AllServices.Count > 0 && !string.IsNullOrEmpty(_viewModel.SearchText) && NoItems)
                    size++;

                if(_viewModel.HasSubDepartments)
                    size++;

                return size;
            }
        }
    }
}
