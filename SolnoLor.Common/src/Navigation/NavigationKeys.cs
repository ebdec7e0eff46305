/*
 * Shared names of navigation parameter keys, held as static fields that are not readonly.
 */
namespace SolnoLor.Common.Navigation
{
	public static class NavigationKeys
	{
		public static string ID = "Id";

		public static string FROM_DEEPLINK = "fromDeeplink";

		public static string IS_REFRESH_CALL = "isRefreshCall";

		public static string TICKS = "ticks";
	}
}
