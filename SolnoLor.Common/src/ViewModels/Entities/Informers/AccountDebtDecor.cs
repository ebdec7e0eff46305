/*
 * Wraps an AccountDebt entity as a bindable debt item. Most values read through to the entity, a
 * few setters write back to it, and the discount status is derived from the original and current
 * amounts. Selection changes are reported to the parent group set through SetParentGroup before
 * the item raises its own change.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class AccountDebtDecor : BaseDecoratedEntity<AccountDebt>, IDebt
    {
        private bool isSelected;
        public IBaseDebtGroup ParentGroup { get; set; }

        #region OldViewProperties

        public DebtSource DebtSourse => DebtSource.KU;
        public PaymentOld Payment { get; set; }

        public string SupplierFullName
        {
            get { return Entity.SupplierFullName; }
            set { Entity.SupplierFullName = value; }
        }

        /// <summary>
        /// Joins FkNumber and the bill date in dd.MM.yyyy form around fixed words. A null date
        /// leaves that part empty, so ClaimCheckHasValue tells whether both parts exist.
        /// </summary>
        public string ClaimCheck => $"{FkNumber} от {DebtDate:dd.MM.yyyy} г.";
        public bool ClaimCheckHasValue => !string.IsNullOrEmpty(FkNumber) && DebtDate.HasValue;

        public DateTime? DebtDate => Entity.BillDate;
        public string Title => Entity.BillName;
        public double Sum => Entity.Amount;

        public string FkNumber
        {
            get { return Entity.FkNumber; }
            set { Entity.FkNumber = value; }
        }

        public string StatusString { get; }

        public InformerDocumentDecor Document { get; private set; }

        public DebtStatus Status => HasDiscount ? DebtStatus.HasDiscount : DebtStatus.None;
        public DebtPaymentStatus DebtPaymentStatus { get; }
        public string DebtPaymentStatusString { get; }

        private AccountDebtDecor()
        {
        }

        /// <summary>
        /// Document is wrapped only when the entity has one; otherwise it stays null.
        /// </summary>
        public AccountDebtDecor(AccountDebt entity)
        {
            Entity = entity;

            if (Entity.Document != null)
                Document = new InformerDocumentDecor(Entity.Document, false);
        }

        /// <summary>
        /// A null payment is ignored, so an earlier payment is kept rather than cleared.
        /// </summary>
        public void SetPayment(PaymentOld payment)
        {
            if (payment != null)
                Payment = payment;
        }

        #endregion

        public DateTime? PayBefore { get; }
        public double ViolationSumDouble => Sum;
        public bool IsPayable { get; }
        /// <summary>
        /// True only when an original amount above zero differs from the current one: original 500
        /// with amount 250 gives true, while original 0 gives false whatever the amount. Status
        /// follows this on every read.
        /// </summary>
        public bool HasDiscount => Entity.OriginalAmount > 0 && Entity.Amount != Entity.OriginalAmount;
        public double? OriginalSum => Entity.OriginalAmount;
        public DateTime? DiscountDateTime { get; }
        public bool SelectedByWhiteList { get; }
        public bool IsSurcharge { get; }

        private bool canSelect = true;

        /// <summary>
        /// A blocked setter returns without any notification. Otherwise the parent group's
        /// notification fires before this item's own.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (!canSelect || IsDisabled)
                    return;

                isSelected = value;
                ParentGroup?.RaiseIsSelectedProperty();
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public bool IsDisabled => false;
        public bool CanSelect { get; set; }

        public bool IsVisible { get; }

        public string BillId
        {
            get { return Entity.BillId; }
            set { Entity.BillId = value; }
        }

        public string IdDate { get; }
        public ICommand SelectDebtCommand { get; set; }

        public void SetParentGroup(IBaseDebtGroup parent)
        {
            ParentGroup = parent;
        }
    }
}
