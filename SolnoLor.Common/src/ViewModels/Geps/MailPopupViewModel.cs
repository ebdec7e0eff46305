/*
 * Shows a popup with three choices, each exposed as a command that is created lazily; declining or
 * postponing records an agreement status through a geps content provider taken from the MvvmCross
 * container, while accepting only navigates to MailSettingsViewModel and records nothing here.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Geps;
using SolnoLor.Utilities.Helpers;
using System.Windows.Input;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels.Geps
{
    public class MailPopupViewModel : BusyCapableViewModel
    {
        MvxCommand _doNotTurnOnCommand;
        MvxCommand _turnOnCommand;
        MvxCommand _remindLatterCommand;
        public IGepsContentProvider _gepsContentProvider;
        public MailPopupViewModel()
        {
            // The provider is resolved in the constructor, so it must be registered with the
            // container before this view model is created.
            var temp = Mvx.Resolve<IGepsContentProvider>();
            _gepsContentProvider = temp;
        }

        public ICommand DoNotTurnOnCommand
        {
            get
            {
                // The command is built on the first read and reused afterwards, so bindings that
                // read the property repeatedly share one instance.
                _doNotTurnOnCommand = _doNotTurnOnCommand ?? new MvxCommand(DoDoNotTurnOnCommand);
                return _doNotTurnOnCommand;
            }
        }

        public ICommand TurnOnCommand
        {
            get
            {
                _turnOnCommand = _turnOnCommand ?? new MvxCommand(DoTurnOnCommand);
                return _turnOnCommand;
            }
        }

        public ICommand RemindLaterCommand
        {
            get
            {
                _remindLatterCommand = _remindLatterCommand ?? new MvxCommand(DoRemindLatterCommand);
                return _remindLatterCommand;
            }
        }

        void DoRemindLatterCommand()
        {
            _gepsContentProvider.SetAgreementStatus(AgreementStatus.REMIND_LATER, null);
        }
        void DoTurnOnCommand()
        {
            ShowViewModel<MailSettingsViewModel>();
        }

        void DoDoNotTurnOnCommand()
        {
            _gepsContentProvider.SetAgreementStatus(AgreementStatus.DENY_SUBSCRIPTION, null);
        }
        
    }
}
