/*
 * Builds a DELETE for one order that expects a BaseResponse back. Its URL is fixed at construction
 * from the order id.
 */
using System;
using RestSharp.Portable;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.Base;

namespace SolnoLor.SAL.Requests.Orders
{
  public class OrdersDeleteRequestV2 : DeleteRequestBase<BaseResponse>
  {
    #region Public
    public override string Url { get; }
    
    public OrdersDeleteRequestV2(long orderId)
    {
      Url = string.Format(RequestUrls.Orders.DeleteOrderV2, orderId);
      // Adds an Accept-encoding: identity header, which asks the server not to compress the
      // response. ValidateOnAdd is off for this header.
      Request.Parameters.Add(new Parameter
      {
        Name = "Accept-encoding",
        Value = "identity",
        Type = ParameterType.HttpHeader,
        ValidateOnAdd = false
      });
    }

    /// <summary>
    /// Ties the request to the ORDERS cache mnemonic.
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
