/*
 * Gives editable fields a white background and read-only ones a light gray background.
 */
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace SolnoLor.Client.Droid.Converters
{
    public class EditAllowedBackgroundValueConverter : MvxColorValueConverter<bool>
    {
        /// <summary>
        /// The generic base passes the bound value in already typed as bool.
        /// </summary>
        protected override MvxColor Convert(bool value, object parameter, CultureInfo culture)
        {
            var isEditAllowed = value;
            return isEditAllowed ? new MvxColor(255, 255, 255) : new MvxColor(243, 243, 243);
        }
    }
}
