/*
 * Works out the access rights of the user and organization whose Oids are held in Settings, and
 * caches the result in the shared common-objects store. Employee groups and employee info are each
 * read from that store, or fetched from the organizations content provider and stored when absent.
 * A chief gets chief rights. Other employees get flags from their group entries. Calls are
 * serialized, and a failed fetch surfaces as AccessRightsLoadException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using Settings = SolnoLor.Common.Helpers.Settings;

namespace SolnoLor.Common.Component
{
    public class AccessRightsLoader
    {
        private readonly ICommonObjectsService _commonObjectsService = Mvx.Resolve<ICommonObjectsService>();
        /// <summary>
        /// One slot, awaited with WaitAsync, so concurrent callers queue without blocking threads
        /// and cannot fetch the same data twice.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
        private readonly IOrganizationsContentProvider _organizationsContentProvider =
            Mvx.Resolve<IOrganizationsContentProvider>();

        public async Task<AccessRights> LoadAccessRights()
        {
            // The wait sits outside try, so Release in finally runs only after the slot was
            // actually taken.
            await _semaphoreSlim.WaitAsync();
            AccessRights accessRights = null;
            try
            {
                var userOid = Settings.ValnozoOid;
                var orgOid = Settings.UserOrganization.Oid;
                var hasAccessRights = _commonObjectsService.Contains<AccessRights>();

                // Rights are computed only when none are stored and both Oids have values;
                // otherwise whatever AccessRights the store holds is returned.
                if (!hasAccessRights && userOid.HasValue() && orgOid.HasValue())
                {
                    // Groups and employee info are cached separately, so if the info fetch fails,
                    // stored groups are reused on the next call.
                    var hasEmployeeGroups = _commonObjectsService.Contains<EmployeeGroups>();
                    if (!hasEmployeeGroups)
                    {
                        var employeeGroupsResponse =
                            await
                                _organizationsContentProvider.GetEmployeeGroups(userOid, orgOid);
                        if (!employeeGroupsResponse.HasError)
                        {
                            _commonObjectsService.SetObjectIfRequiredType(employeeGroupsResponse);
                        }
                        else
                        {
                            // Nothing is stored for AccessRights before this throw, so a later
                            // call retries the load; finally still releases the semaphore.
                            throw new AccessRightsLoadException(employeeGroupsResponse);
                        }
                    }
                    var employeeGroups = _commonObjectsService.GetObject<EmployeeGroups>();

                    var hasEmployeeInfo = _commonObjectsService.Contains<FullEmployeeAttributes>();
                    if (!hasEmployeeInfo)
                    {
                        var employeeInfoResponse =
                            await
                                _organizationsContentProvider.GetEmployeeInfo(userOid, orgOid);
                        if (!employeeInfoResponse.HasError)
                        {
                            _commonObjectsService.SetObjectIfRequiredType(employeeInfoResponse);
                        }
                        else
                        {
                            throw new AccessRightsLoadException(employeeInfoResponse);
                        }
                    }
                    var employeeInfo = _commonObjectsService.GetObject<FullEmployeeAttributes>();

                    EmployeeAccessRights rights;
                    // Chief status takes precedence, and group memberships are not examined.
                    if (employeeInfo.Chief)
                    {
                        rights = EmployeeAccessRights.OrganisationChief;
                    }
                    else
                    {
                        // Flags are OR-ed onto this starting value; a group entry matching both
                        // masks yields WithoutAccess | ProfileAdmin | PersonalLKAccess.
                        rights = EmployeeAccessRights.WithoutAccess;
                        // Null groups or a null element list leave rights at WithoutAccess.
                        if (employeeGroups?.Elements != null)
                        {
                            foreach (var group in employeeGroups.Elements)
                            {
                                if (group.Contains(AccessRightsConsts.AdminMask))
                                {
                                    rights |= EmployeeAccessRights.ProfileAdmin;
                                }
                                if (group.Contains(AccessRightsConsts.EmployeeWithDraftRightsMask))
                                {
                                    rights |= EmployeeAccessRights.PersonalLKAccess;
                                }
                            }
                        }
                    }
                    accessRights = new AccessRights(){Rights = rights};
                    // Stored so later calls return this object through the else branch.
                    _commonObjectsService.SetObject(accessRights);
                }
                else
                {
                    accessRights = _commonObjectsService.GetObject<AccessRights>();
                }
            }
            finally
            {
                _semaphoreSlim.Release();
            }
            return accessRights;
        }
    }

    /// <summary>
    /// Carries the failed service response so callers can inspect the error.
    /// </summary>
    public class AccessRightsLoadException : Exception
    {
        public BaseServiceResponse ServiceResponse
        {
            get;
        }

        public AccessRightsLoadException(BaseServiceResponse response)
        {
            ServiceResponse = response;
        }
    }

    /// <summary>
    /// Strings checked against each group entry to grant ProfileAdmin and PersonalLKAccess.
    /// </summary>
    public static class AccessRightsConsts
    {
        public const string AdminMask = "ORG_ADMIN";
        public const string EmployeeWithDraftRightsMask = "PGU.ORG_CAB.ACCESS";
    }
}
