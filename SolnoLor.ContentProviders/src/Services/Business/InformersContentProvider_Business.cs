/*
 * Fetches a business informer by code, adding the system, request-instance segments and the
 * session's user id as cookie "u". It reports a request metric, then a success or failure metric,
 * and passes a derived result code and error code to LogInformerResult before returning the
 * response unchanged.
 */
using RestSharp.Portable;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Informers;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.ContentProviders.Services.Business
{
	public class InformersContentProvider_Business : InformersContentProvider
	{
		/// <summary>
		/// Include cookie "u" with UserId
		/// </summary>
		public override async Task< BaseServiceResponse< TType > > GetInformerV2< TType>( string mnemonic, bool forceUpdate = false )
		{
			mnemonic = mnemonic.ToLower();
			var request = new InformersV2FetchRequest< TType >() { ForceCacheUpdate = forceUpdate };

			mnemonic = mnemonic.ToLower();

			var codeParameter = new Parameter() { Name = "code", Value = mnemonic, Type = ParameterType.QueryString };
			Metrica.ReportEvent( string.Format( CommonMetricaConsts.InformerGibddRequest, mnemonic ) );

			var systemGetParameter = new Parameter() { Name = "system", Value = "MOB_UL", Type = ParameterType.UrlSegment };
			var instanceParameter = new Parameter() { Name = "requestInstance", Value = "MOBILE_INF_BUSINESS", Type = ParameterType.UrlSegment };
			var userIdCookieParameter = new UserIdCookieParameter( Session.Instance.UserId );

			var result = await request.Execute( codeParameter, systemGetParameter, instanceParameter, userIdCookieParameter );

			if ( result.HasError )
			{
				Metrica.ReportEvent( CommonMetricaConsts.InformerGibddRequestFail.F( mnemonic ) );
			}
			else
			{
				Metrica.ReportEvent( CommonMetricaConsts.InformerGibddRequestSuccess.F( mnemonic ) );
			}

			// Result code is 0 for a clean fresh response, -1 when data came from local cache (no
			// error code is read then), and 1 when an error code was found.
			var resultCode = 0;
			string resultCodeSpecified = string.Empty;
			if ( result.Data != null && result.Data.IsFromLocalCache )
			{
				resultCode = -1;
			}
			else
			{
				// The innermost error wins: inner content error first, then the data's error, then
				// the request's own error.
				if ( result.Data?.InnerContent?.HasError == true )
				{
					resultCodeSpecified = result.Data.InnerContent.Error.Code;
				}
				else if ( result.Data?.HasError == true )
				{
					resultCodeSpecified = result.Data.Error.Code;
				}
				else if ( result.HasError )
				{
					resultCodeSpecified = result.Error.Code;
				}
			}

			if ( resultCodeSpecified.HasValue() )
			{
				resultCode = 1;
			}

			LogInformerResult( mnemonic, resultCode, resultCodeSpecified );

			return result;
		}
	}

	/// <summary>
	/// Carries the user id as a cookie named "u".
	/// </summary>
	public class UserIdCookieParameter : Parameter
	{
		public UserIdCookieParameter( string userId )
		{
			Type = ParameterType.Cookie;
			Value = userId;
			Name = "u";
		}
	}
}
