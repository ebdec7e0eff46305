/*
 * Row type adding no members to RowItem; only its type tells it apart.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class LinkRow : RowItem
    {
    }
}
