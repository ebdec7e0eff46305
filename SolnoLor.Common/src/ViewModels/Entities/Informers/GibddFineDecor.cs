/*
 * Wraps a GibddFine entity as a view-model debt item. Most properties pass straight through to
 * Entity, and the rest derive display text, status and payability from its fields. The constructor
 * builds the optional Document decorator and sets ShowDiscountEstimationAlert once. HasDiscount
 * reads that flag, Status reads HasDiscount and PayBeforeDate, StatusString reads Status, and
 * IsPayable combines DebtPaymentStatus, Payment, Status and BillError. Selection is gated by
 * CanSelect and BillId through IsSelected, which also notifies the ParentGroup assigned via
 * SetParentGroup. A payment attached through SetPayment drives DebtPaymentStatus.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Data.Payment;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class GibddFineDecor : BaseDecoratedEntity<GibddFine>, IDebt, IComparable<GibddFineDecor>
    {
        /// <summary>
        /// Backing value for IsSelected; it changes only when the setter's gate lets the write
        /// through.
        /// </summary>
        bool isSelected;

        /// <summary>
        /// Backing value for CanSelect. It starts false, so every write to IsSelected is ignored
        /// until CanSelect is set to true.
        /// </summary>
        bool canSelect;
        PaymentOld _payment;

        /// <summary>
        /// Fixed source tag for every fine wrapped by this class.
        /// </summary>
        public DebtSource DebtSourse => DebtSource.GIBDD;

        /// <summary>
        /// Group notified when IsSelected changes. It stays null until SetParentGroup or this
        /// setter assigns it, and while it is null no group is notified.
        /// </summary>
        public global::SolnoLor.Common.Interfaces.IBaseDebtGroup ParentGroup { get; set; }

        GibddFineDecor()
        {
        }

        public string SourceShortName
        {
            get
            {
                return Entity.SourceShortName;
            }
            set
            {
                Entity.SourceShortName = value;
            }
        }

        public string SupplierFullName
        {
            get
            {
                return Entity.SupplierFullName;
            }
            set
            {
                Entity.SupplierFullName = value;
            }
        }

        public string ArticleCode
        {
            get
            {
                return Entity.ArticleCode;
            }
            set
            {
                Entity.ArticleCode = value;
            }
        }

        public string ArticleName
        {
            get
            {
                return Entity.ArticleName;
            }
            set
            {
                Entity.ArticleName = value;
            }
        }

        public string ArticleText
        {
            get
            {
                return Entity.ArticleText;
            }
            set
            {
                Entity.ArticleText = value;
            }
        }

        public DateTime? BillDate
        {
            get
            {
                return Entity.BillDate;
            }
            set
            {
                Entity.BillDate = value;
            }
        }

        public double OriginalAmount
        {
            get
            {
                return Entity.OriginalAmount;
            }
            set
            {
                Entity.OriginalAmount = value;
            }
        }

        public double Amount
        {
            get
            {
                return Entity.Amount;
            }
            set
            {
                Entity.Amount = value;
            }
        }

        public DateTime? DiscountDate
        {
            get
            {
                // Nullable parse of the stored discount-date string in yyyy-MM-dd form. The
                // constructor reads it to decide ShowDiscountEstimationAlert.
                return TryParseDate(Entity.DiscountDate, "yyyy-MM-dd");
            }
        }

        public string SourceFullName
        {
            get
            {
                return Entity.SourceFullName;
            }
            set
            {
                Entity.SourceFullName = value;
            }
        }

        public string SourceUrl
        {
            get
            {
                return Entity.SourceUrl;
            }
            set
            {
                Entity.SourceUrl = value;
            }
        }

        public string SourceApplication
        {
            get
            {
                return Entity.SourceApplication;
            }
            set
            {
                Entity.SourceApplication = value;
            }
        }

        public string NameSourceApplication
        {
            get
            {
                // Falls back to the HowAppealFine resource text when the entity carries no
                // application name.
                return !Entity.NameSourceApplication.HasValue() ? HowAppealFine : Entity.NameSourceApplication;
            }
        }

        public string HowAppealFine
        {
            get
            {
                // SelectedByWhiteList picks which of the two appeal resource texts is returned.
                return !SelectedByWhiteList ? StringResources.GibddFineDetailsView_HowAppealGibddFines : StringResources.GibddFineDetailsView_HowAppealFines;
            }
        }

        public string SourceFosText
        {
            get
            {
                return Entity.SourceFosText;
            }
            set
            {
                Entity.SourceFosText = value;
            }
        }

        /// <summary>
        /// Supplier of the fine's bill, read from its BillSource name; None for a name that is not a
        /// known supplier.
        /// </summary>
        public GIBDDBillSource Source
        {
            get
            {
                GIBDDBillSource source;
                return Enum.TryParse(Entity.BillSource, true, out source) ? source : GIBDDBillSource.None;
            }
        }

        public string SourcePhone
        {
            get
            {
                return Entity.FineSourcePhone;
            }
            set
            {
                Entity.FineSourcePhone = value;
            }
        }

        public bool IsMessage
        {
            get
            {
                return Entity.IsMessage;
            }
            set
            {
                Entity.IsMessage = value;
            }
        }

        /// <summary>
        /// Set only in the constructor. While it is true, HasDiscount is false, so Status cannot
        /// become Incentives.
        /// </summary>
        public bool ShowDiscountEstimationAlert { get; private set; }

        // Причина нарушения
        public string ViolationReason
        {
            get
            {
                // Article fields win over BillName when either has a value. The result is name,
                // space, code, so with only a code such as 12.9 the text is " 12.9" with a leading
                // space.
                if (ArticleName.HasValue() || ArticleCode.HasValue())
                {
                    return string.Format("{0} {1}", ArticleName, ArticleCode);
                }

                return BillName;
            }
        }

        public string FkNumber
        {
            get
            {
                return Entity.FkNumber;
            }
            set
            {
                Entity.FkNumber = value;
            }
        }

        public string PayBeforeDate
        {
            get
            {
                return Entity.PayBeforeDate;
            }
            set
            {
                Entity.PayBeforeDate = value;
            }
        }

        public string CarModel
        {
            get
            {
                return Entity.CarModel;
            }
            set
            {
                Entity.CarModel = value;
            }
        }

        public string BillName
        {
            get
            {
                return Entity.BillName;
            }
            set
            {
                Entity.BillName = value;
            }
        }

        public string BillId
        {
            get
            {
                return Entity.BillId;
            }
            set
            {
                Entity.BillId = value;
            }
        }

        public string CarNumber
        {
            get
            {
                return Entity.CarNumber;
            }
            set
            {
                Entity.CarNumber = value;
            }
        }

        public string SourceColor
        {
            get
            {
                return Entity.SourceColor;
            }
            set
            {
                Entity.SourceColor = value;
            }
        }

        public string CarName
        {
            get
            {
                // Returns an empty string instead of null when the entity or its document is
                // missing.
                return Entity?.Document?.CarName ?? string.Empty;
            }
        }

        public string CarSts
        {
            get
            {
                return Entity?.Document?.NumberPlate ?? string.Empty;
            }
        }

        public bool SelectedByWhiteList
        {
            get
            {
                return Entity.SelectedByWhiteList;
            }
            set
            {
                Entity.SelectedByWhiteList = value;
            }
        }

        /// <summary>
        /// Null when the entity has no document; otherwise it is built once in the constructor.
        /// </summary>
        public InformerDocumentDecor Document { get; private set; }

        /// <summary>
        /// Отображать ли блок об источнике информации
        /// </summary>
        public bool SourceInfoVisible
        {
            get
            {
                return SourceFullName.HasValue() || SourceUrl.HasValue() || SourcePhone.HasValue();
            }
        }

        public GibddFineDecor(GibddFine entity)
        {
            Entity = entity;

            // The document decorator is created only when the entity has a document, and IsGibdd
            // is passed along to it.
            if (Entity.Document != null)
            {
                this.Document = new InformerDocumentDecor(Entity.Document, IsGibdd);
            }

            // The alert is on only when the discount date falls on today's calendar day (same year
            // and day of year) and the local hour is 22 or later. At 21:59 Hours is 21, so the
            // flag stays false; at 22:00 it becomes true. The flag is not recomputed, so an object
            // created earlier in the day keeps false after 22:00.
            var today = DateTime.Now;
            this.ShowDiscountEstimationAlert =
                this.DiscountDate != null &&
                this.DiscountDate.Value.Year == today.Year &&
                this.DiscountDate.Value.DayOfYear == today.DayOfYear &&
                today.TimeOfDay.Hours > 21;
        }

        public bool IsGibdd
        {
            get { return Entity.IsGibdd; }
        }

        /// <summary>
        /// Attached payment, if any, read by DebtPaymentStatus and IsPayable. SetPayment replaces
        /// it only with a non-null value.
        /// </summary>
        public PaymentOld Payment { get; set; }

        public ICommand SelectDebtCommand { get; set; }

        public void SetParentGroup(global::SolnoLor.Common.Interfaces.IBaseDebtGroup parent)
        {
            ParentGroup = parent;
        }

        public bool IsVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Must be BillErrors.None for IsPayable to be true.
        /// </summary>
        public BillErrors BillError { get; set; }

        public DebtStatus Status
        {
            get
            {
                // An active discount outranks any pay-before date.
                if (HasDiscount)
                {
                    return DebtStatus.Incentives;
                }

                DateTime parsedDate;
                // PayBeforeDate is read here as yyyy-MM-dd, the same form PayBefore parses.
                if (PayBeforeDate.HasValue() && DateTime.TryParseExact(PayBeforeDate, "yyyy-MM-dd",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                {
                    // The comparison is strict, so on the pay-before day itself the fine already
                    // reports Overdue; only earlier days give Unpaid. Without a parsable date the
                    // fine is simply Charged.
                    return DateTime.Now.Date < parsedDate.Date ? DebtStatus.Unpaid : DebtStatus.Overdue;
                }

                return DebtStatus.Charged;
            }
        }

        public DebtPaymentStatus DebtPaymentStatus
        {
            get
            {
                // With neither payment identifier the fine cannot be paid at all, whatever payment
                // may be attached.
                if (string.IsNullOrWhiteSpace(FkNumber) && string.IsNullOrWhiteSpace(BillId))
                {
                    return DebtPaymentStatus.UnableToPay;
                }

                if (Payment != null)
                {
                    // Any status code other than PAYMENT_DENIED, including null, counts as
                    // Processed.
                    return Payment.StatusCode != "PAYMENT_DENIED"
                        ? DebtPaymentStatus.Processed
                        : DebtPaymentStatus.Error;
                }
                return DebtPaymentStatus.None;
            }
        }

        public DateTime? DebtDate
        {
            get
            {
                return Entity.BillDate;
            }
        }

        public string Title
        {
            get
            {
                // A null or empty ArticleName falls back to BillName.
                return string.IsNullOrEmpty(ArticleName) ? BillName : ArticleName;
            }
        }

        public double Sum
        {
            get
            {
                return Entity.Amount;
            }
        }

        public string Signature
        {
            get
            {
                return Entity.Signature;
            }
        }

        public double? OriginalSum
        {
            get
            {
                return Entity.OriginalAmount;
            }
        }

        public bool IsPayable
        {
            // Payable only when a payment identifier exists, no attached payment is in process or
            // completed, the status is not Paid and no bill error is set.
            get { return DebtPaymentStatus != DebtPaymentStatus.UnableToPay && (Payment == null || !Payment.InProcessOrCompleted) && Status != DebtStatus.Paid && BillError == BillErrors.None; }
        }

        public bool IsSurcharge
        {
            get
            {
                return false;
            }
        }

        public bool HasDiscount
        {
            get
            {
                // Example: OriginalSum 1000 and Sum 500 give true unless the late-evening alert is
                // on. An OriginalSum of 0, or one equal to Sum, gives false.
                return OriginalSum != null && OriginalSum != 0 && OriginalSum != Sum &&
                       !ShowDiscountEstimationAlert;
            }
        }

        public void SetPayment(PaymentOld payment)
        {
            // A null argument leaves the current Payment untouched; clearing it has to go through
            // the Payment setter.
            if (payment != null)
            {
                Payment = payment;
            }
        }

        public DateTime? DiscountDateTime
        {
            get
            {
                DateTime parsedDate;
                // Exact invariant-culture parse, so an empty value or any other layout yields
                // null.
                if (Entity.DiscountDate.HasValue() && DateTime.TryParseExact(Entity.DiscountDate,
                        "yyyy-MM-dd",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                {
                    return parsedDate;
                }

                return null;
            }
        }

        public double ViolationSumDouble
        {
            get
            {
                return Amount;
            }
        }

        public DateTime? PayBefore
        {
            get
            {
                return TryParseDate(Entity.PayBeforeDate, "yyyy-MM-dd");
            }
        }

        public string StatusString
        {
            get
            {
                switch (Status)
                {
                    case DebtStatus.Paid:
                        return CommonStrings.Paid;
                    case DebtStatus.Charged:
                        return CommonStrings.ForPaid;
                    case DebtStatus.Unpaid:
                        return CommonStrings.PayUntil;
                    case DebtStatus.Overdue:
                        return CommonStrings.Overdue;
                    case DebtStatus.Incentives:
                        // Incentives shows the label followed by the discount end date as
                        // dd.MM.yyyy. It falls back to the plain to-pay label when that date
                        // cannot be parsed.
                        return DiscountDateTime.HasValue ? $"{CommonStrings.DicountDate} {DiscountDateTime:dd.MM.yyyy}" : CommonStrings.ForPaid;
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
                    // None maps to empty text, so nothing is shown for a debt with no payment
                    // activity.
                    case DebtPaymentStatus.None:
                        return string.Empty;
                    case DebtPaymentStatus.UnableToPay:
                        return CommonStrings.UnableToPay;
                    case DebtPaymentStatus.Processed:
                        return CommonStrings.DebtPaymentProcessing;
                    case DebtPaymentStatus.Error:
                        return CommonStrings.DebtPaymentError;
                    default:
                        return string.Empty;
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                // Writes are dropped silently when selection is not allowed or BillId has no
                // value, and then no change notification is raised either.
                if (canSelect && !IsDisabled)
                {
                    isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                    // Lets the owning group react to the new selection; this call is skipped when
                    // no group is set.
                    ParentGroup?.RaiseIsSelectedProperty();
                }
            }
        }

        /// <summary>
        /// A fine without a BillId cannot be selected, even though an FkNumber alone keeps
        /// DebtPaymentStatus from being UnableToPay.
        /// </summary>
        public bool IsDisabled { get { return !BillId.HasValue(); } }

        public bool CanSelect
        {
            get
            {
                return canSelect;
            }

            set
            {
                canSelect = value;
                RaisePropertyChanged(() => CanSelect);
            }
        }

        public int CompareTo(GibddFineDecor other)
        {
            // Ordering is delegated entirely to the wrapped entities.
            return Entity.CompareTo(other.Entity);
        }

        public string IdDate => string.Empty;

        public bool IsPaid => Entity.IsPaid;

        public bool IsPaidGibdd => Entity.IsPaidGibdd;

        public string ParamsKey => Entity.ParamsKey;

        public string Inn => Entity.Inn;

        public string DeptCode => Entity.DeptCode;

        public string Offense => Entity.Offense;

        /// <summary>
        /// Formatted with the current culture's default number format.
        /// </summary>
        public string TotalAmount => Sum.ToString();
    }
}
