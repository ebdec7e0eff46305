/*
 * GET of the same pay-informer URL as the common fetch, but into InformerShortResponse and without
 * its cache overrides.
 */
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class InformersShortFetchRequest : GetRequestBase<InformerShortResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.PayInformer; }
		}
	}
}
