/*
 * Picks a banner icon resource id, first by the banner's level and then by its type. For some
 * levels, whether the user is authorized picks between two variants. The method is static and is
 * called directly rather than through a binding.
 */
using SolnoLor.Entities.Banners;

namespace SolnoLor.Client.Droid.Converters
{
    public class BannersIconConverter
    {
        public static int GetImageId(Banner banner, bool authorized)
        {
            // Warning, Success and Error use the authorized flag to pick the image variant.
            // DebtsBanner ignores the flag. Any other level falls through to the type switch.
            switch (banner.Level)
            {
                case BanerLevel.Warning:
                    return authorized ? Resource.Drawable.ic_ico_typebaner_orange : Resource.Drawable.ic_ico_warning_orange_blue;
                case BanerLevel.Success:
                    return authorized ? Resource.Drawable.ic_ico_typebaner_green : Resource.Drawable.ic_ico_warning_green_blue;
                case BanerLevel.Error:
                    return authorized ? Resource.Drawable.ic_ico_typebaner_gray : Resource.Drawable.ic_ico_warning_gray_blue;
                case BanerLevel.DebtsBanner:
                    return Resource.Drawable.ic_ico_typebaner_system_notification;
            }

            // This switch is reached only when the level matched none of the four cases above. For
            // example, a banner with such a level and Type PushNotification gets
            // ic_ico_typebaner_feedsource_feed.
            switch (banner.Type)
            {
                case BannerType.PushNotification:
                    return Resource.Drawable.ic_ico_typebaner_feedsource_feed;
                case BannerType.InfoLayer:
                    return Resource.Drawable.ic_ico_typebaner_system_maintenance;
                // Vs shares its image with the DebtsBanner level.
                case BannerType.Vs:
                    return Resource.Drawable.ic_ico_typebaner_system_notification;
                case BannerType.Ps:
                    return Resource.Drawable.ic_ico_typebaner_feedsource_message;
                case BannerType.HelpInfo:
                    return Resource.Drawable.ic_ico_typebaner_main;
                case BannerType.NotifiedText:
                    return Resource.Drawable.ic_ico_typebaner_feedsource_balloons;
                case BannerType.DebtsLayer:
                    return Resource.Drawable.ic_ico_typebaner_debts;
                // 0 is not a valid Android resource id, so an unmatched type yields no usable
                // image.
                default:
                    return 0;
            }
        }
    }
}
