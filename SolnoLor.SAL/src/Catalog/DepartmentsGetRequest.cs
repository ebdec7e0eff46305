/*
 * Obsolete GET request for the department list as ServiceDepartment items. The attribute points
 * callers to GetDepartmentsListRequest, and authorization is marked as not required.
 */
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Collections.Generic;

namespace SolnoLor.SAL.Requests.Catalog
{
	[System.Obsolete("use GetDepartmentsListRequest instead")]
	public class DepartmentsGetRequest : GetRequestBase<List<ServiceDepartment>>
	{
		public override string Url => RequestUrls.Catalog.Departments;
		protected override bool IsAuthorizationRequired => false;
	}
}
