/*
 * Business login screen that keeps the base login behaviour and changes only the register action:
 * it reports a registration-start metrics event, then opens RegistrationViewModel with its start
 * animation flag set.
 */
using SolnoLor.Common.ViewModels;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels
{
    public class LoginViewModel_Business : LoginViewModel
    {
        public LoginViewModel_Business(ISupportContentProvider contentProvider) : base(contentProvider)
        {
        }

        protected override void DoShowRegisterFormCommand()
        {
            ReportMetricaEvent(MetrikaEvents.RegistrationScreenOpen, MetrikaEvents.Params.Start, MetrikaEvents.Params.From);

            ShowViewModel<RegistrationViewModel>(new { startRegistrationAnimate = true });
        }
    }
}
