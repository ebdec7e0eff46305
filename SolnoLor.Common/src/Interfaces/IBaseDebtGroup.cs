/*
 * Describes a selectable group of debts that raises property-change notifications. It carries a
 * total, a name, a selection command, a CanSelect flag and a settable debt list, and it has a
 * method that raises the IsSelected notification on demand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.Informers;

namespace SolnoLor.Common.Interfaces
{
    public interface IBaseDebtGroup: INotifyPropertyChanged
    {
        double Total { get; }

        bool IsSelected { get; set; }

        ICommand SelectGroupCommand { get; set; }

        bool CanSelect { get; set; }

        string Name { get; }

        List<IDebt> Debts { get; set; }

        void RaiseIsSelectedProperty();
    }
}
