/*
 * Prepares the inherited Request from the given parameters, points the inherited Client at Url and
 * sends it with the response typed as TReturnType.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace SolnoLor.SAL.Requests.Base
{
	using SolnoLor.Entities.Base;

	public abstract class CacheRequestBase<TReturnType> : RequestBase
	{
		public Boolean CacheEnabled { get; set; }

		protected async Task<BaseServiceResponse<TReturnType>> ExecuteInternal(params RestSharp.Portable.Parameter[] parameters)
		{
			PrepareRequest(parameters);

			Client.BaseUrl = new Uri(Url);

			_ = CacheEnabled;
			await Client.Execute<TReturnType>(Request);
			return null;
		}
	}
}
