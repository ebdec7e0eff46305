/*
 * A RecyclerView adapter that lists linked inspections, one row per item, showing its type and a
 * prefixed number. Each row's clickable area carries the inspection number in its Tag. Tapping the
 * row sends that number to the delegate given at construction. There is a single row layout, so
 * the viewType is ignored.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using SolnoLor.Common.Business;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
    public class KndLinkedInspectionsAdapter : RecyclerView.Adapter
    {
        public class LinkedInspectionsAdapterItem
        {
            public string Type { get; set; }
            public string Number { get; set; }
        }

        public class KndLinkedInspectionHolderView : RecyclerView.ViewHolder
        {
            public TextView TypeView { get; }
            public TextView NumberView { get; }
            public View ClickableArea { get; }

            public KndLinkedInspectionHolderView(View itemView) : base(itemView)
            {
                TypeView = itemView.FindViewById<TextView>(Resource.Id.kndlinkedview_type_tv);
                NumberView = itemView.FindViewById<TextView>(Resource.Id.kndlinkedview_number_tv);
                ClickableArea= itemView.FindViewById<View>(Resource.Id.layout_knd_linked_inspection);
            }
        }

        /// <summary>
        /// Holds the caller's list as passed to the constructor; the adapter only reads it.
        /// </summary>
        private readonly List<LinkedInspectionsAdapterItem> _items = new List<LinkedInspectionsAdapterItem>();
        private readonly Action<string> _click;

        public KndLinkedInspectionsAdapter(List<LinkedInspectionsAdapterItem> list, Action<string> click)
        {
            _items = list;
            _click = click;
        }

        public override int ItemCount => _items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];

            if (holder is KndLinkedInspectionHolderView linkedInspectionHolder)
            {
                linkedInspectionHolder.TypeView.Text = item.Type;
                // The number text is the shared title prefix, a space, then the number; the Tag
                // keeps the bare number for the click delegate.
                linkedInspectionHolder.NumberView.Text = $"{StringResources_Business.Knd_KndList_ItemTitlePrefix} {item.Number}";
                linkedInspectionHolder.ClickableArea.Tag = item.Number;
                // Removing the handler before adding it keeps one subscription per recycled
                // holder, so one tap calls the delegate once.
                linkedInspectionHolder.ClickableArea.Click -= ClickOnItem;
                linkedInspectionHolder.ClickableArea.Click += ClickOnItem;
            }
        }

        void ClickOnItem(object sender, EventArgs args)
        {
            var view = (View)sender;

            // Tag holds the bare Number set during binding, not the prefixed text shown in the
            // row.
            string number = view.Tag.ToString();
            _click.Invoke(number);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new KndLinkedInspectionHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.app_knd_linked_inspection, parent, false));
        }
    }
}
