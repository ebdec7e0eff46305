/*
 * Title row adding a Subtitle with its own color, used as a centered header.
 */
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class TitleRow : RowItem
    {
        public string Subtitle { get; set; }

        public MvxColor SubtitleColor { get; set; }
    }
}
