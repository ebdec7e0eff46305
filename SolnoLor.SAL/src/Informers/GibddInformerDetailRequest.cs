/*
 * GET for one detail record into GibddDetailsResponse.
 */
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
	public class GibddInformerDetailRequest : GetRequestBase<GibddDetailsResponse>
	{
		public override string Url
		{
            get
            {
                return RequestUrls.Informers.GibddDetail;
            }
		}

	    public override string Resource
	    {
	        get
	        {
                // A template with an {fkNumber} placeholder; the caller must add a URL-segment
                // parameter of that name before sending.
                return "{fkNumber}";
	        }
	    }
	}
}
