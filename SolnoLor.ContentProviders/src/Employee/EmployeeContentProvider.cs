/*
 * Wraps the employee-related server requests of an organisation: listing and filtering employees,
 * creating, updating, deleting and blocking them, and reading or revoking powers of attorney. Each
 * method builds one request object, adds optional parameters only for values that are present, and
 * awaits its Execute. Create, update and blocking responses pass through WithServerErrorMessage,
 * which can replace the error text with the message the server put in the response data.
 */
using RestSharp.Portable;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using System;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.SAL.Requests.Orgs;
using SolnoLor.SAL.Requests.Profile;

namespace SolnoLor.ContentProviders.Employee
{
    public class EmployeeContentProvider : IEmployeeContentProvider
    {
        /// <summary>
        /// Page size and index are always sent, defaulting to 30 and 1, and passing null for either
        /// still adds a parameter whose value is null.
        /// </summary>
        public async Task<BaseServiceResponse<EmployeeList>> GetList(string orgId, string brchId = null, int? page = 1, int? pageSize = 30)
        {
            EmployeeListRequest request = new EmployeeListRequest(orgId);

            var parameters =
                (new[]
                {
                    new Parameter { Name = "pageSize", Value = pageSize, Type = ParameterType.GetOrPost },
                    new Parameter { Name = "pageIndex", Value = page, Type = ParameterType.GetOrPost },
                }).ToList();

            // The branch filter is appended only when brchId has a value, so otherwise the request
            // carries no brhOid parameter.
            if (brchId.HasValue())
            {
                var branchParameter = new Parameter { Name = "brhOid", Value = brchId, Type = ParameterType.GetOrPost };
                parameters.Add(branchParameter);
            }
            return await request.Execute(false, parameters.ToArray());
        }

        public async Task<BaseServiceResponse<EmployeeList>> GetFilteredList(string orgId, string brchId = null, string lastname = null, string firstname = null, string middlename = null)
        {
            FilteredEmplListRequest request = new FilteredEmplListRequest(orgId);            
            
            // Each name part and the branch become a parameter only when present, and with none
            // given the request is executed with an empty parameter array.
            var parameters = new System.Collections.Generic.List<Parameter>();

            if (lastname.HasValue())
            {
                parameters.Add(new Parameter { Name = "lastname", Value = lastname, Type = ParameterType.GetOrPost });
            }

            if (firstname.HasValue())
            {
                parameters.Add(new Parameter { Name = "firstname", Value = firstname, Type = ParameterType.GetOrPost });
            }

            if (middlename.HasValue())
            {
                parameters.Add(new Parameter { Name = "middlename", Value = middlename, Type = ParameterType.GetOrPost });
            }

            if (brchId.HasValue())
            {
                var branchParameter = new Parameter { Name = "brhOid", Value = brchId, Type = ParameterType.GetOrPost };
                parameters.Add(branchParameter);            
            }    

            return await request.Execute(false, parameters.ToArray());
        }

        /// <summary>
        /// Power-of-attorney lookup and revoke, like delete, send no extra parameters, so
        /// everything the request needs goes through its constructor.
        /// </summary>
        public async Task<BaseServiceResponse<PowerOfAttorneyDataList>> GetPowerOfAttorneyList(string employeeOid)
        {
            PowerOfAttorneyRequest request = new PowerOfAttorneyRequest(employeeOid);

            return await request.Execute();
        }

        public async Task<BaseServiceResponse> DeleteEmployee(string orgOid, string employeeOid)
        {
            DeleteEmployeeRequest request = new DeleteEmployeeRequest(orgOid, employeeOid);

            return await request.Execute();
        }

        /// <summary>
        /// The response is post-processed so that a matching validation failure carries the
        /// server's own message back to the caller.
        /// </summary>
        public async Task<BaseServiceResponse<EmployeeAttributes>> ChangeBlockingStatus(string orgOid, EmployeeAttributes employee, bool newBlockingStatus)
        {
            ChangeBlockingStatusRequest request = new ChangeBlockingStatusRequest(orgOid, employee, newBlockingStatus);

            var response = await request.Execute();

            return this.WithServerErrorMessage(response);
        }

        public async Task<BaseServiceResponse> RevokePowerOfAttorney(string employeeOid)
        {
            RevokePowerOfAttorneyRequest request = new RevokePowerOfAttorneyRequest(employeeOid);

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<EmployeeAttributes>> CreateEmployee(string orgOid, string email, string firstName, string lastName, string middleName, string snils, bool authorityGrant, string branchId)
        {
            // A null middleName or snils is sent as an empty string, while the other arguments,
            // including branchId, are passed through unchanged.
            CreateEmployeeRequest request = new CreateEmployeeRequest(orgOid, email, firstName, lastName, middleName ?? string.Empty, snils ?? string.Empty, authorityGrant, branchId);

            var response = await request.Execute();

            return this.WithServerErrorMessage(response);
        }

        public async Task<BaseServiceResponse<EmployeeAttributes>> UpdateEmployee(string orgOid, EmployeeAttributes employee)
        {
            UpdateEmployeeRequest request = new UpdateEmployeeRequest(orgOid, employee);

            var response = await request.Execute();

            return this.WithServerErrorMessage(response);
        }

        /// <summary>
        /// Mutates and returns the same response instance, so responses without an error, or with
        /// an error that does not match the condition below, come back untouched.
        /// </summary>
        private BaseServiceResponse<T> WithServerErrorMessage<T>(BaseServiceResponse<T> requestResult)
            where T : IErrorCode, IErrorMessage
        {
            if (requestResult.HasError)
            {
                // The rewrite applies only to a 400 error whose data code contains the validation marker.
                if (requestResult.Error.Code.Equals("400") && requestResult.Data?.Code != null && requestResult.Data.Code.Contains("VALNOZO"))
                {
                    if (requestResult.Data?.Message != null && requestResult.Data?.Code != null)
                    {
                        // Clearing ErrorMessage and copying Data.Message into Message leaves
                        // Message holding the server's validation text, with the title set to a
                        // fixed "Ошибка".
                        requestResult.Error.ErrorMessage = null;
                        requestResult.Error.Message = requestResult.Data.Message;
                        requestResult.Error.Title = "Ошибка";
                    }
                }
            }
            return requestResult;
        }
    }
}
