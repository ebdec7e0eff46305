/*
 * Shows the closing screen after a survey. Init stores a SplashType, and CorrespondingText,
 * PageTitle and the close command read that stored type. Only the three survey types have text, a
 * title and a close action; for any other type the text and title are empty and closing does
 * nothing. UnauthorizedHostViewModel adds nothing to its base class.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Utilities.TargetPlatform;
using Platform = SolnoLor.Utilities.TargetPlatform.Platform;

namespace SolnoLor.Common.ViewModels
{
    public class SplashScreenViewModel : BusyCapableViewModel
    {
        public SplashType SplashType { get; private set; }

        public SplashScreenViewModel()
        {
            // Back navigation is disabled on every platform other than WinRT.
            if (Mvx.Resolve<ITargetPlatform>().Platform != Platform.WinRT &&
                Mvx.Resolve<ITargetPlatform>().Platform != Platform.WinRT)
            {
                CanGoBack = false;
            }
        }

        public string CorrespondingText
        {
            get
            {
                if (SplashType == SplashType.AfterSurvey)
                {
                    return StringResources.Splash_SurveyText;
                }

                if (SplashType == SplashType.AfterSurveyError409)
                {
                    return StringResources.Splash_SurveyTextError409;
                }

                if (SplashType == SplashType.AfterSurveyErrorBody409)
                {
                    return StringResources.Splash_SurveyTextErrorBody409;
                }

                // Any type other than the three survey variants yields no text.
                return string.Empty;
            }
        }
        
        public override string PageTitle
        {
            get
            {
                if (SplashType == SplashType.AfterSurvey || SplashType == SplashType.AfterSurveyError409 || SplashType == SplashType.AfterSurveyErrorBody409)
                {
                    return StringResources.Survey_Rate;
                }

                return string.Empty;
            }
        }

        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                _closeCommand = _closeCommand ?? new MvxCommand(DoCloseCommand);
                return _closeCommand;
            }
        }

        /// <summary>
        /// Expected before CorrespondingText, PageTitle or CloseCommand are read; until then
        /// SplashType holds its default value.
        /// </summary>
        public void Init(SplashType type)
        {
            SplashType = type;
        }

        private void DoCloseCommand()
        {
            // Does nothing for types other than the three survey variants, so the screen stays
            // open.
            if (SplashType == SplashType.AfterSurvey || SplashType == SplashType.AfterSurveyError409 || SplashType == SplashType.AfterSurveyErrorBody409)
            {
                // Lists six screen types: order details, the fine, tax and judicial debt details,
                // appointment details and the services list. ChangePresentation passes the hint to
                // the presenter, which decides how to go back using these types.
                var hint = new BackNavigationHint
                {
                    ViewModelTypes = new List<System.Type>
                        {
                            typeof (OrderDetailsViewModel),
                            typeof (GibddFineDetailsViewModel),
                            typeof (TaxDebtDetailsViewModel),
                            typeof (JudicialDebtDetailsViewModel),
                            typeof (AppointmentDetailsViewModel),
                            typeof (ServicesViewModel)
                        }
                };
                ChangePresentation(hint);
            }
        }
    }

    public class UnauthorizedHostViewModel : BusyCapableViewModel
    {
        public UnauthorizedHostViewModel()
        {
        }
    }
}
