/*
 * Gibdd informer read result that adds no members beyond BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Informers
{
    public class GibddInformerReadResult : BaseResponse
    {
    }
}
