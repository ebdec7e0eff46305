/*
 * Chooses a coloured check-mark drawable for a permission option, using a different
 * granted/not-granted pair for each of four permission types.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Client.Droid.Converters
{
    public class PermissionStatusToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not OptionPermissionDecor, and permission types outside the four
            // cases, fall through and return the bound value unchanged.
            if (value is OptionPermissionDecor opion)
            {
                switch (opion.Entity.Type)
                {                    
                    case PermissionType.Camera:
                        // When IsGranted is true the first drawable of the pair is used, otherwise
                        // the second. For Camera that means Checked_49px versus Checked_49pxO.
                        return opion.IsGranted ? Resource.Drawable.Checked_49px : Resource.Drawable.Checked_49pxO;
                    case PermissionType.Contacts:
                        return opion.IsGranted ? Resource.Drawable.Checked_49px_blue : Resource.Drawable.Checked_49px_orange;
                    case PermissionType.Location:
                        return opion.IsGranted ? Resource.Drawable.Checked_49px_green : Resource.Drawable.Checked_49px_red;
                    case PermissionType.Microphone:
                        return opion.IsGranted ? Resource.Drawable.Checked_49px_grayblue : Resource.Drawable.Checked_49px_darkorange;

                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
