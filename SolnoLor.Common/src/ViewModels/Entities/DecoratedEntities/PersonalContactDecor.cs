/*
 * Wraps a profile contact for binding and tracks its verification and edit state. Status combines
 * the entity's verification string with a resend deadline kept in Settings: Polled moves that
 * deadline 300 seconds ahead, and Status reports Polling until it passes. ValueHasChanged compares
 * the current value with a snapshot taken at construction, which UpdateInitialValue refreshes.
 * Phone types are compared by their digits only.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities;
using PersonalContact = SolnoLor.Entities.Profile.PersonalContact;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
	public class PersonalContactDecor : BaseDecoratedEntity<PersonalContact>
	{
		/// <summary>
		/// Snapshot of Value taken at construction or at the last UpdateInitialValue;
		/// ValueHasChanged measures edits against it.
		/// </summary>
		private string _initialValue;

		private const string VerifiedString = "VERIFIED";
		private const string NotVerifiedString = "NOT_VERIFIED";
		private const string VerifyingStatus = "VERIFYING";

		private readonly TimeSpan _pollTime = TimeSpan.FromSeconds(300);

		public PersonalContactDecor()
		{
		}

		public PersonalContactDecor(PersonalContact e) 
			: base(e)
		{
			_initialValue = e?.Value;
		}

		#region Properties

		public string ETag
		{
			get
			{
				return Entity.ETag;
			}
			set
			{
				Entity.ETag = value;
			}
		}

		public long? Id
		{
			get
			{
				return Entity.Id;
			}
			set
			{
				Entity.Id = value;
			}
		}

        public PersonalContactType ContactType
        {
            get
            {
				return Entity.ContactType;
            }
			set
			{
				Entity.ContactType = value;
			}
        }
			
		public string Verifed
		{
			get
			{
				return Entity.Verifed;
			}
		}

		public bool IsVerifiedMobile
		{
			get
			{
				return IsVerified;
			}
		}
		/// <summary>
		/// True unless the entity reports its new value as still VERIFYING, so a contact with no
		/// pending change counts as verified here.
		/// </summary>
		public bool IsVerifiedEmail
		{
			get
			{
				return !(Entity.VerifyingNewValueStatus == VerifyingStatus);
			}
		}
		/// <summary>
		/// Resend deadline for this contact kind, read from Settings rather than from this object;
		/// null for types other than Email and Mobile.
		/// </summary>
		public DateTime? DontPollUntil
		{
			get
			{
				if (ContactType == PersonalContactType.Email)
				{
					return Settings.EmailResendVerificationTime;
				}
				if (ContactType == PersonalContactType.Mobile)
				{
					return Settings.MobileCodeResendTime;
				}
				return null;
			}
		}
		/// <summary>
		/// Records the value sent for verification, sets the matching deadline to now plus
		/// _pollTime, and notifies Status, which then reads Polling.
		/// </summary>
		public void Polled(string savingValue)
		{
			this.SavingValue = savingValue;
			if (ContactType == PersonalContactType.Email)
			{
				Settings.EmailResendVerificationTime = DateTime.Now + _pollTime;
			}
			if (ContactType == PersonalContactType.Mobile)
			{
				Settings.MobileCodeResendTime = DateTime.Now + _pollTime;
			}
			RaisePropertyChanged(() => this.Status);
		}

		public string SavingValue { get; private set; }

		/// <summary>
		/// Checks run in order, so a blank value is Unknown even if it is flagged verified. For
		/// example, Polled at 10:00 gives Polling until 10:05 and PollingIsOver after that.
		/// </summary>
		public ContactStatus Status
		{
			get
			{
				if (string.IsNullOrWhiteSpace(Value))
				{
					return ContactStatus.Unknown;
				}
				if (IsVerified)
				{
					return ContactStatus.Verified;
				}
				if (DontPollUntil == null)
				{
					return ContactStatus.NotVerified;
				}
				if (DontPollUntil > DateTime.Now)
				{
					return ContactStatus.Polling;
				}
				return ContactStatus.PollingIsOver;
			}
		}

		public bool IsVerified
		{
			get
			{
				return Verifed == VerifiedString;
			}
			set
			{
				Entity.Verifed = value ? VerifiedString : NotVerifiedString;
				RaisePropertyChanged(() => IsVerified);
			}
		}

		public string Value
		{
			get
			{
				return Entity.Value;
			}
			set
			{
				Entity.Value = value;
				RaisePropertyChanged(() => Value);
				RaisePropertyChanged(() => IsVerifiedMobile);
				RaisePropertyChanged(() => IsVerifiedEmail);
			}
		}

		public string VerifyingValue
		{
			get
			{
				return Entity.VerifyingValue;
			}
			set
			{
				Entity.VerifyingValue = value;
				RaisePropertyChanged(() => VerifyingValue);
				RaisePropertyChanged(() => IsVerified);
				RaisePropertyChanged(() => IsVerifiedMobile);
			}
		}

		public bool IsNew
		{
			get
			{
				return Entity.IsNew;
			}
		}
		public bool IsCfmCodeExpired
		{
			get
			{
				return Entity.IsCfmCodeExpired;
			}
		}
		#endregion
		#region Methods
		public bool ValueHasChanged()
		{
			// With no initial value, an empty Value is no change. For phone types, Value equal to
			// AppConstants.PlusSeven, or to that plus OpenBracket, also counts as no change.
			if (string.IsNullOrEmpty(_initialValue))
			{
                if (string.IsNullOrEmpty(Value))
				{
					return false;
				}
                if (this.ContactType == PersonalContactType.Mobile || this.ContactType == PersonalContactType.HomePhone)
                {
                    return Value != AppConstants.PlusSeven && 
                        Value != (AppConstants.PlusSeven + AppConstants.OpenBracket) &&
                            Value != string.Empty;
                }
                return this.Value != null;
			}
			// Only digits are compared, so "+7 (900) 123-45-67" and "79001234567" both reduce to
			// 79001234567 and give false.
			if (this.ContactType == PersonalContactType.Mobile || this.ContactType == PersonalContactType.HomePhone)
			{
				var valueForChecking = string.Empty;
				for (var i = 0; i < this.Value.Length; i++)
				{
					if (char.IsDigit(this.Value[i]))
					{
						valueForChecking += this.Value[i].ToString();
					}
				}
				var initialValueForChecking = string.Empty;
				for (var i = 0; i < this._initialValue.Length; i++)
				{
					if (char.IsDigit(this._initialValue[i]))
					{
						initialValueForChecking += this._initialValue[i].ToString();
					}
				}			
				return initialValueForChecking != valueForChecking;
			}
			return this.Value != this._initialValue;
		}

		/// <summary>
		/// Call this after the value is saved so later edits are measured from it.
		/// </summary>
		public void UpdateInitialValue()
		{
			_initialValue = Value;
			RaisePropertyChanged(() => Value);
		}
		#endregion
	}
}
