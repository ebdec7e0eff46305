/*
 * Describes one debt: its identifiers, title, statuses and their display strings, dates, and sums,
 * including an optional original sum and a discount date. It also holds its source, selection
 * state and command, and a link to its parent IBaseDebtGroup that is set through SetParentGroup.
 * SetPayment attaches a PaymentOld record.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    /// <summary>
    /// Модель долга
    /// </summary>
    public interface IDebt
    {
        /// <summary>
        /// Номер в ФК
        /// </summary>
        string FkNumber { get; set; }

        string StatusString { get; }

        string Title { get; }

        DebtStatus Status { get; }

        DebtPaymentStatus DebtPaymentStatus { get; }

        string DebtPaymentStatusString { get; }

        DateTime? DebtDate { get; }

        double Sum { get; }

        void SetPayment(PaymentOld payment);

        DateTime? PayBefore { get; }

        double ViolationSumDouble { get; }

        bool IsPayable { get; }

        bool HasDiscount { get; }

        double? OriginalSum { get; }

        DateTime? DiscountDateTime { get; }

        DebtSource DebtSourse { get; }

        bool SelectedByWhiteList { get; }

        bool IsSurcharge { get; }
        
        /// <summary>
        /// IsSelected and CanSelect are settable on both the debt and its IBaseDebtGroup, so item
        /// selection and group selection are held as separate state.
        /// </summary>
        bool IsSelected { get; set; }

        bool IsDisabled { get; }

        bool CanSelect { get; set; }

        bool IsVisible { get; }

        void SetParentGroup(IBaseDebtGroup parent);

        string BillId { get; set; }

        string IdDate { get; }

        ICommand SelectDebtCommand { get; set; }
    }
}
