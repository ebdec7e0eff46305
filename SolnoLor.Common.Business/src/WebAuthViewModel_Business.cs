/*
 * Business-app version of the web authorization screen, which overrides only the registration step
 * so that it reports the registration-screen event before navigating.
 */
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Security;

namespace SolnoLor.Common.Business.ViewModels
{
    public class WebAuthViewModel_Business : WebAuthViewModel
    {
        #region Constructor

        /// <summary>
        /// The provider is passed unchanged to the base class, and this subclass keeps no state of
        /// its own.
        /// </summary>
        public WebAuthViewModel_Business(IAuthorizationVALNOZOContentProvider authContentProvider)
            : base(authContentProvider)
        {

        }

        #endregion

        /// <summary>
        /// Overridden to report the registration screen event with the auth and source parameters
        /// before opening registration.
        /// </summary>
        protected override void GoToRegistration()
        {
            ReportMetricaEvent(MetrikaEvents.RegistrationScreenOpen, MetrikaEvents.Params.Auth, MetrikaEvents.Params.From);
            // Opened with no navigation parameters.
            ShowViewModel<RegistrationViewModel>();
        }
    }
}
