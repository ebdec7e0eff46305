/*
 * Row pairing Title with a Subtitle, drawn in the chosen ItemStyle.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class KeyValueRow : RowItem
    {
        public KeyValueRowStyle ItemStyle { get; set; }

        public string Subtitle { get; set; }
    }
}
