/*
 * Business override of common-object storage that unwraps four known response wrapper types and
 * stores their Data payload instead of the wrapper. Any other value goes to the base handling.
 */
using SolnoLor.Common.Implementation;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.Implementation
{
	public class CommonObjectService_Business : CommonObjectsService
	{
		public override void SetObjectIfRequiredType<T>(T value) 
		{
			// The `as` cast yields null for other types, so each check falls through in turn and
			// the first match returns.
			var groups = value as SolnoLor.Entities.Base.BaseServiceResponse<EmployeeGroups>;
			if (groups != null) 
			{
				SetObject(groups.Data);
				return;
			}

			var fullAttributes = value as SolnoLor.Entities.Base.BaseServiceResponse<FullEmployeeAttributes>;
			if (fullAttributes != null) 
			{
				SetObject(fullAttributes.Data);
				return;
			}

			var employeeAttributes = value as SolnoLor.Entities.Base.BaseServiceResponse<EmployeeAttributes>;
			if (employeeAttributes != null) 
			{
				SetObject(employeeAttributes.Data);
				return;
			}

			var userOrgsListResponse = value as SolnoLor.Entities.Base.BaseServiceResponse<UserOrgsListResponse>;
			if (userOrgsListResponse != null) 
			{
				SetObject(userOrgsListResponse.Data);
				return;
			}

			base.SetObjectIfRequiredType(value);
		}
	}
}
