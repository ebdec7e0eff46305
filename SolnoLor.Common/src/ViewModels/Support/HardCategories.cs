/*
 * Exposes three static, non-readonly string fields holding fixed support category codes.
 */
namespace SolnoLor.Common.ViewModels.Support
{
	public static class HardCategories
	{
		public static string Zendatra = "mp_fl_nalogi_i_zadolzhennosti";
		public static string GibddFines = "mp_fl_shtrafy_gibdd";
		public static string Payments = "mp_fl_voprosy_po_oplate";
	}
}
