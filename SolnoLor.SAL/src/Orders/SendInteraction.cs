/*
 * POST of an interaction, addressed as the orders URL plus a resource, returning BaseResponse.
 */
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class SendInteraction : PostRequestBase<SolnoLor.Entities.Base.BaseResponse>
	{
		public override string Url
		{
			get { return RequestUrls.Orders.ApiLkV1Orders; }
		}

		public override string Resource
		{
            get { return RequestUrls.Orders.SendInteractionResource; }
		}

        public SendInteraction()
        {
            // JSON is keyed by the empty content-type string here, as in the custom-service
            // requests.
            Client.AddHandler("", new RestSharp.Portable.Deserializers.JsonDeserializer());
        }
	}
}
