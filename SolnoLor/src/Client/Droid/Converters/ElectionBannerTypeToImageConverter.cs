/*
 * Maps an ElectionBanner value to its banner drawable, with the voted image as the default for any
 * other member. ConvertBack hands the value back unchanged instead of throwing.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Converters
{
    public class ElectionBannerTypeToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast assumes an ElectionBanner, so a null value or one of another type
            // throws here.
            var banner = (ElectionBanner)value;
            switch (banner)
            {
                case ElectionBanner.Voted: return Resource.Drawable.election_banner_voted;
                case ElectionBanner.Aggregate: return Resource.Drawable.election_banner_aggregate;
                case ElectionBanner.NotVote: return Resource.Drawable.election_banner_not_vote;
                // Both Voted and unlisted values return the same voted image.
                default: return Resource.Drawable.election_banner_voted;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
