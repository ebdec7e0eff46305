/*
 * Presents a StateDutyDebt as a payable debt entry. Most text properties read and write the
 * wrapped entity, while dates, discount and status are derived from it. The due date comes from
 * parsing ActualDate with the yyyy-MM-dd format. Selection is held locally and guarded by the
 * private canSelect flag, which starts true. ViolationSumDouble exposes Amount, which group
 * wrappers add into their totals.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class StateDutyDebtDecor : BaseDecoratedEntity<StateDutyDebt>, IDebt
    {
        private bool isSelected;

        /// <summary>
        /// The IsSelected guard reads this field, not the public CanSelect property, which is a
        /// separate value.
        /// </summary>
        private bool canSelect = true;

        private StateDutyDebtDecor() { }

        public StateDutyDebtDecor(StateDutyDebt entity)
        {
            Entity = entity;
            if (Entity.Document != null)
            {
                Document = new InformerDocumentDecor(Entity.Document);
            }
        }

        public DebtSource DebtSourse => DebtSource.PPO;

        public PaymentOld Payment { get; set; }

        public string Series
        {
            get { return Entity.Series; }
            set { Entity.Series = value; }
        }

        public string Number
        {
            get { return Entity.Number; }
            set { Entity.Number = value; }
        }
        
        public string OrderId
        {
            get { return Entity.OrderId; }
            set { Entity.OrderId = value; }
        }

        public string SupplierFullName
        {
            get { return Entity.SupplierFullName; }
            set { Entity.SupplierFullName = value; }
        }

        /// <summary>
        /// An ActualDate that does not parse as yyyy-MM-dd leaves the date part empty.
        /// For example, "2024-03-05" is shown as 05.03.2024.
        /// </summary>
        public string PayBeforeText => $"Оплатите до {TryParseDate(Entity.ActualDate, "yyyy-MM-dd"):dd.MM.yyyy}";

        public string ActualDate
        {
            get => Entity.ActualDate;
            set { Entity.ActualDate = value; }
        }

        /// <summary>
        /// ClaimCheckHasValue is true only with a non-empty FkNumber and a bill date. Without a
        /// date, the date part of this text formats as empty.
        /// </summary>
        public string ClaimCheck => $"{FkNumber} от {DebtDate:dd.MM.yyyy} г.";

        public bool ClaimCheckHasValue => !string.IsNullOrEmpty(FkNumber) && DebtDate.HasValue;

        /// <summary>
        /// Joins series and number with a space; PassportNumberHasValue requires both to be
        /// non-empty.
        /// </summary>
        public string PassportNumber => $"{Series} {Number}";

        public bool PassportNumberHasValue => !string.IsNullOrEmpty(Series) && !string.IsNullOrEmpty(Number);

        public InformerDocumentDecor Document { get; private set; }
        
        public DateTime? DebtDate => Entity.BillDate;

        public string Title => Entity.BillName;

        public double Sum => Entity.Amount;

        public double? OriginalSum => Entity.OriginalAmount;

        public string FkNumber
        {
            get { return Entity.FkNumber; }
            set { Entity.FkNumber = value; }

        }

        public string StatusString { get; }

        public DebtStatus Status => HasDiscount ? DebtStatus.Price : DebtStatus.None;

        public DebtPaymentStatus DebtPaymentStatus { get; }

        public string DebtPaymentStatusString { get; }

        /// <summary>
        /// A null argument replaces any stored payment with null.
        /// </summary>
        public void SetPayment(PaymentOld payment)
        {
            Payment = payment;
        }

        public DateTime? PayBefore => TryParseDate(Entity.ActualDate, "yyyy-MM-dd");

        public double ViolationSumDouble => Sum;

        public bool IsPayable { get; }

        /// <summary>
        /// A null, zero or negative OriginalAmount gives false. For example, Amount 500 with
        /// OriginalAmount 1000 gives true, and Status becomes Price.
        /// </summary>
        public bool HasDiscount => Entity.OriginalAmount > 0 && Entity.Amount != Entity.OriginalAmount;

        public DateTime? DiscountDateTime { get; }

        public bool SelectedByWhiteList { get; }

        public bool IsSurcharge { get; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // IsDisabled is always false here, so only canSelect can block the change, and a
                // blocked assignment raises no notification.
                if (!canSelect || IsDisabled) return;
                isSelected = value;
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
            return;
        }
    }
}
