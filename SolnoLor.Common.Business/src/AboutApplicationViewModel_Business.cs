/*
 * Business variant of the about screen. It adds a business-specific official-app text. Each of the
 * three document actions first reports an AboutScreenOpen metrics event with its own parameter. It
 * then opens HtmlDisplayViewModel with a business HTML body and a shared header string.
 */
using SolnoLor.Common.ViewModels;
using MvvmCross.Core.ViewModels;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels
{
    public class AboutApplicationViewModel_Business : AboutApplicationViewModel
    {
        public string AboutApplicationOfficialAppText
        {
            get
            {
                return StringResources_Business.AboutApplication_OfficialAppText;
            }
        }


        public override void DoShowLicenseAgreement()
        {
            ReportMetricaEvent(MetrikaEvents.AboutScreenOpen, MetrikaEvents.Params.LicenseAgreement, MetrikaEvents.Params.Screen);

            // The anonymous object's text and header properties are the navigation parameters for
            // HtmlDisplayViewModel; the two other actions below follow the same
            // report-then-navigate order with different bodies.
            ShowViewModel<HtmlDisplayViewModel>(new
            {
                text = StringResources_Business.LicenseAgreementBody,
                header = StringResources.LicenseAgreement
            });
        }

        public override void DoShowPrivacyTerms()
        {
            ReportMetricaEvent(MetrikaEvents.AboutScreenOpen, MetrikaEvents.Params.PrivacyPolicy, MetrikaEvents.Params.Screen);

            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources_Business.PrivatePolicyBody, header = StringResources.ConfidentialityPolitic});
        }

        public override void DoShowUsageTerms()
        {
            ReportMetricaEvent(MetrikaEvents.AboutScreenOpen, MetrikaEvents.Params.AboutRegistration, MetrikaEvents.Params.Screen);

            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources_Business.RegistrationUsageTerms, header = StringResources.UsageTerms2 });
        }
    }
}
