/*
 * Fixes the HTTP method to DELETE and the resource path to empty for two request bases, one with a
 * typed BaseResponse result and one without, each also offering an overridable ETag.
 */
namespace SolnoLor.SAL.Requests.Base
{
	using System.Net.Http;

	using SolnoLor.Entities.Base;

	public abstract class DeleteValnozoRequestBase<TReturnType>: ValnozoRequestBase<TReturnType> where TReturnType:BaseResponse, new()
	{
		public override HttpMethod Method
		{
			get { return HttpMethod.Delete; }
		}

		public override string Resource
		{
			// RequestBase builds its RestRequest with this empty resource and sets Url as the
			// client's base address, so a delete goes to Url itself.
			get { return string.Empty; }
		}

		protected virtual string ETag { get; set; }
	}

	public abstract class DeleteValnozoRequestBase:ValnozoRequestBase
	{
		public override HttpMethod Method
		{
			get { return HttpMethod.Delete; }
		}

		public override string Resource
		{
			get { return string.Empty; }
		}

		protected virtual string ETag { get; set; }
	}
}
