/*
 * Base for GET requests on the bearer-token path, with an empty resource. After the base
 * preparation it adds no-cache headers, so stored responses are not reused.
 */
using RestSharp.Portable;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Base
{
	public abstract class GetValnozoRequestBase<TReturnType> : ValnozoRequestBase<TReturnType>
	{
		public override HttpMethod Method => HttpMethod.Get;

		public override string Resource => string.Empty;

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			base.PrepareRequest(parameters);

			this.Request.AddHeader("Cache-Control", "no-cache");
			this.Request.AddHeader("Pragma", "no-cache");
		}
	}
}
