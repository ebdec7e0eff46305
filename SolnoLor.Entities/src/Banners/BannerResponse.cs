/*
 * Banner response that adds no members of its own to BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Banners
{
    public class BannerResponse : BaseResponse
    {
    }
}
