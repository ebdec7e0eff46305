/*
 * Turns risk categories and inspection statuses into subtitle color categories, then turns those
 * categories into concrete MvxColor values. Callers can chain the two steps (status to color type,
 * then color type to color). Gray and unknown color types give null instead of a color.
 */
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.KND;
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Knd.Helpers
{
    public static class KndRiskTypeExtensions
    {
        /// <summary>
        /// High, very high and uncertain risk give Red, middle and low risk give Yellow, and no
        /// defined category gives Green. Any other value gives Gray.
        /// </summary>
        public static DetailSection.SubtitleColorType ToSubtitleColorType(this RiskType riskType)
        {
            switch (riskType)
            {
                case RiskType.HighRiskCategory:
                case RiskType.VeryHighRiskCategory:
                case RiskType.NotCertain:
                    return DetailSection.SubtitleColorType.Red;
                case RiskType.MiddleRiskCategory:
                case RiskType.LowRiskCategory:
                    return DetailSection.SubtitleColorType.Yellow;
                case RiskType.NoDefinedCategory:
                    return DetailSection.SubtitleColorType.Green;
                default:
                    return DetailSection.SubtitleColorType.Gray;
            }
        }
    }

    public static class KndInspStatusExtensions
    {
        /// <summary>
        /// Default is listed explicitly but gives the same Gray as the fallback for unlisted
        /// statuses, so a new status value shows as gray until it is added here.
        /// </summary>
        public static DetailSection.SubtitleColorType ToSubtitleColorType(this KndInspStatus status)
        {
            switch (status)
            {
                case KndInspStatus.Default:
                    return DetailSection.SubtitleColorType.Gray;
                case KndInspStatus.NotStarted:
                case KndInspStatus.AgreedPlan:
                case KndInspStatus.UnderControlWatch:
                    return DetailSection.SubtitleColorType.Blue;
                case KndInspStatus.WaitingApprovalPlan:
                case KndInspStatus.Extended:
                    return DetailSection.SubtitleColorType.Red;
                case KndInspStatus.Suspended:
                case KndInspStatus.Stopped:
                    return DetailSection.SubtitleColorType.Yellow;
                case KndInspStatus.Finished:
                case KndInspStatus.Signed:
                    return DetailSection.SubtitleColorType.Green;
                default:
                    return DetailSection.SubtitleColorType.Gray;
            }
        }

        /// <summary>
        /// Yellow becomes Colors.Orange and Blue becomes the brand bright blue. Gray and any
        /// unlisted type return null, so the code that applies the color must accept null.
        /// </summary>
        public static MvxColor ToMvxColor(this DetailSection.SubtitleColorType colorType)
        {
            switch (colorType)
            {
                case DetailSection.SubtitleColorType.Red:
                    return Colors.Red;
                case DetailSection.SubtitleColorType.Blue:
                    return Colors.BrandBrightBlue;
                case DetailSection.SubtitleColorType.Green:
                    return Colors.Green;
                case DetailSection.SubtitleColorType.Yellow:
                    return Colors.Orange;
                case DetailSection.SubtitleColorType.Gray:
                    return null;
                default:
                    return null;
            }
        }
    }
}
