/*
 * GET for address suggestions into DaDataSuggestionsResponse. IsAuthorizationRequired returns
 * false, as in the other DaData and Kladr requests.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
	public class DaDataSuggestionsRequest : GetRequestBase<DaDataSuggestionsResponse>
	{
		public override string Url
		{
			get { return RequestUrls.Kladr.DaDataSuggestions; }
		}

        protected override bool IsAuthorizationRequired
        {
            get
            {
                return false;
            }
        }
	}
}
