using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.ViewModels
{
    public class FirstUsageTutorialViewModel : BusyCapableViewModel
    {
        #region vars

        private MvxCommand _loginCommand;

        public ICommand LoginCommand
        {
            get
            {
                // Built on first access, so the binding gets the same command instance on each
                // read.
                _loginCommand = _loginCommand ?? new MvxCommand(DoLoginCommand);
                return _loginCommand;
            }
        }

        #endregion

        #region methods

        private void DoLoginCommand()
        {
            // переход в логин
            ShowViewModel<LoginViewModel>();
            // Closing after showing login takes the tutorial off the back stack.
            Close(this);
        }

        #endregion

        public override void Activated()
        {
            base.Activated();
        }
    }
}
