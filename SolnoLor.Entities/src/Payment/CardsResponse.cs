/*
 * Response that adds loosely typed fieldErrors and operationId values on top of BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Payment
{
    public class CardsResponse : BaseResponse
    {
        [JsonProperty("fieldErrors")] public object FieldErrors { get; set; }

        [JsonProperty("operationId")] public object OperationId { get; set; }
    }
}
