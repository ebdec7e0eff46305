/*
 * Adds nothing to BaseResponse and serves as its own named response type.
 */
namespace SolnoLor.Entities.Orders
{
    using SolnoLor.Entities.Base;

    public class ThirdPartyOrderResponse : BaseResponse
    {
    }
}
