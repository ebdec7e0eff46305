/*
 * Holds app-wide constants: a user pincode length of 4, regular-expression patterns for email and
 * mobile-number validation, and the key, referral link and reCAPTCHA site key used to set up app
 * metrics and Android verification.
 */
namespace SolnoLor.Common
{
    public static class Constants
    {
        public const int UserPincodeLength = 4;
        public const string RegexEmail = @"^(?("")("".+?(?<!\\)""@)|(([_0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[_0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zа-яё][-\w]*[0-9a-zа-яё]*\.)+[a-zа-яё0-9][\-a-zа-яё0-9]{0,22}[a-zа-яё0-9]))$";
        public const string RegexMobile = @"^(\+7)[- _]*\(?[- _]*(\d{3}[- _]*\)?([- _]*\d){7}|\d\d[- _]*\d\d[- _]*\)?([- _]*\d){6})$";
        public const string YandexMetrikaApiKey = "YOUR_APPMETRICA_API_KEY";
        public const string MetricaRefferalMarketLink = "https://redirect.appmetrica.yandex.com/serve/YOUR_TRACKING_ID";
        public const string GoogleReCaptchaSiteKeyDroid = "YOUR_RECAPTCHA_SITE_KEY";
    }
}
