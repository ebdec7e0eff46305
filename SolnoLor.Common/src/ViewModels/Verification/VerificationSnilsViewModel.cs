/*
 * Verification step that edits and checks the Snils value in a multi-step flow. NavigateToNextStep
 * checks the length and the validation rules, stores the data in settings and asks the content
 * provider to check the value; a returned code can open a popup instead of moving on. Next then
 * opens the following step or, on step 3, sends the verification request. VisibleSnilsPopup is the
 * shared flag that makes closing dismiss the popup instead of leaving the screen.
 */
namespace SolnoLor.Common.ViewModels.Verification
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Threading.Tasks;
	using System.Windows.Input;

	using Base;

	using CustomPlugins;

	using Entities;
	using Entities.DecoratedEntities;

	using Profile;

	using Helpers;

	using MvvmCross.Core.ViewModels;
	using MvvmCross.Platform;

	using SolnoLor.Entities.Extensions;

	public class VerificationSnilsViewModel : VerificationPersonalDataViewModel
	{
		public VerificationSnilsViewModel(ContentProviders.IProfileContentProvider profileContentProvider)
			: base(profileContentProvider)
		{
		}

		private string _initialSnils;

		private volatile bool _initialValueHasBeenSet;
		

		/// <summary>
		/// Invoked with true to show the popup and with false to hide it.
		/// </summary>
		public Action<bool> ShowNotCorrectSnilsPopup;

		public bool VisibleSnilsPopup
		{
			get => _visibleSnilsPopup;
			set
			{
				_visibleSnilsPopup = value;
				this.RaisePropertyChanged(() => this.VisibleSnilsPopup);
				// ProceedVisibleUsingSnils mirrors this flag, so its change is raised here too.
				this.RaisePropertyChanged(() => this.ProceedVisibleUsingSnils);
			}
		}

		public bool ProceedVisibility
		{
			get
			{
				return _proceedVisibility;
			}

			set
			{
				_proceedVisibility = value;
				this.RaisePropertyChanged(() => this.ProceedVisibility);
			}
		}

		public override bool CanProceed
		{
			get
			{
				var data = this.PersonalData;
				if (data == null)
				{
					return false;
				}

				return data.Snils.HasValue();
			}
		}

		public override bool IsDataModified
		{
			get
			{
				// A null result, from missing data or a missing Snils, counts as unmodified; only
				// a real mismatch returns true.
				var snilsResult = this.PersonalData?.Snils?.CompareIgnoreCaseAndTrim(this.TempPersData?.Snils ?? string.Empty);
				return false == snilsResult;
			}
		}

		private bool _visibleSnilsPopup;
		private bool _proceedVisibility;

		protected override bool ValidateInternal(bool showMessageOnError)
		{
			bool isSnilsEmpty = this.PersonalData == null || !this.PersonalData.Snils.HasValue();

			if (this.PersonalData != null)
			{
				var errors = this.GetValidationErrors(this.PersonalData);
				// Only errors on the Snils property matter here; errors on other properties of the
				// same data are ignored.
				var error = errors.FirstOrDefault(x => x.PropertyName == "Snils");
				if (error != null)
				{
					if (showMessageOnError)
					{
						this.OnError(error.Message);
					}

					return false;
				}
			}

			if (isSnilsEmpty && showMessageOnError)
			{
				this.OnError("Все поля на форме должны быть заполнены");
			}

			return isSnilsEmpty == false;
		}

		public bool ProceedVisibleUsingSnils => this.VisibleSnilsPopup;

		/// <summary>
		/// On step 1 proceed shows only for modified data on an unconfirmed profile; later steps
		/// only need a modification.
		/// </summary>
		public bool ProceedVisible => this.IsDataModified && (this.StepNumber != 1 || this.PersonalData.IsConfirmedProfile == false);

		private MvxCommand _restoreAccess;
		public ICommand RestoreAccessCommand => this._restoreAccess ?? (this._restoreAccess = new MvxCommand(this.DoRestoreAccessCommand));

		[SuppressMessage("Gosuslygi", "SC200:Неправильное поведение при нажатии назад", Justification = "Переопределяем логику")]
		public override void DoCloseVerificationCommand()
		{
			if (this.VisibleSnilsPopup)
			{
				this.VisibleSnilsPopup = false;
				this.ShowNotCorrectSnilsPopup(false);
			}
			else
			{
				// Example: on step 1 with an unchanged value the argument is false; on any later
				// step it is true.
				this.DoClose(this.StepNumber != 1 || this.IsDataModified);
			}
		}

		private void DoRestoreAccessCommand()
		{
			// Authorization data is cleared before the recovery login opens, and the app badge is
			// reset when the plugin can be resolved.
			Settings.ClearAuthorizationData();
			ShowViewModel<WebAuthViewModel>(new { isRecovery = true });
			if (Mvx.TryResolve<IBadgePlugin>(out var plugin))
			{
				plugin.Badge = 0;
			}
		}

		public override string PageTitle => StringResources.Snils.ToUpper();

		public override void Activated()
		{
			base.Activated();
			this.UpdateProperties();

			// The initial value is captured only while no non-empty initial value is stored.
			if (this.PersonalData != null && string.IsNullOrEmpty(this._initialSnils))
			{
				this._initialSnils = this.PersonalData.Snils;
				this._initialValueHasBeenSet = true;
			}

			this.DataLoaded();
		}

		public override void Deactivated()
		{
			if (Settings.TempVerificationPersonalData != null
				&& this.PersonalData != null)
			{
				Settings.TempVerificationPersonalData.Snils = this.PersonalData.Snils;
			}
		}

		protected override async Task NavigateToNextStep()
		{
			// A value shorter than 14 characters is rejected with an alert before validation or
			// the server check runs.
			if (this.PersonalData?.Snils.HasValue() == true && this.PersonalData.Snils.Length < 14)
			{
				this.ShowAlert($"{StringResources.Snils}: неверный формат поля");
			}
			else if (this.ValidateInternal(true) && !this.IsBusy)
			{
				Settings.TempVerificationPersonalData = this.PersonalData;

				// When the popup is already showing, the server check is skipped, so a second
				// press moves on despite the earlier code.
				if (!this.VisibleSnilsPopup)
				{
					var resp = await this.ProfileContentProvider.CheckSnils(this.PersonalData.Snils);

					var code = resp?.Data?.Code;
					// Codes 1 and 2 also show the proceed option, code 3 shows the popup without
					// it, and any other code or a missing response continues to Next.
					switch (code)
					{
						case "1":
						case "2":
							this.ProceedVisibility = true;
							this.VisibleSnilsPopup = true;
							this.ShowNotCorrectSnilsPopup(true);
							return;
						case "3":
							this.VisibleSnilsPopup = true;
							this.ShowNotCorrectSnilsPopup(true);
							return;
					}
				}

				await this.Next();
			}
		}

		private async Task Next()
		{
			// Any step number other than 1, 2 or 3 does nothing.
			switch (this.StepNumber)
			{
				case 1:
					this.ShowViewModel<VerificationPassportViewModel>(new
					{ 
						stepNumber = this.StepNumber,
						IsAfterRegistration = this.IsAfterRegistration,
						PersonalDataFilled = this.PersonalDataFilled,
						errorMessage = this.ErrorMessage
					}); 
					break;
				case 2:
					this.ShowViewModel<VerificationPersonalDataViewModel>(new
					{
						stepNumber = this.StepNumber,
						IsAfterRegistration = this.IsAfterRegistration,
						PersonalDataFilled = this.PersonalDataFilled,
						errorMessage = this.ErrorMessage
					});
					break;
				case 3:
					var request = this.PrepareRequest();
					await this.Verification(request);
					break;
			}
		}
	}
}
