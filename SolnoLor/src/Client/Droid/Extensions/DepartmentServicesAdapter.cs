/*
 * Shows a department's catalog services from a CatalogDepartmentServicesViewModel in an Android
 * list, colouring the current search text inside each title and sending taps to the view model's
 * SelectServiceCommand. Rows come from the view model's AllServices, loaded at construction when
 * offline and again on each Department change; a stored hash skips reloading the same list.
 * Filtering never removes rows: Filtrate stores the trimmed text and runs HighlightFilter, which
 * only triggers a redraw so GetView paints the new highlights.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.OfflineServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Extensions
{
    public class DepartmentServicesAdapter : BaseAdapter<CatalogService>, IFilterable
    {
        /// <summary>
        /// Last filter text, already trimmed by Filtrate; GetView highlights it, and an empty value
        /// means no highlighting.
        /// </summary>
        private string _filterString = string.Empty;
        private Context _context;
        private CatalogDepartmentServicesViewModel _viewModel;
        private Filter _filter;

        private List<CatalogService> _items;
        public List<CatalogService> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Clears the view model's SearchText, and loads items right away only when offline with a
        /// non-null AllServices; otherwise the list starts empty until Department changes.
        /// </summary>
        public DepartmentServicesAdapter(SolnoLor.Client.Droid.Views.CatalogDepartmentServicesView context)
        {
            _context = context.ParentActivity;
            _viewModel = context.ViewModel;
            _viewModel.SearchText = "";

            _viewModel.PropertyChanged += HandlePropertyChanged;
            _filter = new HighlightFilter(this);

            _items = new List<CatalogService>();
            if (!_viewModel.IsOnline)
            {
                if (_viewModel.AllServices != null)
                    PopulateServiceList();
            }
        }


        /// <summary>
        /// Hash of the AllServices list last loaded; List&lt;T&gt; does not override GetHashCode,
        /// so this follows the list object rather than its contents.
        /// </summary>
        int originalHash;
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Department changes are handled; with no services the rows are cleared and the
            // list is notified directly, since no filter pass runs on that path.
            if(e.PropertyName == nameof(_viewModel.Department))
            {
                if(_viewModel.AllServices != null && _viewModel.AllServices.Count > 0)
                    PopulateServiceList();
                else
                {
                    _items.Clear();
                    originalHash = 404;
                    NotifyDataSetChanged();
                }
            }
        }

        private void PopulateServiceList()
        {
           
            // Reloads only when AllServices hashes differently from the last list taken, then
            // reruns the filter with the stored text so the new rows get their highlights.
            if (originalHash != _viewModel.AllServices.GetHashCode())
            {
                _items.Clear();
                _items = _viewModel.AllServices;
                originalHash = _viewModel.AllServices.GetHashCode();
                Filtrate(_filterString);
            }
        }

        /// <summary>
        /// filterString must not be null because it is trimmed; a given listener receives the
        /// filter's completion callback, and in both cases the filter only causes a redraw.
        /// </summary>
        public void Filtrate(string filterString, Filter.IFilterListener listener = null)
        {
            _filterString = filterString.Trim();
            if (listener != null)
            {
                _filter.InvokeFilter(_filterString, listener);
                return;
            }

            _filter.InvokeFilter(_filterString);

        }

        public Filter Filter
        {
            get { return _filter; }
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override CatalogService this[int index]
        {
            get { return _items[index]; }
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {


            // re-use an existing view, if one is available (otherwise create a new one)
            ViewHolder viewHolder;
            // New views hide the icon and notReady children once; recycled views keep that state
            // and their ViewHolder in Tag.
            if (convertView == null)
            {
                convertView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_text_only, null);
                viewHolder = new ViewHolder();
                // get our UI controls from the loaded layout:
                Utils.SetBooleanVisibility(convertView.FindViewById(Resource.Id.icon), false);
                Utils.SetBooleanVisibility(convertView.FindViewById(Resource.Id.notReady), false);


                viewHolder.Label = convertView.FindViewById<TextView>(Resource.Id.text);
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (ViewHolder)convertView.Tag;
            }

            string itemName = _items[position].Title;
            var ss = new SpannableString(itemName);

            // Colours every case-insensitive occurrence of the filter text: for title "Banana" and
            // filter "an", spans cover 1–3 and 3–5.
            if (!string.IsNullOrEmpty(_filterString))
            {
                foreach (int found in Utils.AllIndexesOf(itemName.ToLower(), _filterString.ToLower()))
                {
                    ss.SetSpan(new ForegroundColorSpan(Color.LightSteelBlue), found, found + _filterString.Length, SpanTypes.ExclusiveExclusive);
                }

            }

            // populate the UI controls with data from the data source:
            viewHolder.Label.SetText(ss, TextView.BufferType.Spannable);
            // The item is kept in the holder so the click handler can find it through the tapped
            // view's Tag.
            viewHolder.Item = Items[position];

            // Subscribing only while the view has no click listener keeps a recycled view from
            // gaining a second handler.
            if (!convertView.HasOnClickListeners)
            {
                convertView.Click += ItemView_Click;
            }
            return convertView;
        }

        /// <summary>
        /// Keeps every item: filtering returns empty results and publishing just asks the adapter
        /// to redraw.
        /// </summary>
        private class HighlightFilter : Filter
        {
            private readonly DepartmentServicesAdapter _adapter;

            public HighlightFilter(DepartmentServicesAdapter adapter)
            {
                _adapter = adapter;
            }

            protected override Filter.FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                return new Filter.FilterResults();
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, Filter.FilterResults results)
            {
                _adapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in View.Tag.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public Android.Widget.TextView Label { get; set; }
            public CatalogService Item { get; set; }
        }

        /// <summary>
        /// Reads the item from the tapped view's ViewHolder and passes it to SelectServiceCommand.
        /// </summary>
        public void ItemView_Click(object sender, EventArgs e)
        {
            var viewHolder = (sender as View).Tag as ViewHolder;
            _viewModel.SelectServiceCommand.Execute(viewHolder.Item);
        }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }
    }
}
