/*
 * Holds the string keys of the debts, regional, payments and surcharges tabs.
 */
namespace SolnoLor.Common.ViewModels.CustomServices
{
    /// <summary>
    /// Константы вкладок для View
    /// </summary>
    public static class DebtsTabsConst
    {
        /// <summary>
        /// Keys are lower-case literals, so any comparison against them has to use these exact
        /// strings.
        /// </summary>
        public const string TAB_DEBTS = "debts";
        public const string TAB_REGIONAL = "regional";
        public const string TAB_PAYMENTS = "payments";
        public const string TAB_SURCHARGES = "surcharges";
    }
}
