/*
 * Maps a service id string to an icon resource id; three ids have their own icon, and all other
 * values get the first id's icon.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Business.Droid.Converters
{
	public class ServicesIdToIconConverter : IMvxValueConverter
	{
		#region Implementation of IValueConverter

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The as-cast turns non-strings into null, which matches no case, so numbers and other
			// types also get the fallback icon.
			switch (value as string)
			{
				case "36325":
					return Resource.Drawable.pension_services_manage_small_kids_card_icon;

				case "169122":
					return Resource.Drawable.pension_services_organization_pension_payout_icon;

				case "169121":
					return Resource.Drawable.pension_services_manage_pension_payout_icon;
			}

			return Resource.Drawable.pension_services_manage_small_kids_card_icon;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}

		#endregion
	}
}
