/*
 * Holds shared string values used in order service requests.
 */
namespace SolnoLor.ContentProviders.Services
{
    internal static class OrderRestConstants
    {
        public static string TextMessage = "TEXT_MESSAGE";
        public static string InOut = "IN,OUT";
        public static string Reason = "reason";
    }
}
