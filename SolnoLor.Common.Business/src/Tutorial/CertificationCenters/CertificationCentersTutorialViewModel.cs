/*
 * Exposes only two values for a tutorial screen: its title resource and the certification centers
 * web address from RequestUrls.
 */
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.CertificationCenters
{
    public class CertificationCentersTutorialViewModel : BusyCapableViewModel
    {
        public override string PageTitle => StringResources.CertificationCentersTutorialTitle;

        public string CertificationCentersUrl => RequestUrls.Tutorial.CertificationCentersWeb;
    }
}
