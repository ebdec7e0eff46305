/*
 * Compile-time constants shared across the apps: a message length limit, a default location,
 * region and date format, a hashing salt, store and scheme identifiers, and analytics and
 * reCAPTCHA keys.
 */
namespace SolnoLor.Utilities
{
    public static class CommonConsts
    {
        public const string XamarinInsightsApiKey = "YOUR_XAMARIN_INSIGHTS_API_KEY";

        /// <summary>
        /// As a const this value is compiled into callers, so changing it requires rebuilding them.
        /// </summary>
        public const int MAX_CHARACTERS_IN_MESSAGE = 2000;

        public const double DefaultLatitude = 55.725045;
        public const double DefaultLongitude = 37.646961;
        public const string DefaultRegion = "00000000000";
        /// <summary>
        /// Two-digit day and month, four-digit year, dot-separated.
        /// </summary>
        public const string DefaultDateFormat = "dd.MM.yyyy";

        public const string HashSalt = "YOUR_HASH_SALT";

        public const string ClientIosApplicationId = "YOUR_APP_STORE_ID";
        public const string ClientIosApplicationSchema = "pririvan://app";
        public const string ClientAndroidApplicationId = "com.example.client";
        public const string BusinessIosApplicationId = "com.example.business";
        public const string BusinessAndroidApplicationId = "com.example.business";

        public const string GoogleReCaptchaSecretDroid = "YOUR_RECAPTCHA_SECRET";
    }
}
