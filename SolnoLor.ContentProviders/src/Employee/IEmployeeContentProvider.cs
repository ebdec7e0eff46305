/*
 * Reads and changes an organisation's employees: paged or name-filtered lists, power of attorney
 * records, creation, update, deletion and blocking. Each call returns a BaseServiceResponse, typed
 * when data comes back.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.ContentProviders.Employee
{
    public interface IEmployeeContentProvider
    {
        /// <summary>
        /// When only orgId is given, the first page of 30 employees is requested, with no branch
        /// filter.
        /// </summary>
        Task<BaseServiceResponse<EmployeeList>> GetList(string orgId, string brchId = null, int? page = 1, int? pageSize = 30);
        Task<BaseServiceResponse<EmployeeList>> GetFilteredList(string orgId, string brchId = null, string lastname = null, string firstname = null, string middlename = null);
        Task<BaseServiceResponse<PowerOfAttorneyDataList>> GetPowerOfAttorneyList(string employeeOid);
        Task<BaseServiceResponse> DeleteEmployee(string orgOid, string employeeOid);
        Task<BaseServiceResponse<EmployeeAttributes>> ChangeBlockingStatus(string orgOid, EmployeeAttributes employee, bool newBlockingStatus);
        Task<BaseServiceResponse> RevokePowerOfAttorney(string employeeOid);
        Task<BaseServiceResponse<EmployeeAttributes>> CreateEmployee(string orgOid, string email, string firstName, string lastName, string middleName, string snils, bool authorityGrant, string branchId);
        Task<BaseServiceResponse<EmployeeAttributes>> UpdateEmployee(string orgOid, EmployeeAttributes employee);
    }
}
