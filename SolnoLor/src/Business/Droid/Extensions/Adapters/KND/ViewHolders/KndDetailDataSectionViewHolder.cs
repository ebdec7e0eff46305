/*
 * Wraps a section block made of a title, a subtitle, a separator and a nested RecyclerView that
 * lists the section's rows. The constructor finds the views and then runs Setup, which attaches a
 * lazily created KndSectionListViewAdapter and a vertical LinearLayoutManager; the adapter is
 * given this holder. Setting Rows rebuilds Items using the same type rules as the row loop in
 * KndAdditionalDetailAdapter.MapAdapterItems, then tells the nested adapter to reload.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;
using CheeseBind;
using System.Collections.Generic;
using SolnoLor.Common.Business.ViewModels.Knd;

using Android.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
    public class KndDetailDataSectionViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Starts empty, so Items stays empty and the nested list shows nothing until Rows is set.
        /// </summary>
        List<DetailRow> _rows =  new List<DetailRow>();

        List<KndAdditionalDetailAdapter.KndAdapterDetailItem> _items = new List<KndAdditionalDetailAdapter.KndAdapterDetailItem>();

        private DetailSection.ViewStyle _colorStyle;

        public DetailSection.ViewStyle ColorStyle
        {
            get
            {
                return _colorStyle;
            }
            set
            {
                _colorStyle = value;
                // The title and subtitle both get black for Dark and gray60 for any other style.
                TitleView.SetTextColor(Android.App.Application.Context.Resources.GetColor(ColorStyle == DetailSection.ViewStyle.Dark ? Resource.Color.black : Resource.Color.gray60));

                SubTitleView.SetTextColor(Android.App.Application.Context.Resources.GetColor(ColorStyle == DetailSection.ViewStyle.Dark ? Resource.Color.black : Resource.Color.gray60));
            }
        }

        public RecyclerView ListView { get; private set; }
        public TextView TitleView { get; private set; }
        public TextView SubTitleView { get; private set; }
        public View SeparatorLayout { get; private set; }

        public float TitleTextSize
        {
            get { return TitleView.TextSize; }
            set { TitleView.SetTextSize(ComplexUnitType.Px, value); }
        }

        public string Title
        {
            set
            {
                // A null or empty title hides the view and leaves the previous text in place;
                // SubTitle below follows the same rule.
                if (String.IsNullOrEmpty(value))
                {
                    TitleView.Visibility = ViewStates.Gone;
                }
                else
                {
                    TitleView.Visibility = ViewStates.Visible;
                    TitleView.Text = value;
                }
            }
        }

        public string SubTitle
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    SubTitleView.Visibility = ViewStates.Gone;
                }
                else
                {
                    SubTitleView.Visibility = ViewStates.Visible;
                    SubTitleView.Text = value;
                }
            }
        }

        KndSectionListViewAdapter _sectionAdapter;

        /// <summary>
        /// Created on first use, so Setup and the Rows setter share one adapter instance.
        /// </summary>
        KndSectionListViewAdapter _adapter {
            get {
                return _sectionAdapter ?? (_sectionAdapter = new KndSectionListViewAdapter (this));
            }
        }

        public List<DetailRow> Rows {
            get {
                return _rows;
            }
            // Assigning null makes MapAdapterItems throw when it enumerates Rows. The list is kept
            // by reference, so later edits to it show only after Rows is assigned again.
            set {
                _rows = value;
                MapAdapterItems ();
                _adapter.NotifyDataSetChanged ();
            }
        }

        /// <summary>
        /// Returns the live list that MapAdapterItems clears and refills, not a copy.
        /// </summary>
        public List<KndAdditionalDetailAdapter.KndAdapterDetailItem> Items {
            get {
                return _items;
            }
        }

        void Setup()
        {
            ListView.SetAdapter (_adapter);
            // The layout manager uses the current top activity, resolved through MvvmCross, as its
            // context rather than the item view's context.
            var rowManager = new LinearLayoutManager (Mvx.Resolve<IMvxAndroidCurrentTopActivity> ().Activity, Android.Support.V7.Widget.LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager (rowManager);
        }

        public KndDetailDataSectionViewHolder (View itemView) : base(itemView)
        {
            TitleView = itemView.FindViewById<TextView> (Resource.Id.TitleView);
            SubTitleView = itemView.FindViewById<TextView> (Resource.Id.SubTitleView);
            ListView = itemView.FindViewById<RecyclerView> (Resource.Id.ListView);
            SeparatorLayout = itemView.FindViewById<View> (Resource.Id.SeparatorView);

            // Setup uses ListView, so it has to run after the view lookups above.
            Setup ();
        }

        /// <summary>
        /// No section header items are made here, and every row except Multiline becomes one item.
        /// For example, a TitleAndValue row with the GrayLight style becomes GrayStyleTitleValue,
        /// and an ExpandableRow also carries its expandable info.
        /// </summary>
        void MapAdapterItems()
        {
            _items.Clear();

            foreach (var row in Rows)
            {
                var item = new KndAdditionalDetailAdapter.KndAdapterDetailItem(row)
                {
                    Title = row.Title,
                    Value = row.Subtitle,
                    ColorStyle = row.ColorStyle
                };

                if (row.Type == DetailSection.ViewType.RiskDetailRow)
                {
                    item.ViewType = KndAdditionalDetailAdapter.AdapterRowType.RiskDetailRow;
                }
                else if (row.Type == DetailSection.ViewType.ExpandableRow)
                {
                    item.ViewType = KndAdditionalDetailAdapter.AdapterRowType.ExpandableRow;
                    item.expandableInfo = row.ExpandableInfo;
                }
                else if (row.Type == DetailSection.ViewType.TitleAndValue && (row.ColorStyle == DetailSection.ViewStyle.GrayDark || row.ColorStyle == DetailSection.ViewStyle.GrayLight))
                {
                    item.ViewType = KndAdditionalDetailAdapter.AdapterRowType.GrayStyleTitleValue;
                }
                else
                {
                    item.ViewType = (KndAdditionalDetailAdapter.AdapterRowType)row.Type;
                }

                if (row.Type != DetailSection.ViewType.Multiline)
                {
                    _items.Add(item);
                }
            }
        }
    }
}
