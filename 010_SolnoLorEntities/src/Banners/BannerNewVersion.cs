using Newtonsoft.Json;

namespace SolnoLor.Entities.Banners
{
    public class BannerNewVersion
    {
    }
}
