using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    /// <summary>
    /// Reads the profile configuration from the VALNOZO host.
    /// </summary>
    public class ProfileConfigRequest : GetValnozoRequestBase<ProfileConfig>
    {
        public override string Url => RequestUrls.BaseValnozo;
        public override string Resource => RequestUrls.Profile.ConfigResource;
    }
}
