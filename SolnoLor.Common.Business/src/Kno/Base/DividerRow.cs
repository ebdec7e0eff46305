/*
 * Divider row whose DividerColor gets a fixed default in the constructor and can be replaced per
 * row.
 */
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class DividerRow : RowItem
    {
        public MvxColor DividerColor { get; set; }
        public DividerRow()
        {
            DividerColor = new MvxColor(0xFFFFFF, 40);
        }
    }
}
