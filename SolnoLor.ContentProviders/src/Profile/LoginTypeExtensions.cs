/*
 * Maps the email, SNILS and phone login types to lowercase strings; any other value yields an
 * empty string.
 */
namespace SolnoLor.ContentProviders.Profile
{
	static class LoginTypeExtensions
	{
		public static string ToValueString( this LoginType loginType )
		{
			switch ( loginType )
			{
				case LoginType.Email:
					return "email";

				case LoginType.SNILS:
					return "snils";

				case LoginType.Phone:
					return "phone";

				default:
					return string.Empty;
			}
		}
	}
}
