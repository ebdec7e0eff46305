/*
 * Builds and sends address lookup requests, and keeps no state between calls. Each method creates
 * a new request object, wraps its inputs as parameters and awaits that request's Execute,
 * returning the typed response unchanged. Inputs take three shapes: a query-string or URL-segment
 * Parameter, a JsonParameter filled through AddEntry, and an optional region cookie. Because
 * nothing is shared, the methods can be called in any order.
 */
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.ContentProviders.Kladr
{
	public class KladrContentProvider : BaseContentProvider, IKladrContentProvider
	{
		/// <summary>
		/// Sends the text as query-string parameter q. When regionId passes HasValue, it also sends
		/// the cookie userSelectedRegion, which is passed to Execute ahead of q. For example, query
		/// "Main St 5" with regionId "12" sends q=Main St 5 plus userSelectedRegion=12, and a
		/// regionId that fails HasValue sends only q.
		/// </summary>
		public async Task<BaseServiceResponse<DaDataSuggestionsResponse>> DaDataSuggestionByQuery (string query, string regionId = null)
		{
			var request = new DaDataSuggestionsRequest();

			var param = new Parameter
			{
				Type = ParameterType.QueryString,
				Name = "q",
				Value = query
			};

			// Both branches send the same q parameter and differ only in the cookie, so a change
			// to the query parameter must be made in both Execute calls.
			if (regionId.HasValue()) {

				var region = new Parameter
				{
					Type = ParameterType.Cookie,
					Value = regionId,
					Name = "userSelectedRegion"
				};

				return await request.Execute(region, param);
			}
			return await request.Execute(param);
		}

		/// <summary>
		/// The WELTELIN code is placed into the URL path, not the query string.
		/// </summary>
		public async Task<BaseServiceResponse<DaDataDetails>> DaDataDetails (string weltelinCode)
		{
			var request = new DaDataDetailsRequest ();

			var param = new Parameter {
				Type = ParameterType.UrlSegment,
				Name = "weltelin_code",
				Value = weltelinCode
			};
			return await request.Execute (param);
		}

		/// <summary>
		/// Uses the same parameter shape as DaDataSuggestionByQuery, q plus an optional region
		/// cookie, but goes through DaDataNormilizeRequest and returns a single DaDataDetails
		/// rather than a suggestions response.
		/// </summary>
		public async Task<BaseServiceResponse<DaDataDetails>> DaDataNormalize (string query, string regionId = null)
		{
			var request = new DaDataNormilizeRequest ();

			var param = new Parameter {
				Type = ParameterType.QueryString,
				Name = "q",
				Value = query
			};

			if (regionId.HasValue()) {

				var region = new Parameter
				{
					Type = ParameterType.Cookie,
					Value = regionId,
					Name = "userSelectedRegion"
				};

				return await request.Execute(region, param);
			}
			return await request.Execute (param);
		}

		/// <summary>
		/// The address goes in as the JSON entry query, not as q in the query string. The region
		/// cookie is added the same way as in the DaData methods when regionId passes HasValue.
		/// </summary>
		public async Task<BaseServiceResponse<FindWeltelinAddressResponse>> WeltelinGetByQueryString (string address, string regionId = null)
		{
			var request = new KladrFindWELTELINAddress ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("query", address);

			if (regionId.HasValue()) { 
				
				var region = new Parameter
				{
					Type = ParameterType.Cookie,
					Value = regionId,
					Name = "userSelectedRegion"
				};

				return await request.Execute(region, jsonParameter);
			}
			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// Sends the code as the single JSON entry weltelinCode, and no region cookie is ever sent
		/// here.
		/// </summary>
		public async Task<BaseServiceResponse<GetWeltelinInfoResponse>> WeltelinInfoByStringCode (string code)
		{
			var request = new KladrGetWELTELINInfo ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("weltelinCode", code);

			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// Sends the code as the single JSON entry code, with no region cookie.
		/// </summary>
		public async Task<BaseServiceResponse<GetInfoResponse>> GetInfo (string code)
		{
			var request = new GetInfoRequests ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("code", code);

			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// Sends only a name filter, while the List*ByCode methods below also send parentCode to
		/// narrow the results to one parent entry.
		/// </summary>
		public async Task<BaseServiceResponse<KladrResponse>> ListRegions(string name)
		{
			var request = new ListRegionsRequests ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("name", name);

			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// AddEntry is called for both name and parentCode whatever their values, with no HasValue
		/// check like the one used for regionId.
		/// </summary>
		public async Task<BaseServiceResponse<KladrResponse>> ListDistrictsByCode(string name, string parentCode)
		{
			var request = new ListDistrictsByCodeRequests ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("name", name);

			jsonParameter.AddEntry("parentCode", parentCode);

			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// Same two entries as ListDistrictsByCode, name and parentCode; only the request type
		/// differs.
		/// </summary>
		public async Task<BaseServiceResponse<KladrResponse>> ListCitiesByCode(string name, string parentCode)
		{
			var request = new ListCitiesByCodeRequests ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("name", name);

			jsonParameter.AddEntry("parentCode", parentCode);

			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// Same name and parentCode entries as the other List*ByCode methods, sent through
		/// ListTownsByCodeRequests.
		/// </summary>
		public async Task<BaseServiceResponse<KladrResponse>> ListTownsByCode(string name, string parentCode)
		{
			var request = new ListTownsByCodeRequests ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("name", name);

			jsonParameter.AddEntry("parentCode", parentCode);

			return await request.Execute (jsonParameter);
		}

		/// <summary>
		/// Same name and parentCode entries, sent through ListStreetsByCodeRequests.
		/// </summary>
		public async Task<BaseServiceResponse<KladrResponse>> ListStreetsByCode(string name, string parentCode)
		{
			var request = new ListStreetsByCodeRequests ();

			var jsonParameter = new JsonParameter();

			jsonParameter.AddEntry("name", name);

			jsonParameter.AddEntry("parentCode", parentCode);

			return await request.Execute (jsonParameter);
		}
	}
}
