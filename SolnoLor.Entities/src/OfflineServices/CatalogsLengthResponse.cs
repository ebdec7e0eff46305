/*
 * Catalogs length response that adds no members beyond BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.OfflineServices
{
    public class CatalogsLengthResponse : BaseResponse
    {
    }
}
