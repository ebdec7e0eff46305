/*
 * Sends a GET on the VALNOZO host to read the SNILS check state.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
    public class CheckSnilsRequest : GetValnozoRequestBase<SnilsState>
    {
        public override string Url => RequestUrls.Profile.CheckSnils;
    }
}
