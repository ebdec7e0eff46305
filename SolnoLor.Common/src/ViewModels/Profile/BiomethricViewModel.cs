/*
 * Shows whether the user's biometric data is verified and offers two ways out: an external page
 * opened in the device browser and a support FAQ entry. The status comes in through Init and is
 * announced to the view once it loads.
 */
namespace SolnoLor.Common.ViewModels.Profile
{
    using System.Windows.Input;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Plugins.WebBrowser;

    using SolnoLor.Common.ViewModels.Base;
    using SolnoLor.Common.ViewModels.Support;

    public class BiomethricViewModel : BusyCapableViewModel
    {
        private static string EBS_URL = "https://biometrics.example/";

        private MvxCommand _goEbsCommand;
        private MvxCommand _goToFaqCommand;

        public void Init(bool isVerified = false)
        {
            IsVerified = isVerified;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            DataLoaded();

            // IsVerified raises no change of its own, so it is raised after load for bindings to
            // pick up the value set in Init.
            RaisePropertyChanged(() => IsVerified);
        }

        public override string PageTitle => StringResources.BiomethricData;

        public bool IsVerified { get; private set; }

        public ICommand GoEbsCommand => _goEbsCommand = _goEbsCommand ?? new MvxCommand(DoGoEbsCommand);

        public ICommand GoToFaqCommand => _goToFaqCommand = _goToFaqCommand ?? new MvxCommand(DoGoToFaqCommand);

        private void DoGoEbsCommand()
        {
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(EBS_URL);
        }

        private void DoGoToFaqCommand()
        {
            ShowViewModel<SupportQuestionDetailsViewModel>(new {code = HardFaqLinks.BioMethric});
        }
    }
}
