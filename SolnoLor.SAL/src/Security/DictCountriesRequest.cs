/*
 * Describes a GET through the Valnozo GET base of the countries dictionary, read as
 * DictCountriesResponse.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
	public class DictCountriesRequest : GetValnozoRequestBase<DictCountriesResponse>
	{
		public override string Url { get { return RequestUrls.Valnozo.DictCountries; } }
	}
}
