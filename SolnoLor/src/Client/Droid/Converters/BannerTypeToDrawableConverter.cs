/*
 * Turns a BannerType into the drawable resource id of its banner picture for MvvmCross bindings,
 * one image per listed type. Conversion is one way; ConvertBack throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Banners;

namespace SolnoLor.Client.Droid.Converters
{
    public class BannerTypeToDrawableConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is BannerType type)
            {
                switch (type)
                {
                    // Each case returns directly, so the switch needs no break statements and the
                    // first match ends the method.
                    case BannerType.Občanský: return Resource.Drawable.baneri_citizens;
                    case BannerType.Technické: return Resource.Drawable.baneri_technical;
                    case BannerType.Splnomocenství: return Resource.Drawable.baneri_authorities;
                    case BannerType.NotifikaceZtrátyÚdajů: return Resource.Drawable.baneri_disclaimer;
                    case BannerType.KoncBetyTest: return Resource.Drawable.baneri_expired_testing;

                    // The four correctness banner types each get their own picture, split by the
                    // kind of person whose data is checked.
                    case BannerType.KorektnostDatPrimluvce: return Resource.Drawable.baneri_correctness_authority;
                    case BannerType.KorektnostDatDitete: return Resource.Drawable.baneri_correctness_child;
                    case BannerType.KorektnostDatMladistve: return Resource.Drawable.baneri_correctness_teenager;
                    case BannerType.KorektnostDatOstatni: return Resource.Drawable.baneri_correctness_other;
                }

                // A BannerType with no case yields null rather than a drawable id; values that are
                // not a BannerType are returned unchanged instead.
                return null;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
