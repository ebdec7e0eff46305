/*
 * Flattens a detail view model into the rows of an Android RecyclerView and draws each row. The
 * constructor reads the DetailItem sections once. MapAdapterItems turns each section into an
 * optional header item followed by one item per row, and tags each item with an AdapterRowType.
 * RecyclerView asks GetItemViewType for that tag, and OnCreateViewHolder inflates a matching
 * layout and holder. OnBindViewHolder then sends the holder to a Bind method that sets text,
 * colors, fonts and click actions from the item. Select rows keep their click handlers in a
 * per-holder dictionary, so a reused holder drops its old handler before it gets a new one.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.Interop;
using SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common.Business.ViewModels.Knd;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
    /// <summary>
    /// The item list is built only in the constructor, so later changes to the view model's
    /// sections do not reach the list.
    /// </summary>
    public class KndAdditionalDetailAdapter : RecyclerView.Adapter
    {
        public KndAdditionalDetailAdapter(KndAdditionalDetailViewModel viewModel)
        {
            _viewModel = viewModel;
            // MapAdapterItems must run after _viewModel is set, because it casts _viewModel.Item
            // to DetailItem. A model whose Item is another type throws InvalidCastException here.
            MapAdapterItems();
        }

        private KndAdditionalDetailViewModel _viewModel;
        /// <summary>
        /// Holds one entry per displayed row, in display order; a RecyclerView position is an index
        /// into this list.
        /// </summary>
        private readonly List<KndAdapterDetailItem> _items = new List<KndAdapterDetailItem>();
        /// <summary>
        /// Maps each select holder to the click handler last attached to its ItemView, so
        /// BindKndSelectHolderView can detach that handler when the holder is rebound to another
        /// item.
        /// </summary>
        private readonly Dictionary<KndSelectHolderView, EventHandler> _selectClickHandlers = new Dictionary<KndSelectHolderView, EventHandler>();

        private void MapAdapterItems()
        {
            // Clearing first lets a second call rebuild the list instead of appending duplicates.
            _items.Clear();

            foreach (var section in ((DetailItem)_viewModel.Item).Sections)
            {
                // Header items carry no DetailRow, so Row stays null and the bind methods skip
                // row-only work such as click actions, title fonts and the risk value color.
                var item = new KndAdapterDetailItem(null) {
                    Title = section.Title,
                    Value = section.Subtitle,
                    ColorStyle = section.ColorStyle
                };
                
                if (section.Type == DetailSection.ViewType.Status)
                {
                    item.ViewType = AdapterRowType.StatusRow;
                }
                else if (section.Type == DetailSection.ViewType.TitleAndValue && (section.ColorStyle == DetailSection.ViewStyle.GrayDark || section.ColorStyle == DetailSection.ViewStyle.GrayLight))
                {
                    item.ViewType = AdapterRowType.GrayStyleTitleValue;
                }
                else
                {
                    // The cast keeps the numeric value, so a ViewType picks the AdapterRowType
                    // with the same number; for example, a section type whose value is 9 becomes
                    // Button.
                    item.ViewType = (AdapterRowType)section.Type;
                }

                // MainTitle and OnlyTitle headers are dropped when their title is null or empty,
                // and TitleAndValue headers only when the title and subtitle are both empty. Every
                // other type is always added. For example, a TitleAndValue section with an empty
                // title and a set subtitle still gets a row. The section's rows are added below
                // whether or not the header was kept.
                switch (section.Type)
                {
                    case DetailSection.ViewType.MainTitle:
                        if (!String.IsNullOrEmpty(section.Title))
                        {
                            _items.Add(item);
                        }
                        break;
                    case DetailSection.ViewType.OnlyTitle:
                        if (!String.IsNullOrEmpty(section.Title))
                        {
                            _items.Add(item);
                        }
                        break;
                    case DetailSection.ViewType.TitleAndValue:
                        if (!String.IsNullOrEmpty(section.Title) || !String.IsNullOrEmpty(section.Subtitle))
                        {
                            _items.Add(item);
                        }
                        break;
                    default:
                        _items.Add(item);
                        break;
                }

                // Rows are added right after their section header, so the list reads header, its
                // rows, next header, its rows.
                foreach (var row in section.Rows)
                {
                    var rowItem = new KndAdapterDetailItem(row) {
                        Title = row.Title,
                        Value = row.Subtitle,
                        ColorStyle = row.ColorStyle
                    };

                    // The checks run in order: RiskDetailRow and ExpandableRow first, then
                    // TitleAndValue with a gray style, then the numeric cast for everything else.
                    if (row.Type == DetailSection.ViewType.RiskDetailRow)
                    {
                        rowItem.ViewType = AdapterRowType.RiskDetailRow;
                    }
                    else if (row.Type == DetailSection.ViewType.ExpandableRow)
                    {
                        rowItem.ViewType = AdapterRowType.ExpandableRow;
                        // The expandable info list is handed over by reference for the expandable
                        // holder to show.
                        rowItem.expandableInfo = row.ExpandableInfo;
                    }
                    else if (row.Type == DetailSection.ViewType.TitleAndValue && (row.ColorStyle == DetailSection.ViewStyle.GrayDark || row.ColorStyle == DetailSection.ViewStyle.GrayLight))
                    {
                        rowItem.ViewType = AdapterRowType.GrayStyleTitleValue;
                    }
                    else
                    {
                        rowItem.ViewType = (AdapterRowType)row.Type;
                    }

                    // Multiline rows have an item built but never added, so they do not appear in
                    // the list.
                    if (row.Type != DetailSection.ViewType.Multiline)
                    {
                        _items.Add(rowItem);
                    }
                }
            }

            // Tells RecyclerView to reload every position; when called from the constructor, this
            // runs before the adapter is attached to any view.
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // RecyclerView passes a position from 0 to ItemCount-1, so this index is in range as
            // long as _items is not changed.
            var item = _items[position];

            // Each type test below is independent, so a holder is bound by every Bind method whose
            // type it matches, in this order. A holder that matches none of the tests is left as
            // it was inflated.
            var titleValueHolder = holder as KndTitleValueHolderView;
            if (titleValueHolder != null)
            {
                BindKndTitleValueHolderView(titleValueHolder, item);
            }

            var selectItemHolder = holder as KndSelectHolderView;
            if (selectItemHolder != null)
            {
                BindKndSelectHolderView(selectItemHolder, item);
            }

            var separatorViewHolder = holder as KndSeparatorHolderView;
            if (separatorViewHolder != null)
            {
                BindKndSeparatorHolderView(separatorViewHolder, item);
            }

            var titleOnlyHolderView = holder as KndOnlyTitleHolderView;
            if (titleOnlyHolderView != null)
            {
                BindKndOnlyTitleHolderView(titleOnlyHolderView, item);
            }

            var mainTitleHolderView = holder as KndMainTitleHolderView;
            if (mainTitleHolderView != null)
            {
                BindKndMainTitleHolderView(mainTitleHolderView, item);
            }

            var titleSwapViewHolder = holder as KndTitleValueSwapHolderView;
            if (titleSwapViewHolder != null)
            {
                BindKndTitleValueSwapHolderView (titleSwapViewHolder, item);
            }

            var buttonHolderView = holder as KndButtonHolderView;
            if (buttonHolderView != null) {
                BindKndButtonHolderView (buttonHolderView, item);
            }

            // Expandable rows are bound inline: the Dark style gets a black title and any other
            // style gets gray60.
            var expandableInfoHolderView = holder as KndExpandableRowHolderView;
            if(expandableInfoHolderView != null)
            {
                expandableInfoHolderView.Title.Text = item.Title;
                var color = item.ColorStyle == DetailSection.ViewStyle.Dark ? Resource.Color.black : Resource.Color.gray60;
                expandableInfoHolderView.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(color));
                expandableInfoHolderView.ExpandableInfo = item.expandableInfo;
            }
        }

        /// <summary>
        /// The values serve as RecyclerView view types and are cast to and from
        /// DetailSection.ViewType by number, so a value's number carries its meaning across both
        /// enums.
        /// </summary>
        public enum AdapterRowType
        {
            TitleAndValue = 0,
            OnlyTitle = 1,
            MainTitle = 2,
            SelectItem = 3,
            SeparatorVisible = 4,
            SeparatorArea = 5,
            TitleValueSwapStyles = 6,
            GrayStyleTitleValue = 7,
            Space = 8,
            Button = 9,
            RiskDetailRow = 10,
            StatusRow = 11,
            ExpandableRow = 12
        }

        /// <summary>
        /// Row types with no case here, which include TitleAndValue, RiskDetailRow and StatusRow,
        /// fall through to the default title/value layout and holder. SeparatorVisible and
        /// SeparatorArea share one layout, and BindKndSeparatorHolderView tells them apart.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((AdapterRowType)viewType)
            {
                case AdapterRowType.SelectItem:
                    return new KndSelectHolderView (LayoutInflater.From(parent.Context).Inflate(Resource.Layout.kndentityinfoottable_adapter_item_select, parent, false));
                case AdapterRowType.OnlyTitle:
                    return new KndOnlyTitleHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfoottable_adapter_item_onyl_title, parent, false));
                case AdapterRowType.MainTitle:
                    return new KndMainTitleHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfoottable_adapter_item_main_title, parent, false));
                case AdapterRowType.SeparatorVisible:
                    return new KndSeparatorHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfooverview_adapter_item_separator, parent, false));
                case AdapterRowType.SeparatorArea:
                    return new KndSeparatorHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfooverview_adapter_item_separator, parent, false));
                case AdapterRowType.GrayStyleTitleValue:
                    return new KndTitleValueHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfoottable_adapter_item_title_value_common, parent, false));
                case AdapterRowType.TitleValueSwapStyles:
                    return new KndTitleValueSwapHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfoottable_adapter_item_title_value_swap, parent, false));
                case AdapterRowType.Space:
                    return new KndSpaceHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfooverview_adapter_item_space, parent, false));
                case AdapterRowType.Button:
                    return new KndButtonHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfooverview_adapter_item_button, parent, false));
                case AdapterRowType.ExpandableRow:
                    return new KndExpandableRowHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndetailefficacyoverview_adapter_item_expandable, parent, false));
                default:
                    return new KndTitleValueHolderView (LayoutInflater.From (parent.Context).Inflate (Resource.Layout.kndentityinfoottable_adapter_item_title_value, parent, false));
            }
        }

        public override int GetItemViewType(int position)
        {
            // The returned int is what OnCreateViewHolder receives as viewType, which ties each
            // item to its layout.
            return (int)_items[position].ViewType;
        }

        public override int ItemCount => _items.Count;

        private Color GetColor(int colorId)
        {
            // Reads the color resource through the application context, not the holder's context.
            return Application.Context.Resources.GetColor(colorId);
        }

        private void BindKndButtonHolderView(KndButtonHolderView buttonHolder, KndAdapterDetailItem item)
        {
            buttonHolder.Button.Text = item.Title;
            buttonHolder.Button.SetTextColor (new Color (ContextCompat.GetColor (buttonHolder.Button.Context, Resource.Color.blue)));

            // Only items built from a DetailRow get an action; the holder's button runs whatever
            // OnAction holds when it is clicked.
            if (item.Row != null) {
                buttonHolder.OnAction = () => {
                    item.Row.DidSelect();
                };
            }
        }

        private void BindKndTitleValueSwapHolderView(KndTitleValueSwapHolderView titleValueViewSwap, KndAdapterDetailItem item)
        {
            titleValueViewSwap.SetTitleText (item.Title);
            titleValueViewSwap.SetValueText (item.Value);

            // For the same style, the colors here are the reverse of BindKndTitleValueHolderView;
            // for example, Dark gives a black title and a dark_gray value. The gray styles also
            // set the background and, for row items, set the title font through setFont. Styles
            // not listed leave the holder's colors and background as they were.
            switch (item.ColorStyle)
            {
                case DetailSection.ViewStyle.Dark:
                    titleValueViewSwap.Value.SetTextColor(GetColor(Resource.Color.dark_gray));
                    titleValueViewSwap.Title.SetTextColor(GetColor(Resource.Color.black));
                    break;
                case DetailSection.ViewStyle.GrayDark:
                    titleValueViewSwap.Value.SetTextColor(GetColor(Resource.Color.black));
                    titleValueViewSwap.Title.SetTextColor(GetColor(Resource.Color.black));
                    titleValueViewSwap.BackgroundColorType = KndTitleValueHolderView.BackgroundType.GrayDark;
                    if (item.Row != null)
                    {
                        setFont(titleValueViewSwap.Title, item.Row.TitleFontType);
                    }
                    break;
                case DetailSection.ViewStyle.GrayLight:
                    titleValueViewSwap.Value.SetTextColor(GetColor(Resource.Color.gray50));
                    titleValueViewSwap.Title.SetTextColor(GetColor(Resource.Color.gray50));
                    titleValueViewSwap.BackgroundColorType = KndTitleValueHolderView.BackgroundType.GrayLight;
                    if (item.Row != null)
                    {
                        setFont(titleValueViewSwap.Title, item.Row.TitleFontType);
                    }
                    break;
                case DetailSection.ViewStyle.Light:
                    titleValueViewSwap.Value.SetTextColor(GetColor(Resource.Color.gray50));
                    titleValueViewSwap.Title.SetTextColor(GetColor(Resource.Color.gray60));
                    break;
                default:
                    break;
            }
        }

        private void BindKndMainTitleHolderView(KndMainTitleHolderView mainTitleHolderView, KndAdapterDetailItem item)
        {
            mainTitleHolderView.Title.Text = item.Title;
            mainTitleHolderView.Title.SetTextColor(GetColor(item.ColorStyle == DetailSection.ViewStyle.Dark ? Resource.Color.black : Resource.Color.gray60));
        }

        private void BindKndOnlyTitleHolderView(KndOnlyTitleHolderView titleHolderView, KndAdapterDetailItem item)
        {
            titleHolderView.Title.Text = item.Title?.ToUpper();
            titleHolderView.Title.SetTextColor(GetColor(item.ColorStyle == DetailSection.ViewStyle.Dark ? Resource.Color.black : Resource.Color.gray60));

            // The font is applied again on every bind.
            CustomFontHelper.ChangeStandartFont(titleHolderView.Title, "fonts/Roboto-Medium.ttf");
        }

        private void BindKndSeparatorHolderView(KndSeparatorHolderView separatorView, KndAdapterDetailItem item)
        {
            // Both separator types share this holder, and the item's ViewType decides whether the
            // line shows.
            if (item.ViewType == AdapterRowType.SeparatorVisible) {
                separatorView.IsSeparatorVisible = true;
            } else if (item.ViewType == AdapterRowType.SeparatorArea) {
                separatorView.IsSeparatorVisible = false;
            }

            // Light and unlisted styles use background_gray; Dark uses background_gray_50.
            switch (item.ColorStyle)
            {
                case DetailSection.ViewStyle.Light:
                    separatorView.Separator.SetBackgroundColor(GetColor(Resource.Color.background_gray));
                    break;
                case DetailSection.ViewStyle.Dark:
                    separatorView.Separator.SetBackgroundColor (GetColor (Resource.Color.background_gray_50));
                    break;
                default:
                    separatorView.Separator.SetBackgroundColor (GetColor (Resource.Color.background_gray));
                    break;
            }
        }

        private void BindKndSelectHolderView(KndSelectHolderView detailView, KndAdapterDetailItem item)
        {
            detailView.Title.Text = item.Title;

            EventHandler previousHandler;
            if (_selectClickHandlers.TryGetValue(detailView, out previousHandler))
            {
                detailView.ItemView.Click -= previousHandler;
                _selectClickHandlers.Remove(detailView);
            }

            // Header items have a null Row, so after the removal above they are left with no click
            // handler at all.
            if (item.Row != null)
            {
                // Gone also removes the indicator's space. Disclosure types other than Gt and Ld
                // keep whatever background the image already had.
                detailView.IndicatorImage.Visibility = item.Row.DisclosureImageHidden ? ViewStates.Gone : ViewStates.Visible;

                switch (item.Row.DisclosureImage)
                {
                    case DetailRow.DisclosureImageType.Gt:
                        detailView.IndicatorImage.SetBackgroundResource(Resource.Drawable.ic_background_gt);
                        break;
                    case DetailRow.DisclosureImageType.Ld:
                        detailView.IndicatorImage.SetBackgroundResource(Resource.Drawable.ic_background_ld);
                        break;
                    default:
                        break;
                }

                // The previous handler is removed above, so a recycled holder only ever calls
                // DidSelect for the current row.
                EventHandler handler = (sender, e) => {
                    item.Row.DidSelect();
                };
                _selectClickHandlers[detailView] = handler;
                detailView.ItemView.Click += handler;
            }
        }

        private void BindKndTitleValueHolderView(KndTitleValueHolderView titleValueView, KndAdapterDetailItem item)
        {
            titleValueView.SetTitleText(item.Title);
            titleValueView.SetValueText(item.Value);

            // Dark gives a dark_gray title and a black value, GrayDark makes both dark_gray,
            // GrayLight makes both gray50, and Light gives a gray50 title with a gray60 value. The
            // gray styles also set the background and, for row items, set the title font through
            // setBoldFont.
            switch (item.ColorStyle)
            {
                case DetailSection.ViewStyle.Dark:
                    titleValueView.Title.SetTextColor(GetColor(Resource.Color.dark_gray));
                    titleValueView.Value.SetTextColor(GetColor(Resource.Color.black));
                    break;
                case DetailSection.ViewStyle.GrayDark:
                    titleValueView.Title.SetTextColor(GetColor(Resource.Color.dark_gray));
                    titleValueView.Value.SetTextColor(GetColor(Resource.Color.dark_gray));
                    titleValueView.BackgroundColorType = KndTitleValueHolderView.BackgroundType.GrayDark;
                    if (item.Row != null)
                    {
                        setBoldFont(titleValueView.Title, item.Row.TitleFontType);                        
                    }
                    break;
                case DetailSection.ViewStyle.GrayLight:
                    titleValueView.Title.SetTextColor(GetColor(Resource.Color.gray50));
                    titleValueView.Value.SetTextColor(GetColor(Resource.Color.gray50));
                    titleValueView.BackgroundColorType = KndTitleValueHolderView.BackgroundType.GrayLight;
                    if (item.Row != null)
                    {
                        setBoldFont(titleValueView.Title, item.Row.TitleFontType);
                    }
                    break;
                case DetailSection.ViewStyle.Light:
                    titleValueView.Title.SetTextColor(GetColor(Resource.Color.gray50));
                    titleValueView.Value.SetTextColor(GetColor(Resource.Color.gray60));
                    break;
                default:
                    break;
            }

            // This runs after the style switch, so risk rows take their value color from
            // SubtitleColorType whatever their style. Header items have no Row and never take this
            // branch.
            if (item.Row?.Type == DetailSection.ViewType.RiskDetailRow)
            {
                titleValueView.Value.SetTextColor(GetColor(item.Row.SubtitleColorType.ToColorId()));
            }
        }

        /// <summary>
        /// Regular loads Roboto-Regular, and Medium loads the same file with the Bold style. Any
        /// other font type leaves the typeface unchanged.
        /// </summary>
        private void setFont(TextView title, DetailSection.FontType titleFontType)
        {
            switch (titleFontType)
            {
                case DetailSection.FontType.Regular:
                    CustomFontHelper.ChangeStandartFont(title, "fonts/Roboto-Regular.ttf");
                    break;
                case DetailSection.FontType.Medium:
                    CustomFontHelper.ChangeStandartFont(title, "fonts/Roboto-Regular.ttf", TypefaceStyle.Bold);
                    break;
            }
        }

        /// <summary>
        /// Differs from setFont only for Medium, which loads the Roboto-Bold file with the Bold
        /// style.
        /// </summary>
        private void setBoldFont(TextView title, DetailSection.FontType titleFontType)
        {
            switch (titleFontType)
            {
                case DetailSection.FontType.Regular:
                    CustomFontHelper.ChangeStandartFont(title, "fonts/Roboto-Regular.ttf");
                    break;
                case DetailSection.FontType.Medium:
                    CustomFontHelper.ChangeStandartFont(title, "fonts/Roboto-Bold.ttf", TypefaceStyle.Bold);
                    break;
            }
        }

        /// <summary>
        /// One entry in the flattened list: a header item has a null Row, and a row item keeps its
        /// DetailRow for click actions, fonts and risk colors.
        /// </summary>
        public class KndAdapterDetailItem
        {
            public AdapterRowType ViewType;
            /// <summary>
            /// Dark is only a starting value, because MapAdapterItems always overwrites it from the
            /// section or row.
            /// </summary>
            public DetailSection.ViewStyle ColorStyle = DetailSection.ViewStyle.Dark;
            public string Title;
            public string Value;
            public readonly DetailRow Row;
            public List<Tuple<string, string>> expandableInfo;

            public KndAdapterDetailItem(DetailRow row = null)
            {
                Row = row;
            }
        }
    }
}
