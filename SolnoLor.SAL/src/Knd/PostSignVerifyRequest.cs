/*
 * Builds a POST for one item's sign verification. The item id fills the RequestUrls.Knd.SingVerify
 * format, and no body is added here.
 */
using System.Net.Http;
using Newtonsoft.Json;
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Knd
{
  public class PostSignVerifyRequest : PostRequestBase
  {
    private readonly string itemId;

    public PostSignVerifyRequest(string itemId)
    {
      this.itemId = itemId;
    }

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Knd.SingVerify, itemId);
      }
    }
  }
}
