/*
 * Wraps a JudicalDebt entity as an FSSP-sourced debt item for the view layer. Most properties pass
 * through to Entity. The rest compose display text, such as the IDocument and IProduction
 * references, the claim line and the passport number. These prefer a ready-made string from the
 * entity and otherwise format a number with its parsed date. Status is fixed at Charged and there
 * is no discount or parent group, so payability depends only on DebtPaymentStatus. That status
 * reads FkNumber, BillId and the Payment set through SetPayment.
 */
using System;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Data.Payment;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
	public class JudicialDebtDecor : BaseDecoratedEntity<JudicalDebt>, IDebt
	{
		private JudicialDebtDecor()
		{
		}

		public PaymentOld Payment { get; set; }

		public JudicialDebtDecor(JudicalDebt entity)
		{
			Entity = entity;

			if (Entity.Document != null)
			{
				// Document stays null when the entity has none; false is passed in the place where
				// the fine decorator passes IsGibdd.
				this.Document = new InformerDocumentDecor(Entity.Document, false);
			}
		}

		public string Info
		{
			get
			{
				// Falls back to BillName when DebtText is null or empty; Title applies the same
				// rule.
				if (string.IsNullOrEmpty(Entity.DebtText))
				{
					return Entity.BillName;
				}
				return DebtText;
			}
		}

		public string LawyerInfo
		{
			get
			{
				// Spi wins on its own. Otherwise department name and address are joined with a
				// space only when both are present; in every other case the result is empty.
				if (!string.IsNullOrEmpty(Spi))
				{
					return Spi;
				}
				if (!string.IsNullOrEmpty(DepName) && !string.IsNullOrEmpty(DivAdr))
				{
					return $"{DepName} {DivAdr}";
				}
				return string.Empty;
			}
		}

		public DateTime? BillDate
		{
			get { return Entity.BillDate; }
			set { Entity.BillDate = value; }
		}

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

		public string SupplierFullName
		{
			get { return Entity.SupplierFullName; }
			set { Entity.SupplierFullName = value; }
		}

		public string FkNumber
		{
			get { return Entity.FkNumber; }
			set { Entity.FkNumber = value; }
		}

		public string IdDate
		{
			get { return Entity.IdDate; }
			set { Entity.IdDate = value; }
		}

		public string IdNum
		{
			get { return Entity.IdNum; }
			set { Entity.IdNum = value; }
		}

		/// <summary>
		/// Reads Entity.Id, the ready-made text that IDocument prefers over its own formatting.
		/// </summary>
		public string IdNumDate
		{
			get { return Entity.Id; }
			set { Entity.Id = value; }
		}

		public DateTime? IdDateTime
		{
			get
			{
				return TryParseDate(Entity.IdDate, "yyyy-MM-dd");
			}
		}

		public DateTime? IpDateTime
		{
			get
			{
				return TryParseDate(Entity.IpDate, "yyyy-MM-dd");
			}
		}

		public string IpDate
		{
			get { return Entity.IpDate; }
			set { Entity.IpDate = value; }
		}

		public string IpNum
		{
			get { return Entity.IpNum; }
			set { Entity.IpNum = value; }
		}

		public string IpNumDate
		{
			get { return Entity.Ip; }
			set { Entity.Ip = value; }
		}

		public string SourceApplication
		{
			get { return Entity.SourceApplication; }
			set { Entity.SourceApplication = value; }
		}

		public string DebtText
		{
			get { return Entity.DebtText; }
			set { Entity.DebtText = value; }
		}

		public string DivAdr
		{
			get { return Entity.DivAdr; }
			set { Entity.DivAdr = value; }
		}

		public string DepName
		{
			get { return Entity.DepName; }
			set { Entity.DepName = value; }
		}

		public string Spi
		{
			get { return Entity.Spi; }
			set { Entity.Spi = value; }
		}

		public string IProduction
		{
			get
			{
				// Order of preference: first the ready-made IpNumDate text. Next, IpNum followed
				// by "от", the parsed IpDate as dd.MM.yyyy and "г.". Last, IpNum alone when the
				// date is missing or cannot be parsed.
				if (IpNumDate.HasValue())
				{
					return IpNumDate;
				}
				if (IpDateTime != null)
				{
					return string.Format("{0} от {1:dd.MM.yyyy} г.", IpNum, IpDateTime.Value);
				}
				return IpNum;
			}
		}

		public string IDocument
		{
			get
			{
				if (IdNumDate.HasValue())
				{
					return IdNumDate;
				}
				if (IdDateTime != null)
				{
					return string.Format("{0} от {1:dd.MM.yyyy} г.", IdNum, IdDateTime.Value);
				}
				return IdNum;
			}
		}

		// Претензия по ПДД
		public string ClaimCheck
		{
			// A null BillDate formats as empty text in the date slot, so check ClaimCheckHasValue
			// before showing this line.
			get { return string.Format("{0} от {1:dd.MM.yyyy} г.", FkNumber, BillDate); }
		}

		public bool ClaimCheckHasValue
		{
			get { return !string.IsNullOrEmpty(FkNumber) && BillDate != null; }
		}

		public string PassportNumber
		{
			// Always yields at least the separating space; PassportNumberHasValue tells whether
			// both parts exist.
			get { return $"{Series} {Number}"; }
		}

		public bool PassportNumberHasValue
		{
			get { return !string.IsNullOrEmpty(Series) && !string.IsNullOrEmpty(Number); }
		}

		public System.Collections.Generic.List<GibddFine> Links
		{
			get { return Entity.Links; }
			set { Entity.Links = value; }
		}

		public string BillId
		{
			get { return Entity.BillId; }
			set { Entity.BillId = value; }
		}

		public InformerDocumentDecor Document { get; private set; }

		public bool IsVisible
		{
			get { return true; }
		}

		public ICommand SelectDebtCommand { get; set; }

		/// <summary>
		/// Does nothing, so this decorator never holds a parent group and its selection changes
		/// notify no group.
		/// </summary>
		public void SetParentGroup(global::SolnoLor.Common.Interfaces.IBaseDebtGroup parent)
		{
		}

		public DateTime? PayBefore
		{
			get { return null; }
		}

		public double ViolationSumDouble
		{
			get { return Entity.Amount; }
		}

		public bool IsSurcharge
		{
			get { return false; }
		}

		bool isSelected;

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				// Writes are dropped when selection is off or BillId has no value, and then no
				// change is raised.
				if (!canSelect || IsDisabled)
				{
					return;
				}

				isSelected = value;

				RaisePropertyChanged(() => IsSelected);
			}
		}

		public bool IsDisabled { get { return !BillId.HasValue(); } }

		bool canSelect;

		public bool CanSelect
		{
			get { return canSelect; }
			set
			{
				canSelect = value;
				RaisePropertyChanged(() => CanSelect);
			}
		}

		public DebtSource DebtSourse
		{
			get { return DebtSource.FSSP; }
		}

		public bool SelectedByWhiteList
		{
			get { return false; }
		}

		/// <summary>
		/// Always Charged, so StatusString always returns CommonStrings.Acccrued.
		/// </summary>
		public DebtStatus Status => DebtStatus.Charged;

		public DebtPaymentStatus DebtPaymentStatus
		{
			get {
				// Same rules as the fine decorator. With no FkNumber and no BillId the debt is
				// unpayable. Otherwise any payment status except PAYMENT_DENIED gives Processed,
				// and no payment gives None.
				if (string.IsNullOrWhiteSpace(this.FkNumber) && string.IsNullOrWhiteSpace(this.BillId))
				{
					return DebtPaymentStatus.UnableToPay;
				}

				if (Payment != null)
				{
					return Payment.StatusCode != "PAYMENT_DENIED"
						? DebtPaymentStatus.Processed
						: DebtPaymentStatus.Error;
				}
				return DebtPaymentStatus.None;
			}
		}

		public bool IsPayable
		{
			get
			{
				// Only a missing payment identifier blocks payment here. An attached payment and
				// BillError are not checked, unlike in the fine decorator.
				return DebtPaymentStatus != DebtPaymentStatus.UnableToPay;
			}
		}

		public bool HasDiscount
		{
			get
			{
				return false;
			}
		}

		public DateTime? DebtDate
		{
			get
			{
				// The debt's date is the parsed IpDate, not BillDate.
				return TryParseDate(Entity.IpDate, "yyyy-MM-dd");
			}
		}

		public double? OriginalSum
		{
			get { return Entity.OriginalAmount; }
		}

		public DateTime? DiscountDateTime
		{
			get { return null; }
		}

		public string Title
		{
			get
			{
				if (string.IsNullOrEmpty(Entity.DebtText))
				{
					return Entity.BillName;
				}
				return Entity.DebtText;
			}
		}

		public double Sum
		{
			get
			{
				return Entity.Amount;
			}
		}

		public void SetPayment(PaymentOld payment)
		{
			if (payment != null)
			{
				// A null argument keeps the current Payment.
				Payment = payment;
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
						return CommonStrings.Acccrued;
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
	}
}
