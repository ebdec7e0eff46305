/*
 * GET request for the Geps regional statuses, returned as a list of GetRegionStatusResponse.
 */
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Collections.Generic;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsGetRegionStatus : GetRequestBase<List<GetRegionStatusResponse>>
	{

		public GepsGetRegionStatus ()
		{
			// All handlers are cleared first, so the JsonDeserializer on the wildcard type is the
			// only one registered.
			this.Client.ClearHandlers();
			this.Client.AddHandler("*", new JsonDeserializer());
		}

		public override string Url => RequestUrls.Geps.GetGepsRegionalStatus;
	}
}
