/*
 * Request codes that identify which permission or activity request a result belongs to. Each must
 * be distinct so that result handlers can tell them apart.
 */
namespace SolnoLor.Client.Droid
{
    public static class RequestCodes
    {
        /// <summary>
        /// Константа с кодом запроса разрешения к геолокации (для ПД)
        /// </summary>
        public const int PERMISSIONS_REQUEST_LOCATION = 10;

        /// <summary>
        /// Константа с кодом запроса разрешений к файловой системе
        /// </summary>
        public const int PERMISSIONS_REQUEST_STORAGE = 11;

        /// <summary>
        /// Константа с кодом запроса разрешений к камере (QR код)
        /// </summary>
        public const int PERMISSIONS_REQUEST_CAMERA = 12;

        /// <summary>
        /// Константа с кодом запроса разрешений к документам (ПУ)
        /// </summary>
        public const int PERMISSIONS_REQUEST_PHONE_STATE = 13;
        
        /// <summary>
        /// Константа с кодом запроса разрешений на старте приложения
        /// </summary>
        public const int PERMISSIONS_REQUEST_AT_STARTUP = 20;

        /// <summary>
        /// FingerPrint
        /// </summary>
        public const int PERMISSIONS_FINGERPRINT = 30;

        /// <summary>
        /// Like the other codes, this value stays small, since support-library activities accept
        /// only request codes that fit in the lower 16 bits.
        /// </summary>
        public static int ERROR_VIEW_REQUEST_CODE = 60;
    }
}
