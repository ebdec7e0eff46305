/*
 * Text row with per-side margins defaulting to Big top, Regular left and right, and Short bottom;
 * the optional left and right images stay null unless set.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class TextBlockRow : RowItem
    {
        public MarginValue MarginTop { get; set; } = MarginValue.Big;

        public bool ShowDisclosure { get; set; }

        public MarginValue MarginRight { get; set; } = MarginValue.Regular;

        public MarginValue MarginBottom { get; set; } = MarginValue.Short;

        public MarginValue MarginLeft { get; set; } = MarginValue.Regular;

        public ImageType? LeftImage { get; set; }

        public ImageType? RightImage { get; set; }
    }
}
