/*
 * Turns a BannerType into the Android drawable id of its icon, for MvvmCross bindings that run
 * from view model to view. Convert checks the runtime type first, then switches over nine listed
 * banner types to ids in the generated Resource class. ConvertBack throws, so bindings that use
 * this converter must be one-way.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Banners;
using Resource = SolnoLor.Business.Droid.Resource;

namespace SolnoLor.Business.Droid.Converters
{
    /// <summary>
    /// Maps a banner type to the drawable id of its icon.
    /// </summary>
    public class BannerTypeToDrawableConverter : IMvxValueConverter
    {
        /// <summary>
        /// Returns a Resource.Drawable id, null for an unlisted banner type, or the input itself
        /// when it is not a BannerType; a null input fails the is check and comes back as null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not BannerType pass through unchanged.
            if (value is BannerType)
            {
                // The unboxing cast cannot throw, because the is check has already matched.
                var bannerType = (BannerType)value;

                switch (bannerType)
                {
                    case BannerType.MobileOperator:
                        return Resource.Drawable.service_mob_operator_telephone_transfer_icon;
                    case BannerType.InsurancePolicies:
                        return Resource.Drawable.services_catalog_kud_icon;
                    case BannerType.RegistrationMigrations:
                        return Resource.Drawable.services_guest_and_home_registration_icon;
                    case BannerType.FamilyApparel:
                        return Resource.Drawable.pension_services_manage_small_kids_card_icon;
                    case BannerType.LongAppapValidityPassports:
                        return Resource.Drawable.document_pssports_and_visas;
                    case BannerType.Fines:
                        return Resource.Drawable.services_fines_icon;
                    case BannerType.Taxes:
                        return Resource.Drawable.services_taxes_icon;
                    case BannerType.JudicialDebts:
                        return Resource.Drawable.services_judicial_debts_icon;
                    case BannerType.DriverLicense:
                        return Resource.Drawable.services_driver_license_icon;
                    // Banner types without an icon give null, so a new type needs a case here to
                    // show one.
                    default:
                        return null;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A two-way binding that pushes a view value back would hit this exception.
            throw new NotImplementedException();
        }
    }
}
