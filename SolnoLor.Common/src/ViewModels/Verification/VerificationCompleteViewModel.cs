/*
 * Final verification screen. Closing it, through the close command or the back action, sends a
 * BackNavigationHint to the presenter that lists five view model types.
 */
namespace SolnoLor.Common.ViewModels.Verification
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;

    using Base;
    using CustomServices;
    using Geps;
    using Helpers;
    using Hints;
    using MvvmCross.Core.ViewModels;
    using Profile;

    public class VerificationCompleteViewModel : BusyCapableViewModel
    {
        private MvxCommand _closeCommand;

        public override string PageTitle => StringResources.VerificationData;

        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public ICommand CloseCommand => this._closeCommand ?? (this._closeCommand = new MvxCommand(this.DoCloseCommand));

        protected override void DoGoBackCommand()
        {
            // Back is routed through the same close logic, so both ways of leaving the screen
            // behave the same.
            this.DoCloseCommand();
        }

        private void DoCloseCommand()
        {
            this.ChangePresentation(new BackNavigationHint()
            {
                ViewModelTypes = new List<Type>
                {
                    typeof(ProfileViewModel),
                    typeof(AutoVerificationViewModel),
                    typeof(ServicesViewModel),
                    typeof(DebtsViewModel),
                    typeof(GepsListViewModel)
                }
            });
        }
    }
}
