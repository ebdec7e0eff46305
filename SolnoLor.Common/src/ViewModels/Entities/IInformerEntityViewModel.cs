/*
 * Describes an informer view model that raises MVVM property changes and can be ordered against
 * other informers. It carries a DebtType and two ServiceInformerStatus values. It holds the debts
 * both as a flat list and as groups, along with current and original totals, a discount flag and
 * date, the last update time, and display state. InformerSelect acts on selection, with filtering
 * on by default.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Payment;
using System;
using System.Collections.Generic;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.Informers;
using MvvmCross.Platform;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Entities
{
    /// <summary>
    /// Модель основной информации об информере
    /// </summary>
    public interface IInformerEntityViewModel : IMvxNotifyPropertyChanged, IComparable<IInformerEntityViewModel>
    {
        DebtType InformerType { get; }

        ServiceInformerStatus Status { get; set; }

        ServiceInformerStatus StatusLite { get; set; }
        
        /// <summary>
        /// The interface does not link Debts to the groups' own Debts lists, so any consistency
        /// between the two is left to the implementation.
        /// </summary>
        List<IDebt> Debts { get; set; }

        List<IBaseDebtGroup> Groups { get; set; }

        double Total { get; set; }

        double OriginalTotal { get; set; }
        
        bool HasDiscount { get; set; }
        
        DateTime? DiscountDate { get; set; }
        
        DateTime? LastUpdate { get; set; }

        string Title { get; }

        void InformerSelect(bool withFilter = true);

        double DiscountConst { get; }

        string InfoString { get; }

        bool IsBusy { get; }

        bool IsVisible { get; }

        int SortIndex { get; }
    }
}
