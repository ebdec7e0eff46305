/*
 * Lists a department's catalog services and highlights the current search text inside each title.
 * Items is taken from the view model's AllServices, either at construction when offline or
 * whenever the view model raises a Department property change. Filtrate stores the trimmed search
 * string and runs HighlightFilter, which keeps every item and only triggers NotifyDataSetChanged.
 * GetView then repaints the titles with a colored span over each match, and tapping a row passes
 * its service to SelectServiceCommand.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Business.Droid.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using SolnoLor.Common;
using MvvmCross.Droid.Views;
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Catalog;
using System.ComponentModel;
using Android.Views;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace SolnoLor.Business.Droid.Extensions
{
	public class DepartmentServicesAdapter : BaseAdapter<CatalogService>, IFilterable
    {
	    private readonly Context _context;
		private readonly CatalogDepartmentServicesViewModel _viewModel;
        private Filter _filter;
        public List<CatalogService> Items { get; set; }
        /// <summary>
        /// Trimmed search text that GetView reads to place highlight spans; an empty value means no
        /// highlighting.
        /// </summary>
        private string _filterString = string.Empty;

        /// <summary>
        /// Hash of the AllServices list last shown, so PopulateServiceList skips reloading when the
        /// same list object arrives again.
        /// </summary>
        private int originalHash = 0;
        public DepartmentServicesAdapter(CatalogDepartmentServicesView context)
		{
            _context = context.ParentActivity;
            _viewModel = context.ViewModel;
            // The search text is reset for each new adapter, matching the empty _filterString it
            // starts with.
            _viewModel.SearchText = "";
            _viewModel.PropertyChanged += HandlePropertyChanged;
            _filter = new HighlightFilter(this);
            Items = new List<CatalogService>();
            // Offline data can be shown at once; otherwise rows appear once the Department
            // property changes.
            if (!_viewModel.IsOnline && _viewModel.AllServices != null)
            {
                PopulateServiceList();
            }
		}

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Department change reloads the list; other view-model properties are ignored.
            if (e.PropertyName == "Department")
            {
                if (_viewModel.AllServices != null && _viewModel.AllServices.Count > 0)
                {
                    PopulateServiceList();
                }
                else
                {
                    // With no services the rows are emptied and the stored hash is replaced by a
                    // fixed value, so the next populate compares against that value rather than
                    // the old list's hash.
                    Items.Clear();
                    originalHash = 404;
                }
            }
        }

        private void PopulateServiceList()
        {
            // List does not override GetHashCode, so this detects a different list object, not
            // changed contents of the same one.
            if(originalHash != _viewModel.AllServices.GetHashCode())
            {
                // Clearing before reassigning empties the previous list object itself, which after
                // an earlier populate is the view model's prior AllServices.
                Items.Clear();
                // From here on Items shares the view model's list object rather than holding a
                // copy.
                Items = _viewModel.AllServices;
                originalHash = _viewModel.AllServices.GetHashCode();
                // Reapplies the current search text so highlighting survives a reload.
                Filtrate(_filterString);
            }
        }

        /// <summary>
        /// Trims the search text, then runs the filter; a listener, if one is given, is told when
        /// filtering completes.
        /// </summary>
        public void Filtrate(string filterString, Filter.IFilterListener listener = null)
        {
            _filterString = filterString.Trim();
            if (listener == null)
            {
                _filter.InvokeFilter(_filterString);
            }
            else
            {
                _filter.InvokeFilter(_filterString, listener);
            }
        }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        public Filter Filter
        {
            get
            {
                return _filter;
            }
        }

        public override int Count
		{
			get
			{
	            return Items.Count;
			}
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override CatalogService this[int index]
		{
			get
			{
				return Items[index];
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            ViewHolder viewHolder;

            if (convertView == null)
			{
				convertView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.catalog_department_services_item, null);
                viewHolder = new ViewHolder();
                Utils.SetBooleanVisibility(convertView.FindViewById<View>(Resource.Id.img_text_layout), false);
                Utils.SetBooleanVisibility(convertView.FindViewById<View>(Resource.Id.separator123), false);                
                viewHolder.Label = convertView.FindViewById<TextView>(Resource.Id.tvLabel);
                convertView.Tag = viewHolder;
			}
			else
			{
                viewHolder = (ViewHolder)convertView.Tag;
			}

            var textHolder = Items[position].Title;
            var text = new SpannableString(textHolder);
            if (!String.IsNullOrEmpty(_filterString))
            {
                var indexes = Utils.AllIndexesOf(textHolder.ToLower(), _filterString.ToLower());
                foreach (var ind in indexes)
                {
                    // Matching is case-insensitive because both sides are lower-cased. Example:
                    // the title "Tax Service" with the filter "serv" matches at index 4, so
                    // characters 4 up to 8 are colored.
                    text.SetSpan(new ForegroundColorSpan(Color.LightSteelBlue), ind, ind + _filterString.Length, SpanTypes.ExclusiveExclusive);
                }
            }
            viewHolder.Label.SetText(text, TextView.BufferType.Spannable);
            viewHolder.Item = Items[position];

            // A recycled view already has the handler, so it is attached only once per inflated
            // view.
            if (!convertView.HasOnClickListeners)
            {
                convertView.Click += ItemView_Click;
            }
            return convertView;
		}

        public void ItemView_Click(object sender, EventArgs e)
        {
            // The clicked view's Tag holds the holder whose Item was set in the latest GetView.
            var viewHolder = (sender as View).Tag as ViewHolder;
            _viewModel.SelectServiceCommand.Execute(viewHolder.Item);
        }

        private class HighlightFilter : Filter
        {
            private readonly DepartmentServicesAdapter _adapter;

            public HighlightFilter(DepartmentServicesAdapter adapter)
            {
                _adapter = adapter;
            }

            /// <summary>
            /// Keeps every item: filtering returns empty results and serves only to reach
            /// PublishResults.
            /// </summary>
            protected override Filter.FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                return new Filter.FilterResults();
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, Filter.FilterResults results)
            {
                // Redraws the rows so GetView applies the new highlight string.
                _adapter.NotifyDataSetChanged();
            }
        }

        private class ViewHolder : Java.Lang.Object
		{
            public TextView Label { get; set; }
            public CatalogService Item { get; set; }
		}
	}
}
