/*
 * Chooses a drawable resource id for an order's SignStatus: Problem shows an error icon, the
 * statuses listed under the in-progress comment show a loading image, and every other status gets
 * the certificate-sent icon. Values that are not a SignStatus, including null, produce null.
 */
using SolnoLor.Entities.Orders;
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Business.Droid.Converters
{
	public class OrderDetailsSignStatusToImageConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is SignStatus)
			{
				switch ((SignStatus)value)
				{
					case SignStatus.Problem:
						return SolnoLor.Business.Droid.Resource.Drawable.services_filings_item_error_icon;
                    // In progress
                    case SignStatus.Processing:
                    case SignStatus.ValnozoAccessRequestSending:
                    case SignStatus.ValnozoAccessRequestSent:
                    case SignStatus.ValnozoAccessRequestQueued:
                    case SignStatus.WaitingValnozoAccessRequestSerivcesMode:
                    case SignStatus.ValnozoAccessRequestAccepted:
                    case SignStatus.ElectronicApplying:
                    case SignStatus.ElectronicApplyingFinished:
                    case SignStatus.ElectronicApplyingFinishedErrorGettingResult:
                    case SignStatus.ElectronicApplyingFinishedInvalidTvpCode:
                    case SignStatus.SendingTvp:
                    case SignStatus.TvpSended:
                    case SignStatus.TvpSendError:
                    case SignStatus.PgSending:
                    case SignStatus.PgSended:
                    case SignStatus.PgSendError:
                    case SignStatus.WaitingForPaymentByCourier:
						// Error outcomes such as TvpSendError and PgSendError are in this group as
						// well, so they show the loading image and not the Problem error icon.
						return SolnoLor.Business.Droid.Resource.Drawable.loading;
					default:
						// Any SignStatus not named above, including an integer cast to the enum
						// that has no declared name, lands here.
						return SolnoLor.Business.Droid.Resource.Drawable.certificate_sent_icon;
				}
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
