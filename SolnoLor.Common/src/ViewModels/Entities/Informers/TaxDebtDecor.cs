/*
 * Presents a TaxDebt as a payable debt entry whose selection, surcharge flag, status and payment
 * state are derived from the wrapped entity and an attached payment. A debt whose BillId has no
 * value is disabled. Selection is blocked until CanSelect is set true, since the private canSelect
 * flag starts false. PayBefore is always null, so Status always resolves to Acccrued. Payment
 * state comes from the identifiers and from the payment supplied through SetPayment, and both feed
 * IsPayable and the display strings.
 */
using System;
using System.Windows.Input;
using System.Text.RegularExpressions;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using System.Linq.Expressions;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class TaxDebtDecor : BaseDecoratedEntity<TaxDebt>, IDebt
    {
        private TaxDebtDecor() { }

        public TaxDebtDecor(TaxDebt entity)
        {
            Entity = entity;
            if(Entity.Document!=null)
            {
                Document = new InformerDocumentDecor(Entity.Document);
            }
        }

        public string ZendatraName
        {
            get { return Entity.ZendatraName; }
            set { Entity.ZendatraName = value; }
        }

        public string SupplierFullName
        {
            get { return Entity.SupplierFullName; }
            set { Entity.SupplierFullName = value; }
        }

        public string Kbk
        {
            get { return Entity.Kbk; }
            set { Entity.Kbk = value; }
        }

        public string FkNumber
        {
            get { return Entity.FkNumber; }
            set { Entity.FkNumber = value; }
        }

        public string BillName
        {
            get { return Entity.BillName; }
            set { Entity.BillName = value; }
        }

        public string BillId
        {
            get { return Entity.BillId; }
            set { Entity.BillId = value; }
        }
        
        public InformerDocumentDecor Document { get; private set; }
        
        public PaymentOld Payment { get; set; }

        public bool IsVisible => true;
        
        public ICommand SelectDebtCommand { get; set; }
        
        public void SetParentGroup(IBaseDebtGroup parent)
        {
            return;
        }

        public bool HasDiscount => false;

        public double? OriginalSum => Entity.OriginalSum;

        public DateTime? DiscountDateTime => null;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Assignments are dropped, with no notification, while canSelect is false or the
                // debt is disabled.
                if (!canSelect || IsDisabled) return;
                isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        private bool isSelected = false;

        /// <summary>
        /// Also makes a group's IsSelected getter skip this debt.
        /// </summary>
        public bool IsDisabled => !BillId.HasValue();

        public bool CanSelect
        {
            get { return canSelect; }
            set { canSelect = value; RaisePropertyChanged(() => CanSelect); }
        }

        private bool canSelect = false;

        public DebtSource DebtSourse => DebtSource.ZENDATRA;

        public bool SelectedByWhiteList => false;

        /// <summary>
        /// ZendatraName is preferred, and BillName is used as the title when ZendatraName is empty.
        /// </summary>
        public string Title => string.IsNullOrEmpty(Entity.ZendatraName) ? Entity.BillName : Entity.ZendatraName;

        public double ViolationSumDouble => Entity.Amount;

        public DateTime? PayBefore => null;

        /// <summary>
        /// The overdue branch treats the due day itself as overdue, and surcharges skip the
        /// due-date check. With PayBefore null the result is Acccrued.
        /// </summary>
        public DebtStatus Status =>
            PayBefore.HasValue && !IsSurcharge
                ? (DateTime.Now.Date >= PayBefore.Value.Date ? DebtStatus.Overdue : DebtStatus.PayUntil)
                : DebtStatus.Acccrued;

        public bool IsSurcharge
        {
            get
            {
                // Matches "пени" or "пеня" as a separate word. The word must be preceded by the
                // start, an opening parenthesis or whitespace, and followed by a closing
                // parenthesis, whitespace, a period or the end.
                const string regex = @"(^|[\(\s])пен[ия]([\)\s\.]|$)";
                // A Kbk of at least 17 characters is judged only by the four characters starting
                // at index 13. For example, "2100" there gives true whatever the title says.
                // Shorter or empty Kbk values fall back to the lower-cased title.
                if (Entity.Kbk.HasValue() && Entity.Kbk.Length > 16)
                {
                    var code = Entity.Kbk.Substring(13, 4);
                    return code == "2000" || code == "2100" || code == "2200";
                }
                return Regex.IsMatch(Title.ToLower(), regex);
            }
        }

        public DebtPaymentStatus DebtPaymentStatus
        {
            get
            {
                // Checked first, so a debt with neither FkNumber nor BillId is Offline even when a
                // payment is attached.
                if (string.IsNullOrWhiteSpace(Entity.FkNumber) && string.IsNullOrWhiteSpace(BillId))
                    return DebtPaymentStatus.Offline;

                // Any payment status code other than PAYMENT_DENIED counts as in process or
                // completed.
                if (Payment != null)
                    return Payment.StatusCode == "PAYMENT_DENIED"
                        ? DebtPaymentStatus.Error
                        : DebtPaymentStatus.InProcessOrCompleted;

                return DebtPaymentStatus.None;
            }
        }

        /// <summary>
        /// An Offline debt is never payable. An attached payment blocks paying only while its
        /// InProcessOrCompleted is true, so a payment for which it is false leaves the debt
        /// payable.
        /// </summary>
        public bool IsPayable => DebtPaymentStatus != DebtPaymentStatus.Offline && (Payment == null || !Payment.InProcessOrCompleted) && Status != DebtStatus.Paid;

        public DateTime? DebtDate => Entity.BillDate;

        public double Sum => Entity.Amount;

        public void SetPayment(PaymentOld payment)
        {
            // A null argument is ignored, so this method cannot clear an attached payment.
            if (payment != null) Payment = payment;
        }

        public string StatusString
        {
            get
            {
                switch (Status)
                {
                    case DebtStatus.Acccrued :
                        return CommonStrings.Acccrued;
                    case DebtStatus.Paid :
                        return CommonStrings.Paid;
                    case DebtStatus.PayUntil :
                        return CommonStrings.PayUntil;
                    case DebtStatus.Overdue :
                        return CommonStrings.Overdue;
                    // Statuses without a case here map to an empty string.
                    default:
                        return string.Empty;
                }
            }
        }
        public string DebtPaymentStatusString
        {
            get
            {
                switch (DebtPaymentStatus)
                {
                    case DebtPaymentStatus.Offline :
                        return CommonStrings.UnableToPay;
                    case DebtPaymentStatus.InProcessOrCompleted :
                        return CommonStrings.DebtPaymentProcessing;
                    case DebtPaymentStatus.Error :
                        return CommonStrings.DebtPaymentError;
                    // None, the state with no payment and at least one identifier, maps to an
                    // empty string.
                    default:
                        return string.Empty;
                }
            }
        }
        public string IdDate => string.Empty;
    }
}
