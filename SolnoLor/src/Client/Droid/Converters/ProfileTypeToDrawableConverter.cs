/*
 * Looks up a profile item's icon by its image mnemonic string. Known mnemonics return the drawable
 * id, and anything else returns the original value.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Profile;
using System.Collections.Generic;
using SolnoLor.Common;

namespace SolnoLor.Client.Droid.Converters
{
    public class ProfileTypeToDrawableConverter : IMvxValueConverter
    {
        #region Fields
        /// <summary>
        /// Each converter instance builds its own table. The initializer calls Add, so two mnemonic
        /// constants with the same string value would throw ArgumentException when the converter is
        /// constructed. Keys use the default string comparer, which is ordinal and case-sensitive.
        /// </summary>
        readonly Dictionary<string, int> iconResByMneminic = new Dictionary<string, int>
        {
            { ProfileItemsImageMnemonics.Passport,      Resource.Drawable.passport },
            { ProfileItemsImageMnemonics.Snils,         Resource.Drawable.snils_card },
            { ProfileItemsImageMnemonics.Inn,           Resource.Drawable.inn },
            { ProfileItemsImageMnemonics.License,       Resource.Drawable.driving_licenses },
            { ProfileItemsImageMnemonics.Birth,         Resource.Drawable.birth_certificate },
            { ProfileItemsImageMnemonics.Medical,       Resource.Drawable.polis },
            { ProfileItemsImageMnemonics.Multipass,     Resource.Drawable.foreign_passport },
            { ProfileItemsImageMnemonics.Military,      Resource.Drawable.military_card },
            { ProfileItemsImageMnemonics.Children,      Resource.Drawable.copy_for_future_claims },
            { ProfileItemsImageMnemonics.Wheel,         Resource.Drawable.taxi_card },
            { ProfileItemsImageMnemonics.Card,          Resource.Drawable.bank_card },
            { ProfileItemsImageMnemonics.Address,       Resource.Drawable.address },
            { ProfileItemsImageMnemonics.Mail,          Resource.Drawable.envelope },
            { ProfileItemsImageMnemonics.BioVerified,   Resource.Drawable.biometrics_confirmed },
            { ProfileItemsImageMnemonics.BioNotVerified, Resource.Drawable.biometrics_unconfirmed },
            { ProfileItemsImageMnemonics.Consents,       Resource.Drawable.consent },
        };

        #endregion

        #region  IMvxValueConverter implementation
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Any value is reduced to its ToString text, so an object whose ToString yields a
                // mnemonic also matches.
                var key = value.ToString();

                // The null check covers a ToString override that returns null, which ContainsKey
                // would reject with ArgumentNullException.
                if (key != null && iconResByMneminic.ContainsKey(key))
                {
                    return iconResByMneminic[key];
                }
            }

            // Null and unknown mnemonics come back unchanged, so the binding receives the original
            // value rather than a drawable id.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
