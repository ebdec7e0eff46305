/*
 * Untyped GET to the health path under the base URL.
 */
using RestSharp.Portable;
using RestSharp.Portable.Deserializers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
	public class InformerHealthRequest : GetRequestBase
    {

        protected override void PrepareRequest(params Parameter[] parameters)
        {
            // Base preparation runs first, then JSON is registered for text/plain, so a plain-text
            // body is still parsed as JSON.
            base.PrepareRequest(parameters);

            this.Client.AddHandler("text/plain", new JsonDeserializer());
        }

        public override string Url
        {
            // The base URL followed by "health/", so the base must end in a slash.
            get { return string.Format("{0}health/", RequestUrls.BaseGuUrl); }
        }


    }
}
