/*
 * Contracts for runnable requests: each exposes its URL and HTTP method and runs with RestSharp
 * parameters. The generic form wraps a typed body in BaseServiceResponse and adds a cache-only
 * overload.
 */
using System.Net.Http;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.Entities.Base;

namespace SolnoLor.SAL.Requests.Base
{
    public interface IRequest
    {
        string Url { get; }

        HttpMethod Method { get; }

        Task<BaseServiceResponse> Execute(params Parameter[] parameters);
    }

    public interface IRequest<TReturnType>
    {
        string Url { get; }

        HttpMethod Method { get; }

        Task<BaseServiceResponse<TReturnType>> Execute(params Parameter[] parameters);
        Task<BaseServiceResponse<TReturnType>> Execute(bool isFromCacheOnly, params Parameter[] parameters);
    }
}
