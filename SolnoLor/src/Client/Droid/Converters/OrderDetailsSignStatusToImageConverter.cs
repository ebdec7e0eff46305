/*
 * Maps an order's sign status to a drawable id. Signed gets an integer literal, NotSigned and
 * unlisted values get the deactivated icon, and every other listed status shares the cross icon.
 */
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Orders;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class OrderDetailsSignStatusToImageConverter : IMvxValueConverter
    {
        #region IMvxValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a SignStatus, including null, yields null instead of being
            // passed through as most converters here do.
            if (value is SignStatus)
            {
                switch ((SignStatus)value)
                {
                    case SignStatus.Signed:
                        return 2130837995;

                    case SignStatus.WaitingToBeSendToOrganization:
                    case SignStatus.SendingToOrganizationError:
                    case SignStatus.Undefined:
                    case SignStatus.Error:
                    case SignStatus.Rejected:
                    case SignStatus.DoNotNeedToBeSigned:
                    case SignStatus.Receiving:
                    case SignStatus.WaitingToBeStored:
                    case SignStatus.Storing:
                    case SignStatus.StoringError:
                    case SignStatus.Stored:
                    case SignStatus.WaitingToBeSendToUSSOLocal:
                    case SignStatus.SendingToUSSOLocalError:
                    case SignStatus.SendingToUSSOLocal:
                    case SignStatus.USSOLocal:
                        return Resource.Drawable.cross;

                    case SignStatus.NotSigned:
                    // Any SignStatus value not named above, such as one cast from an out-of-range
                    // integer, lands here together with NotSigned.
                    default:
                        return Resource.Drawable.Deactivated_icon;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
