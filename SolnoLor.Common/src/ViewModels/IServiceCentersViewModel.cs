/*
 * View model contract for a list of service centers with one selected center.
 */
using System.Collections.ObjectModel;
using SolnoLor.Entities.Map;

namespace SolnoLor.Common.ViewModels
{
    public interface IServiceCentersViewModel
    {
        ObservableCollection<ServiceCenter> ServiceCenters { get; set; }
        ServiceCenter SelectedCenter { get; set; }
    }
}
