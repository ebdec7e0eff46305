/*
 * Groups the internal string keys "snils", "email" and "phone" under ParameterNames.
 */
namespace SolnoLor.ContentProviders
{
    internal static class Constants
    {
        public static class ParameterNames
        {
            public const string SNILS = "snils";

            public const string Email = "email";

            public const string Phone = "phone";
        }
    }
}
