/*
 * Base for POST requests on the bearer-token path, with an empty resource. The result type must
 * derive from BaseResponse and have a parameterless constructor.
 */
using SolnoLor.Entities.Base;
using System.Net.Http;

namespace SolnoLor.SAL.Requests.Base
{
	public abstract class PostValnozoRequestBase<TReturnType> : ValnozoRequestBase<TReturnType>
		where TReturnType : BaseResponse, new()
	{
		public override HttpMethod Method => HttpMethod.Post;

		public override string Resource => string.Empty;

		protected virtual string ETag { get; set; }
	}
}
