/*
 * Gathers lowercase string identifiers for profile items as static fields, so other code can refer
 * to each one by field name instead of repeating the literal.
 */
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.ViewModels.Profile
{
    /// <summary>
    /// Static, so it is never instantiated and every field is reached through the class name.
    /// </summary>
    public static class ProfileItemsImageMnemonics
    {
        public static string Passport = "passport";

        public static string Snils = "snils";

        public static string Inn = "inn";

        public static string License = "license";

        public static string Birth = "birth";

        public static string Medical = "medical";

        public static string Multipass = "multipass";

        public static string Military = "military";

        public static string Children = "children";

        public static string Wheel = "wheel";

        public static string Card = "card";

        public static string Address = "address";

        public static string Mail = "mail";

        /// <summary>
        /// Together with the next field, one name gets two values that differ only by the verified
        /// or not-verified suffix.
        /// </summary>
        public static string BioVerified = "bio_verified";

        public static string BioNotVerified = "bio_not_verified";

        public static string Consents = "consents";
    }
}
