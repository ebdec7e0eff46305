/*
 * Colored text row; TextSize and IsBoldTextStyle are public fields, so changing them raises no
 * notification.
 */
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class TextRow : RowItem
    {
        public MvxColor TitleColor { get; set; }

        public TextSize TextSize;

        public bool IsBoldTextStyle;
    }
}
