/*
 * Order result documents response adding nothing to BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Orders
{
    public class OrderResultDocumentsResponse : BaseResponse
    {
    }
}
