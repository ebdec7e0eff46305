/*
 * Describes one section of a detail screen: heading text, display options and its rows, plus the
 * enums that rows and sections share for view type, colour style, font, subtitle colour and text
 * size.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class DetailSection
    {
        public List<DetailRow> Rows = new List<DetailRow>();
        public string Title;
        public string Subtitle;
        public int BottomSpaceHeader = -1;
        public SubtitleColorType SubtitleColor = SubtitleColorType.Gray;
        public FontType TitleFontType = FontType.Bold;
        /// <summary>
        /// With no initializer, this starts as Regular, the member with value 0.
        /// </summary>
        public TextSize TitleTextSize;

        public enum ViewStyle
        {
            Light,
            Dark,
            GrayLight,
            GrayDark
        }

        public enum ViewType
        {
            TitleAndValue,
            OnlyTitle,
            MainTitle,
            SelectItem,
            SeparatorVisible,
            SeparatorArea,
            TitleValueSwapStyles,
            /// <summary>
            /// The members above take 0 to 6 in order, so no member has the value 7.
            /// </summary>
            Space = 8,
            Button = 9,
            Status = 10,
            RiskDetailRow = 11,
            ExpandableRow = 12,
            Multiline = 13,
            Error = 14,
            DisclosureButtonSubTaskType = 15
        }

        public enum FontType
        {
            Regular = 0,
            Bold = 1,
            Medium = 2
        }

        public enum SubtitleColorType
        {
            Red,
            Blue,
            Green,
            Yellow,
            Gray
        }

        public enum TextSize
        {
            Regular,
            Small,
            Large
        }

        /// <summary>
        /// Sections default to the Dark style, the same default rows have.
        /// </summary>
        private ViewStyle _colorStyle = ViewStyle.Dark;


        /// <summary>
        /// Setting the type or colour style pushes the value to the rows present now. Rows added
        /// afterwards keep their own values.
        /// </summary>
        public ViewType Type
        {
            get => _type;
            // Set Rows before Type or ColorStyle. FilterEmpty's object initializer assigns Rows
            // last, so there these setters reach only the empty starting list, and the copied rows
            // keep their own values.
            set
            {
                _type = value;
                foreach (var t in Rows)
                {
                    t.Type = _type;
                }
            }
        }

        private ViewType _type;

        public ViewStyle ColorStyle
        {
            get => _colorStyle;
            set
            {
                _colorStyle = value;
                foreach (var t in Rows)
                {
                    t.ColorStyle = _colorStyle;
                }
            }
        }
    }
}
