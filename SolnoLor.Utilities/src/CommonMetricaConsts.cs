/*
 * Holds event-name strings as public static fields that are not readonly, so any code can reassign
 * them while the program runs.
 */
namespace SolnoLor.Utilities
{
    public static class CommonMetricaConsts
    {
        public static string MapGo = "map_go";

        public static string ContactMail = "contact_mail";

		public static string WebPaymentGoBackOnSuccess = "WebPayment_GoBackOnSuccess";

		/// <summary>
		/// These three share a {0} slot, which must be filled with string.Format before use.
		/// </summary>
		public static string InformerGibddRequest = "Informer_{0}_request";
        public static string InformerGibddRequestSuccess = "Informer_{0}_request_success";
		public static string InformerGibddRequestFail = "Informer_{0}_request_fail";

		public static string InformeRequest = "Informer_{0}";

		public static string FatCodeIsEmptyError = "ERROR_fatCode_is_empty";

    }
}
