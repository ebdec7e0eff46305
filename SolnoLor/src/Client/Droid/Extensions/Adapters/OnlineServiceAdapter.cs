using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.OnlineCatalog;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    class OnlineServiceAdapter : UniversalRecyclerAdapter
    {
        #region Data
        public class ViewHolder : RecyclerView.ViewHolder
        {
            readonly OnlineServicesCatalogViewModel _viewModel;

            public TextView ServiceDescription { get; set; }
            public TextView ServiceTitle { get; set; }
            public ImageView ServiceIcon { get; set; }

            public Passport Item { get; set; }

            public ViewHolder(View itemView, OnlineServicesCatalogViewModel vm) : base(itemView)
            {
                _viewModel = vm;
                ServiceTitle = itemView.FindViewById<TextView>(Resource.Id.title);
                ServiceDescription = itemView.FindViewById<TextView>(Resource.Id.description);
                ServiceIcon = itemView.FindViewById<ImageView>(Resource.Id.fmrItemIcon);
                // The click reads Item when the tap happens, not when the holder is created, so a
                // recycled holder executes the command for the passport bound most recently.
                itemView.Click += (sender, e) =>
                {
                    _viewModel.SelectServiceCommand.Execute(Item);
                };
            }
        }

        readonly OnlineServicesCatalogViewModel _viewModel;
        IMvxAndroidBindingContext _bindingContext;
        List<Tuple<Bitmap, Passport>> _list = new List<Tuple<Bitmap, Passport>>();
        #endregion

        public OnlineServiceAdapter(OnlineServicesCatalogViewModel vm,
                                    IMvxAndroidBindingContext bindingContext)
        {
            _viewModel = vm;
            _bindingContext = bindingContext;
        }

        protected override int GetStandartOrDetailItemType(int positionInBaseList)
        {
            // Every standard row uses the same view type, so one holder layout serves the whole
            // list.
            return 1;
        }

        public void SetItems(List<Passport> items)
        {
            // Clearing before refilling drops any cached bitmaps, so every entry starts with a
            // null bitmap and its icon is loaded again through Glide.
            _list.Clear();
            foreach (var item in items)
            {
                var tupleItem = new Tuple<Bitmap, Passport>(null, item);
                _list.Add(tupleItem);
            }
            NotifyDataSetChanged();
        }

        public Passport GetItemByPosition(int position)
        {
            return _list[position].Item2;
        }

        protected override int GetItemCount()
        {
            if (_list != null)
                return _list.Count;
            return 0;
        }

        protected override void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            OnlineServiceAdapter.ViewHolder tempHolder = holder as OnlineServiceAdapter.ViewHolder;
            // The header occupies adapter position 0, so standard rows are shifted by one;
            // position 1 reads the first entry of the list.
            Passport passport = _list[position - 1].Item2;
            Bitmap bitmap = _list[position - 1].Item1;
            tempHolder.Item = passport;
            tempHolder.ServiceTitle.Text = passport.Title;
            tempHolder.ServiceDescription.Text = passport.Description;
            if (bitmap == null)
            {
                // A literal "null" string is treated like a missing URL, so the default drawable
                // is shown instead of a failed load.
                if (!String.IsNullOrEmpty(passport.IconUrl) && passport.IconUrl != "null")
                {
                    try
                    {
                        Glide.With(holder.ItemView.Context)
                        .Load(global::Android.Net.Uri.Parse(passport.IconUrl))
                        .Placeholder(Resource.Drawable.moscow)
                        .Into(tempHolder.ServiceIcon);
                    }
                    catch (Exception e)
                    {
                        Android.Util.Log.Debug("OnlineServicesCatalogFragment", e.StackTrace);
                    }
                }
                else
                {
                    tempHolder.ServiceIcon.SetImageResource(Resource.Drawable.moscow);
                    // This return skips nothing further, because the icon has already been set
                    // from the resource.
                    return;
                }
            }
            else
                tempHolder.ServiceIcon.SetImageBitmap(bitmap);
        }

        protected override RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType)
        {
            return new OnlineServiceAdapter.ViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.service_row, parent, false), _viewModel);
        }

        protected override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            // Creates a binding context over the view model for each header, so bindings in the
            // region layout resolve against the same view model the adapter uses.
            MvxAndroidBindingContext context = new MvxAndroidBindingContext(parent.Context, _bindingContext.LayoutInflaterHolder, _viewModel);
            var holder = new MvxRecyclerViewHolder(context.BindingInflate(Resource.Layout.region_row, parent, false), context);
            holder.ItemView.Click += (object o, EventArgs e) =>
            {
                _viewModel.RegionSelectCommand.Execute();
            };
            return holder;
        }

        void UpdateRegionTitleInHeader(MvxRecyclerViewHolder viewHolder)
        {
            var tvRegionTitle = viewHolder.ItemView.FindViewById<TextView>(Resource.Id.tvRegionTitle);
            var spanString = new SpannableString(_viewModel.RegionNotSelected ? StringResources.Dashboard_RegionNotDefined
                : string.Format(StringResources.Dashboard_RegionDefined, _viewModel.RegionTitle));
            var colorTitle = new global::Android.Graphics.Color(global::Android.Support.V4.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.theme_blue));
            if (!_viewModel.RegionNotSelected)	
            {
                // The colored span starts at index 7, skipping the fixed prefix of the
                // region-defined format string, and runs to the end so the region title is
                // highlighted.
                spanString.SetSpan(new ForegroundColorSpan(colorTitle), 7, spanString.Length(), SpanTypes.InclusiveInclusive); 
            }
            else
            {
                // Colors the first 14 characters of the not-defined message; the message must be
                // at least 14 characters long or SetSpan throws.
                spanString.SetSpan(new ForegroundColorSpan(colorTitle), 0, 14, SpanTypes.InclusiveInclusive);
            }
            tvRegionTitle.TextFormatted = spanString;
        }

        protected override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder)
        {
            UpdateRegionTitleInHeader(holder as MvxRecyclerViewHolder);
        }

        protected override void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            
        }

        protected override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder)
        {
            
        }

        protected override RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        protected override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent)
        {
            return null;
        }
    }
}
