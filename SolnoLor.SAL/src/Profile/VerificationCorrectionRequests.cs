/*
 * Sends a POST that asks for a verification correction through the PersonalData URL and reads the
 * verification result.
 */
using SolnoLor.Entities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class VerificationCorrectionRequests : PostValnozoRequestBase<PersonalDataVerificationResult>
    {
        public VerificationCorrectionRequests()
        {
            // The client ignores the response status code, so a rejected correction still comes
            // back as a response.
            Client.IgnoreResponseStatusCode = true;
        }

        public override string Url => RequestUrls.Profile.PersonalData;
        public override string Resource => RequestUrls.Profile.VerificationCorrectionResource;
    }
}
