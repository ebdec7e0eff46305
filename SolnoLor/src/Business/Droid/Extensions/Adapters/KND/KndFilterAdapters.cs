/*
 * Shows a view model's date filter as a flat RecyclerView list: each section contributes one
 * header row, followed by one radio-button row per month item. MapAdapterItems rebuilds that flat
 * list from the view model's Sections and calls NotifyDataSetChanged. It runs on construction,
 * whenever the current Sections collection raises CollectionChanged, and when the Sections
 * property itself is replaced. Binding stores each row's position in its radio button's Tag, and a
 * click reads it back to send that row's filter item to SelectDateItemCommand.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid;
using Java.Lang;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
	/// <summary>
	/// One row of the flattened list. Header rows carry only Type and Title, while filter rows also
	/// copy the month data and keep the source item in FilterItem.
	/// </summary>
	public class KndAdapterFilterItem
	{
		public FilterItemType Type;
		public string Title;
		public bool IsSelected;

		public int Year;
		public int Month;

		public KndFilterDateItem FilterItem = null;

		/// <summary>
		/// These values are the RecyclerView view types returned by GetItemViewType: SectionHeader
		/// is 0 and FilterItem is 1, matching the numeric case in OnCreateViewHolder.
		/// </summary>
		public enum FilterItemType
		{
			SectionHeader = 0,
			FilterItem
		}
	}

    public class KndFilterAdapter : RecyclerView.Adapter
    {
        private readonly KndFilterViewModel _viewModel;
        private readonly List<KndAdapterFilterItem> _items = new List<KndAdapterFilterItem>();
        /// <summary>
        /// The collection the handler is currently attached to, kept so OnPropertyChanged can
        /// detach from it after the view model swaps in a new one.
        /// </summary>
        private System.Collections.Specialized.INotifyCollectionChanged _sections;

        public KndFilterAdapter(KndFilterViewModel viewModel)
        {
            _viewModel = viewModel;
            // The adapter subscribes to the view model and never unsubscribes from it, so it lives as long
            // as the view model holds these handlers.
            _sections = _viewModel.Sections;
            _sections.CollectionChanged += Sections_CollectionChanged;
            _viewModel.PropertyChanged += OnPropertyChanged;
            MapAdapterItems();
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
				case "Sections":
                    // Detaching before reassigning stops a replaced collection from still
                    // triggering rebuilds of this adapter.
                    _sections.CollectionChanged -= Sections_CollectionChanged;
                    _sections = _viewModel.Sections;
                    _sections.CollectionChanged += Sections_CollectionChanged;
                    MapAdapterItems();
                    break;
			}
        }

        private void Sections_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            MapAdapterItems();
        }

		public override int ItemCount => _items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];

            switch (holder)
            {
                case KndFilterSectionHolderView sectionHolderView:
                    sectionHolderView.Title = item.Title;
                    break;
                case KndFilterSectionItemHolderView itemHolderView:
                    itemHolderView.FilterTitleText = item.Title;
                    itemHolderView.IsSelected = item.IsSelected;

                    // The position is stored as text. After MapAdapterItems rebuilds the list,
                    // NotifyDataSetChanged rebinds the rows, so the tags follow the new positions.
                    itemHolderView.FilterTitleTag = position.ToString();
                    // Removing before adding leaves exactly one ClickOnItem subscription on a
                    // recycled radio button, however often it is rebound.
                    itemHolderView.RadioButton.Click -= ClickOnItem;
                    itemHolderView.RadioButton.Click += ClickOnItem;

                    break;
            }
        }

        private void ClickOnItem(object sender, EventArgs args)
        {
            // A button bound at position 3 carries the tag "3", so the click executes the command
            // with _items[3].FilterItem. Only filter rows get this handler, so the null FilterItem
            // of a header row is never sent.
            var position = int.Parse(((RadioButton) sender).Tag.ToString());

            _viewModel.SelectDateItemCommand.Execute(_items[position].FilterItem);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Any view type other than 1, including the header's 0, gets the section header
            // layout.
            switch (viewType)
            {
				// FilterItem
                case 1:
                    return new KndFilterSectionItemHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndFilterSectionItemHolderView, parent, false));
				// Заголовок секции
				default:
                    return new KndFilterSectionHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndFilterSectionHolderView, parent, false));
            }
        }

        public override int GetItemViewType(int position)
        {
            return (int)_items[position].Type;
        }

        private void MapAdapterItems()
        {
            // The list is cleared and rebuilt in full on every change, reading the view model's
            // current Sections rather than the cached field.
            _items.Clear();

            foreach(var section in _viewModel.Sections)
			{
                _items.Add(new KndAdapterFilterItem
				{
					Type = KndAdapterFilterItem.FilterItemType.SectionHeader,
					Title = section.SectionName
				});

				foreach(var item in section.Items)
				{
                    _items.Add(new KndAdapterFilterItem
					{
						Type = KndAdapterFilterItem.FilterItemType.FilterItem,
						Year = item.Year,
						Month = item.Month,
                        IsSelected = item.IsSelected,
						Title = item.MonthName,
						FilterItem = item
					});
				}
			}

			NotifyDataSetChanged();
        }

        public class KndFilterSectionHolderView : RecyclerView.ViewHolder
        {
            protected TextView TitleView;

            public string Title { set => TitleView.Text = value; }

            public KndFilterSectionHolderView(View itemView) : base(itemView)
            {
                TitleView = itemView.FindViewById<TextView>(Resource.Id.Title);
            }
        }

        public class KndFilterSectionItemHolderView : RecyclerView.ViewHolder
        {
            public string FilterTitleText { set => RadioButton.Text = value; }
            public string FilterTitleTag { set => RadioButton.Tag = value; }
            public bool IsSelected { set => RadioButton.Checked = value; }
            public RadioButton RadioButton { get; }

            public KndFilterSectionItemHolderView(View itemView) : base(itemView)
            {
                RadioButton = itemView.FindViewById<RadioButton>(Resource.Id.FilterTitle);
            }
        }
    }
}
