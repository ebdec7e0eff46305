/*
 * Plain data for one row of a detail section, with display defaults such as dark color style, bold
 * title and hidden disclosure image, plus a selection event that DidSelect raises.
 */
using System;
using System.Collections.Generic;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class DetailRow
    {
        public string Title;

        public string Subtitle;

        public DetailSection.ViewStyle ColorStyle = DetailSection.ViewStyle.Dark;
        public DetailSection.ViewType Type;
        public int BottomSpaceHeader = -1;
        public float TopSpaceOffset = 10;
        public float BottomSpaceOffset = 5;
        public DetailSection.FontType TitleFontType = DetailSection.FontType.Bold;
        public bool DisclosureImageHidden = true;
        public DisclosureImageType DisclosureImage;
        public DetailSection.SubtitleColorType SubtitleColorType = DetailSection.SubtitleColorType.Gray;
        public List<Tuple<string, string>> ExpandableInfo;

        /// <summary>
        /// Starts with an empty handler, so raising it is harmless when nobody has subscribed.
        /// </summary>
        public event EventHandler OnSelectItemHandler = (sender, args) => { };

        /// <summary>
        /// Raises OnSelectItemHandler with this row as the sender and empty EventArgs.
        /// </summary>
        public void DidSelect()
        {
            OnSelectItemHandler?.Invoke(this, new EventArgs());
        }

        public enum DisclosureImageType
        {
            GreenClock,
            RedClock,
            CancelSmall,
            Right,
            Error,
            Arrow,
            Gt,
            Ld,
            Link
        }
    }
}
