/*
 * Exposes an order's details together with commands that show its signature details and download
 * its result file.
 */
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.Orders;

namespace SolnoLor.Common.Interfaces
{
    public interface IOrderFiles
    {
        ICommand ShowOrderSignDetailsCommand { get; }

        ICommand DownloadResultFileCommand { get; }

        OrderEntityViewModel OrderDetails { get; }
    }
}
