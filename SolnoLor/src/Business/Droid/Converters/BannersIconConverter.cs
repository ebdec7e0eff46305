/*
 * Picks a drawable resource id for a banner, with Level taking precedence over Type. Any of the
 * four listed levels settles the icon before the type is looked at. Only a banner whose level is
 * none of them falls through to the type switch, which returns 0 for unlisted types.
 */
using SolnoLor.Entities.Banners;
using SolnoLor.Business.Droid;

namespace SolnoLor.Business.Droid.Converters
{
    public class BannersIconConverter
    {
        public static int GetImageId(Banner banner)
        {
            switch (banner.Level)
            {
                case BanerLevel.Completed:
                    return 2130837641;
                case BanerLevel.Error:
                    return 2130837640;
                case BanerLevel.Info:
                    return 2130837639;
                case BanerLevel.Warning:
                    return 2130837643;
            }

            // For example, a Warning-level GIBDD_DETAILS banner gets the Warning icon, not the
            // GIBDD_DETAILS one.
            switch (banner.Type)
            {
                case BannerType.EGISSO_UPGRADE:
                    return 2130837645;
                case BannerType.EGISSO:
                    return 2130837646;
                case BannerType.ZENDATRA_DETAILS:
                    return 2130837643;
                case BannerType.PROMO_SO:
                    return 2130837638;
                case BannerType.PROMO:
                    return 2130837644;
                case BannerType.GIBDD_DETAILS:
                    return 2130837642;
                case BannerType.BILLING:
                    return 2130837964;
                default:
                    return 0;
            }
        }
    }
}
