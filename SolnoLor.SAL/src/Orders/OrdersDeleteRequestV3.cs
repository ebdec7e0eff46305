/*
 * Builds a DELETE for one order with no typed response. It uses the same
 * RequestUrls.Orders.DeleteOrderV2 format, fixed at construction.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
  public class OrdersDeleteRequestV3 : DeleteRequestBase
  {
    #region Public
    public override string Url { get; }

    public OrdersDeleteRequestV3(long orderId)
    {
      Url = string.Format(RequestUrls.Orders.DeleteOrderV2, orderId);
      // Asks for an uncompressed response through an identity Accept-encoding header.
      Request.Parameters.Add(new Parameter
      {
        Name = "Accept-encoding",
        Value = "identity",
        Type = ParameterType.HttpHeader,
        ValidateOnAdd = false
      });
    }

    /// <summary>
    /// Uses the ORDERS cache mnemonic.
    /// </summary>
    protected override CacheMnemonic Mnemonic
    {
      get
      {
        return CacheMnemonic.ORDERS;
      }
    }
    #endregion
  }
}
