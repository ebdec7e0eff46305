/*
 * Renders a list of DetailSection entries as RecyclerView rows, choosing a status row or a
 * data-section row for each entry. Replacing Items triggers a full refresh. GetItemViewType maps
 * each section's Type to an integer, OnCreateViewHolder inflates the matching layout, and
 * OnBindViewHolder copies the section's title, colors, rows and text size into the holder.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders;
using SolnoLor.Common.Business.ViewModels.Knd;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class KndDetailPageAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Status is 11, ordinary sections 1 and error sections 0; only Status has its own layout,
        /// so the other two both create a KndDetailDataSectionViewHolder.
        /// </summary>
        private const int StatusItemViewType = 11;
        private const int TableSectionItemViewType = 1;
        private const int ErrorItemViewType = 0;

        private List<DetailSection> _items = new List<DetailSection>();

        public List<DetailSection> Items
        {
            get => _items;
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The status holder check comes first; a status row receives only the title, color
            // style and a colored oval marker drawn from SubtitleColor.
            if (holder is KndDetailDataSectionStatusViewHolder statusViewHolder)
            {
                var detail = Items[position];
                statusViewHolder.Title = detail.Title;
                statusViewHolder.ColorStyle = detail.ColorStyle;
                statusViewHolder.InspectionStatusMarker.SetImageDrawable(detail.SubtitleColor.ToColoredDrawableOval());
                return;
            }

            if (holder is KndDetailDataSectionViewHolder sectionViewHolder)
            {
                var detail = Items[position];
                sectionViewHolder.SubTitle = detail.Subtitle;
                sectionViewHolder.Title = detail.Title;
                sectionViewHolder.Rows = detail.Rows;
                sectionViewHolder.ColorStyle = detail.ColorStyle;
                // The separator is hidden on every data-section row.
                sectionViewHolder.SeparatorLayout.Visibility = ViewStates.Gone;

                // Large sections use the base_text_view_head dimension and every other size uses
                // the paragraph dimension; GetDimension returns the value in pixels.
                sectionViewHolder.TitleTextSize = detail.TitleTextSize.Equals(DetailSection.TextSize.Large)
                    ? sectionViewHolder.ItemView.Resources.GetDimension(Resource.Dimension.base_text_view_head)
                    : sectionViewHolder.ItemView.Resources.GetDimension(Resource.Dimension.base_text_view_paragraph);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == StatusItemViewType)
            {
                return new KndDetailDataSectionStatusViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_knd_detail_status_section, parent, false));
            }

            return new KndDetailDataSectionViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_knd_detail_data_section, parent, false));
        }

        public override int GetItemViewType(int position)
        {
            var detail = Items[position];
            if (detail.Type == DetailSection.ViewType.Status)
            {
                return StatusItemViewType;
            }

            // Every type other than Status and Error counts as a table section.
            return detail.Type != DetailSection.ViewType.Error ? TableSectionItemViewType : ErrorItemViewType;
        }

        public override int ItemCount => Items.Count;
    }
}
