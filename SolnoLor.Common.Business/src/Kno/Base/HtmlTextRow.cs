/*
 * Row type adding no members; it reuses RowItem's title, data and selection.
 */
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class HtmlTextRow : RowItem
    {
    }
}
