/*
 * GET for a photo into GibddPhotoResponse; only the URL constant from RequestUrls.Informers is
 * overridden.
 */
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class GibddPhotoRequest : GetRequestBase<GibddPhotoResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Informers.GibddPhoto; }
        }
    }
}
