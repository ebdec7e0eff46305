/*
 * Binds the rows of one detail section to RecyclerView holders chosen by each row's
 * AdapterRowType, reading the rows from the Items of the KndDetailDataSectionViewHolder passed in.
 * OnCreateViewHolder maps the row type to a holder class and layout. OnBindViewHolder checks the
 * holder's class in turn and fills in text, colors, indicator images and click actions from the
 * row's Title, Value, ColorStyle and Row data. Select rows and buttons route clicks to the row's
 * DidSelect, and a dictionary keyed by holder remembers the select handler attached on the last
 * bind so the next bind can remove it. Item count and view types are read straight from the
 * section's Items on each call.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid;
using static SolnoLor.Common.Business.ViewModels.Knd.DetailSection;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
    class KndSectionListViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Source of the rows: ItemCount, GetItemViewType and OnBindViewHolder all index its Items
        /// list by adapter position.
        /// </summary>
        private KndDetailDataSectionViewHolder _sectionFragment;
        /// <summary>
        /// One entry per select holder that has been bound, holding the handler attached to its
        /// item view on its most recent bind.
        /// </summary>
        private readonly Dictionary<RecyclerView.ViewHolder, EventHandler> _selectClickHandlers = new Dictionary<RecyclerView.ViewHolder, EventHandler>();

        public KndSectionListViewAdapter(KndDetailDataSectionViewHolder sectionFragment)
        {
            _sectionFragment = sectionFragment;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _sectionFragment.Items[position];

            // Title-value holders come from both the GrayStyleTitleValue layout and the default
            // wrapping layout, so both kinds are styled here.
            if (holder is KndTitleValueHolderView titleValueHolder)
            {
                titleValueHolder.SetTitleText(item.Title);
                titleValueHolder.SetValueText(item.Value);

                // Colors are resolved through the application context. GrayDark and GrayLight also
                // set the holder's background type, while Dark and Light change only the text
                // colors.
                switch (item.ColorStyle)
                {
                    case ViewStyle.Dark:
                        titleValueHolder.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.knd_dark_gray_text));
                        titleValueHolder.Value.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.black));
                        break;
                    case ViewStyle.GrayDark:
                        titleValueHolder.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.black));
                        titleValueHolder.Value.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.black));
                        titleValueHolder.BackgroundColorType = KndTitleValueHolderView.BackgroundType.GrayDark;
                        break;
                    case ViewStyle.GrayLight:
                        titleValueHolder.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.gray_text));
                        titleValueHolder.Value.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.gray_text));
                        titleValueHolder.BackgroundColorType = KndTitleValueHolderView.BackgroundType.GrayLight;
                        break;
                    case ViewStyle.Light:
                        titleValueHolder.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.gray_text));
                        titleValueHolder.Value.SetTextColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.dark_gray_text));
                        break;
                }

				// This runs after the style switch, so for a subtask disclosure row the value
				// color comes from the row's SubtitleColorType instead of from ColorStyle.
				if (item.Row.Type == Common.Business.ViewModels.Knd.DetailSection.ViewType.DisclosureButtonSubTaskType)
				{
                    titleValueHolder.Value.SetTextColor(GetColor(item.Row.SubtitleColorType.ToColorId()));
				}
            }

            if (holder is KndSelectHolderView selectHolder)
            {
                selectHolder.Title.Text = item.Title;
                // When DisclosureImageHidden is true, Gone removes the indicator from the layout
                // so it takes no space, rather than only hiding it.
                selectHolder.IndicatorImage.Visibility = item.Row.DisclosureImageHidden ? ViewStates.Gone : ViewStates.Visible;

                // Only Arrow and Link change the indicator's background; any other image type
                // keeps whatever background the view already had.
                switch (item.Row.DisclosureImage)
                {
                    case Common.Business.ViewModels.Knd.DetailRow.DisclosureImageType.Arrow:
                        selectHolder.IndicatorImage.SetBackgroundResource(Resource.Drawable.ic_knd_arrow);
                        break;
                    case Common.Business.ViewModels.Knd.DetailRow.DisclosureImageType.Link:
                        selectHolder.IndicatorImage.SetBackgroundResource(Resource.Drawable.ic_knd_link);
                        break;
                }

                // The handler from the previous bind is removed first, so a recycled view runs
                // DidSelect only for its current item.
                if (_selectClickHandlers.TryGetValue(selectHolder, out var oldHandler))
                    selectHolder.ItemView.Click -= oldHandler;
                // The lambda captures this bind's item, so a tap calls DidSelect on the row now
                // shown, not on one the recycled view showed earlier.
                EventHandler clickHandler = (sender, e) => { item.Row.DidSelect(); };
                // Storing the handler under the holder is what lets the next bind of the same
                // holder find and detach it.
                _selectClickHandlers[selectHolder] = clickHandler;
                selectHolder.ItemView.Click += clickHandler;
            }

            if (holder is KndSeparatorHolderView separatorHolder)
            {
                // SeparatorVisible and SeparatorArea inflate the same separator layout, so the row
                // type alone decides here whether the line is shown.
                if (item.ViewType == KndAdditionalDetailAdapter.AdapterRowType.SeparatorVisible)
                {
                    separatorHolder.IsSeparatorVisible = true;
                }

                if (item.ViewType == KndAdditionalDetailAdapter.AdapterRowType.SeparatorArea)
                {
                    separatorHolder.IsSeparatorVisible = false;
                }

                // Light and every style other than Dark give the separator gray_text; Dark gives
                // light_gray_text.
                switch (item.ColorStyle)
                {
                    case ViewStyle.Light:
                        separatorHolder.Separator.SetBackgroundColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.gray_text));
                        break;
                    case ViewStyle.Dark:
                        separatorHolder.Separator.SetBackgroundColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.light_gray_text));
                        break;
                    default:
                        separatorHolder.Separator.SetBackgroundColor(Android.App.Application.Context.Resources.GetColor(Resource.Color.gray_text));
                        break;
                }
            }

            if (holder is KndOnlyTitleHolderView titleHolder)
            {
                // The null-conditional call leaves the text null instead of throwing when a row
                // has no title.
                titleHolder.Title.Text = item.Title?.ToUpper();
                titleHolder.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(item.ColorStyle == ViewStyle.Dark ? Resource.Color.black : Resource.Color.dark_gray_text));
                // Applies the Roboto Medium font from the fonts asset path on every bind, after
                // the text and color are set.
                titleHolder.Title.ChangeStandartFont("fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);
            }

            if (holder is KndMainTitleHolderView mainTitleHolder)
            {
                mainTitleHolder.Title.Text = item.Title;
	            mainTitleHolder.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(item.ColorStyle == ViewStyle.Dark ? Resource.Color.black : Resource.Color.dark_gray_text));
            }

            if (holder is KndExpandableRowHolderView expandableRowHolderView)
            {
                expandableRowHolderView.Title.Text = item.Title;
                expandableRowHolderView.Title.SetTextColor(Android.App.Application.Context.Resources.GetColor(item.ColorStyle == ViewStyle.Dark ? Resource.Color.black : Resource.Color.dark_gray_text));
                expandableRowHolderView.ExpandableInfo = item.expandableInfo;
            }

            if (holder is KndButtonHolderView buttonHolderView)
            {
                // OnAction is assigned, not added to, on each bind, so a recycled button acts only
                // on the row it currently shows.
                buttonHolderView.OnAction = () => item.Row.DidSelect();
                buttonHolderView.Button.Text = item.Title;
                // This branch resolves the color through ContextCompat and the button's own
                // context, unlike the other branches, which use the application context.
                buttonHolderView.Button.SetTextColor(new Color(ContextCompat.GetColor(buttonHolderView.Button.Context, Resource.Color.timeline_button_color)));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The int from GetItemViewType is cast back to AdapterRowType, so both methods must
            // use the same enum values.
            switch ((KndAdditionalDetailAdapter.AdapterRowType)viewType)
            {
                case KndAdditionalDetailAdapter.AdapterRowType.SelectItem:
                    return new KndSelectHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionSelectHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.OnlyTitle:
                    return new KndOnlyTitleHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionOnlyTitleHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.MainTitle:
                    return new KndMainTitleHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionMainTitleHolderView, parent, false));
                // Space rows get their own holder, but OnBindViewHolder has no branch for it, so
                // nothing is bound to them.
                case KndAdditionalDetailAdapter.AdapterRowType.Space:
                    return new KndSpaceHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionSpaceHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.SeparatorVisible:
                    return new KndSeparatorHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionSeparatorHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.SeparatorArea:
                    return new KndSeparatorHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionSeparatorHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.GrayStyleTitleValue:
                    return new KndTitleValueHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionTitleValueHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.Button:
                    return new KndButtonHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionButtonHolderView, parent, false));
                case KndAdditionalDetailAdapter.AdapterRowType.ExpandableRow:
                    return new KndExpandableRowHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionExpandableRowHolderView, parent, false));
                // Any other row type gets a title-value holder with the wrapping layout, which the
                // title-value branch of OnBindViewHolder then styles.
                default:
                    return new KndTitleValueHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndSectionTitleValueWrappingHolderView, parent, false));
            }
        }

        public override int GetItemViewType(int position)
        {
            return (int)_sectionFragment.Items[position].ViewType;
        }

        public override int ItemCount => _sectionFragment.Items.Count;

		/// <summary>
		/// Looks up a color resource id in the application context's resources; used for the
		/// subtask value color.
		/// </summary>
		private Color GetColor(int colorId)
		{
			return Android.App.Application.Context.Resources.GetColor(colorId);
		}
    }
}
