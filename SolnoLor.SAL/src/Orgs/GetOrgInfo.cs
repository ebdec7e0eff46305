/*
 * Builds a GET for organisation details. The constructor chooses once between a branch-level URL
 * and an org-level URL.
 */
using SolnoLor.Utilities;
using System.Net.Http;
using RestSharp.Portable;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class GetOrgInfo : GetValnozoRequestBase<OrgDetails>
  {
    #region Constructors
    public GetOrgInfo(string orgOid, string branchId)
    {
      // When branchId.HasValue() is true, the branch format is used with both ids; otherwise only
      // orgOid goes into the org format.
      if (branchId.HasValue())
      {
        Url = string.Format(RequestUrls.Organisations.OrgInfoBranch, orgOid, branchId);
      }
      else
      {
        Url = string.Format(RequestUrls.Organisations.OrgInfo, orgOid);
      }
    }
    #endregion

    #region Public
    public override string Url { get; }
    #endregion
  }
}
