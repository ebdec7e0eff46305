/*
 * GET request for one department's details. It overrides no cache settings.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Catalog;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class GetDepartamentsDetailsRequest : GetRequestBase<GetDepartamentDetailsResponse>
	{
		private string _url;

		public GetDepartamentsDetailsRequest(string departamentCode)
		{
			// Plain concatenation: code "77" gives the DepartmentsV2 URL followed by 77, and a
			// null code leaves just the DepartmentsV2 URL.
			this._url = RequestUrls.Catalog.DepartmentsV2 + departamentCode;
		}

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			// Maps the JSON-with-charset content type to null before the base preparation.
			this.Client.AddHandler("application/json; charset=UTF-8", null);

			base.PrepareRequest(parameters);
		}

		public override string Url => this._url;
	}
}
