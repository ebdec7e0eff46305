/*
 * Builds a GET request for one item's signature check by writing the item id into the address
 * template and reading the reply as SignVerifyResponse.
 */
using SolnoLor.Entities.KND;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.Cache;

namespace SolnoLor.SAL.Requests.Knd
{
  /// <summary>
  /// Reads the signature check for one item.
  /// </summary>
  public class GetSignVerifyRequest : GetRequestBase<SignVerifyResponse>
  {
    private readonly string itemId;

    public GetSignVerifyRequest(string itemId)
    {
      this.itemId = itemId;
    }

    public override string Url
    {
      get
      {
        // A null item id is formatted as an empty string, which leaves that part of the address
        // blank.
        return string.Format(RequestUrls.Knd.SingVerify, itemId);
      }
    }
  }
 }
