/*
 * Describes a GET for the list of KND date items. Its URL is the fixed RequestUrls.Knd.Dates
 * value, and the request takes no parameters.
 */
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Collections.Generic;
using SolnoLor.Entities.Cache;

namespace SolnoLor.SAL.Requests.Knd
{
  public class GetKndDatesRequest : GetRequestBase<List<KndDateItemResponse>>
  {
    public override string Url
    {
      get
      {
        return $"{RequestUrls.Knd.Dates}";
      }
    }
  }
 }
