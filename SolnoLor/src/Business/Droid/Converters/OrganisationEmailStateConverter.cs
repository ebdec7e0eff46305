/*
 * Maps a ContactState to an email status drawable id: Verified, NotVerified and Verifying each
 * have an icon, and any other value, including null, gives null.
 */
using SolnoLor.Entities.Orgs;
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Business.Droid.Converters
{
	public class OrganisationEmailStateConverter : IMvxValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case ContactState.Verified:
					return SolnoLor.Business.Droid.Resource.Drawable.emailactive;
				case ContactState.NotVerified:
					return SolnoLor.Business.Droid.Resource.Drawable.noconfirmemail;
				case ContactState.Verifying:
					return SolnoLor.Business.Droid.Resource.Drawable.emailwait;
			}

			return null;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			// Converting back ignores its input and always returns Verifying.
			return ContactState.Verifying;
		}
	}
}
