/*
 * Row model adding a plain, non-notifying Subtitle string to the shared row fields.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class ExpandableRow : RowItem
    {
        public string Subtitle { get; set; }
    }
}
