/*
 * Shows an address the user typed next to its normalized form and lets the user either confirm it
 * or open a help question. Init stores both addresses and the flags. Confirming publishes the
 * normalized address and the no-flat flag through the messenger, unless the from-GEPS flag is set,
 * and then asks for back navigation with a hint naming AddressEditViewModel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;


namespace SolnoLor.Common.ViewModels.Profile
{
    public sealed class NormalizationConfirmViewModel : BusyCapableViewModel
    {
		private MvxCommand _goToFaqCommand;
        private bool _noFlat;
        private MvxCommand _confirmCommand;
        private bool _isFromGeps;
        private string _manualAddress;
        private string _normalizedAddress;
        private bool _isNewGepsAddress;
        /// <summary>
        /// Resolved from the Mvx container only on the first Value access, which happens when a
        /// confirm publishes.
        /// </summary>
        private readonly Lazy<IMvxMessenger> _mvxMessenger;

        public NormalizationConfirmViewModel()
        {
			_mvxMessenger = new Lazy<IMvxMessenger>(() => Mvx.Resolve<IMvxMessenger>());
        }

        public override string PageTitle {
			get { return StringResources.NormalizationConfirm_PageTitle; }
        }

        public string ManualAddress {
            get { return _manualAddress; }
        }

        public string NormalizedAddress {
            get { return _normalizedAddress; }
        }

        public ICommand GoToFaqCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                _goToFaqCommand = _goToFaqCommand ?? new MvxCommand(DoGoToFaqCommand);
                return _goToFaqCommand;
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                _confirmCommand = _confirmCommand ?? new MvxCommand(DoConfirmCommand);
                return _confirmCommand;
            }
        }

        private void DoGoToFaqCommand() {
			ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.WeltelinAbout });
        }

        private async void DoConfirmCommand() {
            // When the address came from GEPS, nothing is published and only the navigation below
            // runs.
            if (!_isFromGeps) {
                _mvxMessenger.Value.Publish(new UpdateAddressStringMessage(_normalizedAddress, _noFlat, this));
            } 

            // Runs in both branches, after any publish.
            ChangePresentation(new BackNavigationHint() { ViewModelTypes = new List<Type> { typeof(AddressEditViewModel) } });
        }

		public void Init(string addressManual, string addressNormalized, bool isFromGeps,
			bool isNewGepsAddress, bool noFlat)
        {
            _isFromGeps = isFromGeps;
            _manualAddress = addressManual;
            _normalizedAddress = addressNormalized;
            _noFlat = noFlat;
            // The flag keeps its default false unless isFromGeps is true.
            if (isFromGeps)
            {
				_isNewGepsAddress = isNewGepsAddress;
            }
        }

		public override void Activated()
		{
			base.Activated();
			// Reports the data as loaded at once, because Init already supplied every value the
			// page shows.
			DataLoaded();
		}
    }

}
