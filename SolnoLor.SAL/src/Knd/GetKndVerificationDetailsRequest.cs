/*
 * Builds a GET for KND verification details. The Erpid given to the constructor is stored and
 * formatted into RequestUrls.Knd.Details whenever Url is read, and the response is a list of
 * KndItemNew.
 */
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Collections.Generic;
using SolnoLor.Entities.Cache;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndVerificationDetailsRequest : GetRequestBase<List<KndItemNew>>
  {
    private readonly string Erpid;

    public GetKndVerificationDetailsRequest(string erpid)
    {
      this.Erpid = erpid;
    }

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Knd.Details, Erpid);
      }
    }
  }
}
