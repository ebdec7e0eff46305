/*
 * Collects one payer requisite (INN, SNILS or passport number) for a bill and sends it back
 * through the messenger. Init maps an incoming code to a BillRequisitesState and a fixed IdNum.
 * Activated then turns on the visibility flag for that state only, or closes the screen when the
 * state is None. GoToBillCommand checks that the field for the current state is filled in and
 * passes Validate(). It then publishes a BillRequisitesLoaded message with the value, state and
 * IdNum and closes.
 */
using SolnoLor.Common.Extensions.Attributes;
using System.Windows.Input;
using SolnoLor.Common.Messages;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Platform;
using SolnoLor.Entities.Validation;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.Bill
{
	public class BillRequisitesViewModel : BusyCapableViewModel
	{
		/// <summary>
		/// Two Cyrillic or Latin letters or digits, an optional whitespace, two more, another
		/// optional whitespace, then exactly six digits; both "45 07 123456" and "4507123456"
		/// match.
		/// </summary>
		const string NUMBER_SERIES_VALID_PATTERN = "^[А-Яа-яёЁA-Za-z0-9]{2}\\s?[А-Яа-яёЁA-Za-z0-9]{2}\\s?\\d{6}$";

		MvxCommand _goToBillCommand;
		private BillRequisitesState _type;
		private string _value;
		private string _idNum;

		private string _inn;
		private string _snils;
		private string _passport;

		private bool _hasValidate;
		public override string PageTitle => StringResources.BillRequisites_DataOfThePayer;

		public bool IsInnVisible { get; set; }

		public bool IsSnilsVisible { get; set; }

		public bool IsPassportVisible { get; set; }

        /// <summary>
        /// The setter runs Validate() on every assignment before raising the change notification;
        /// the Snils and Passport setters do not.
        /// </summary>
        [LengthAttribute(12, "ИНН", "")]
		[OnlyDigitsAttribute("ИНН", "поле должно содержать только цифры")]
		public string Inn
		{
			get
			{
				return _inn;
			}

			set
			{
				_inn = value;
				Validate();
				RaisePropertyChanged(() => Inn);
			}
		}

		/// <summary>
		/// Three groups of three digits with optional hyphens after the first two, an optional
		/// whitespace and two final digits, as in "123-456-789 01" or "12345678901"; the (^$)
		/// branch also accepts an empty string.
		/// </summary>
		[RegexAttribute("(^\\d{3}\\-?\\d{3}-?\\d{3}\\s?\\d{2}$)|(^$)", "неверный формат поля", "СНИЛС", false)]
		public string Snils
		{
			get
			{
				return _snils;
			}

			set
			{
				_snils = value;
				RaisePropertyChanged(() => Snils);
			}
		}

		[TrackChanges]
		[RegexAttribute(NUMBER_SERIES_VALID_PATTERN, "неверный формат поля", "Номер паспорта", false)]
		public string Passport
		{
			get
			{
				return _passport;
			}

			set
			{
				_passport = value;
				RaisePropertyChanged(() => Passport);
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}

			set
			{
				_value = value;
				RaisePropertyChanged(() => Value);
			}
		}

		public string IdNum
		{
			get
			{
				return _idNum;
			}

			set
			{
				_idNum = value;
				RaisePropertyChanged(() => IdNum);
			}
		}

		public BillRequisitesState Type
		{
			get
			{
				return _type;
			}

			set
			{
				_type = value;
				RaisePropertyChanged(() => Type);
			}
		}

		public bool HasValidate => Validate(false);

		/// <summary>
		/// Only the codes "20", "21" and "22" are handled; any other code changes nothing, so
		/// Activated acts on whatever Type already holds.
		/// </summary>
		public void Init(string code)
		{
            switch (code)
			{
				case "20":
					Type = BillRequisitesState.Inn;
					Inn = Value;
					IdNum = "21";
					break;
                case "21":
					Type = BillRequisitesState.Passport;
					Passport = Value;
					IdNum = "01";
					break;
                case "22":
					Type = BillRequisitesState.Snils;
					IdNum = "14";
					break;
			}
		}

		/// <summary>
		/// Only the flag for the current Type is set. All three notifications are still raised so
		/// the view re-reads every flag once.
		/// </summary>
		public override void Activated()
		{
			base.Activated();

			switch (Type)
			{
				case BillRequisitesState.Snils:
					IsSnilsVisible = true;
					break;
				case BillRequisitesState.Inn:
					IsInnVisible = true;
					break;
				case BillRequisitesState.Passport:
					IsPassportVisible = true;
					break;
				case BillRequisitesState.None:
					Close(this);
					break;
			}

			RaisePropertyChanged(() => IsSnilsVisible);
			RaisePropertyChanged(() => IsPassportVisible);
			RaisePropertyChanged(() => IsInnVisible);
		}

		string _alertText = "Введите реквизиты для выполнения оплаты";

		public ICommand GoToBillCommand
		{
			get
			{
				_goToBillCommand = this._goToBillCommand ?? new MvxCommand(DoGoToBillCommand);

				return _goToBillCommand;
			}
		}

		/// <summary>
		/// The metrics event is reported on every tap. In each state, a field without a value shows
		/// the prompt alert and stops. A value failing Validate() keeps the screen open. Only a
		/// valid value is published with Type and IdNum before Close.
		/// </summary>
		private void DoGoToBillCommand()
		{
			ReportMetricaEvent(MetrikaEvents.BillRequisitesActivated);

			switch (Type)
			{
				case BillRequisitesState.Snils:
					if (!Snils.HasValue())
					{
						ShowAlert(_alertText);
						break;
					}

					if (Validate())
					{
						var mvxMessenger = Mvx.Resolve<IMvxMessenger>();
						mvxMessenger.Publish(new BillRequisitesLoaded(this)
						{
							Value = Snils,
							Type = Type,
							IdNum = IdNum
						});

						Close(this);
					}
					break;
				case BillRequisitesState.Inn:
					if (!Inn.HasValue())
					{
						ShowAlert(_alertText);
						break;
					}

					if (Validate())
					{
						var mvxMessenger = Mvx.Resolve<IMvxMessenger>();
						mvxMessenger.Publish(new BillRequisitesLoaded(this)
						{
							Value = Inn,
							Type = Type,
							IdNum = IdNum
						});

						Close(this);
					}
					break;
				case BillRequisitesState.Passport:
					if (!Passport.HasValue())
					{
						ShowAlert(_alertText);
						break;
					}

					if (Validate())
					{
						var mvxMessenger = Mvx.Resolve<IMvxMessenger>();
						mvxMessenger.Publish(new BillRequisitesLoaded(this)
						{
							Value = Passport,
							Type = Type,
							IdNum = IdNum
						});

						Close(this);
					}
					break;
				case BillRequisitesState.None:
					break;
			}
		}
	}
}
