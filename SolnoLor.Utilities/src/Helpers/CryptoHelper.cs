using System;
using System.Security.Cryptography;
using System.Text;

namespace SolnoLor.Utilities.Helpers
{
    public static class CryptoHelper
    {
        /// <summary>
        /// MD5 of the UTF-8 text.
        /// </summary>
        public static byte[] MD5Hash(string text)
        {
            return MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>
        /// MD5 of the UTF-8 text as Base64, e.g. a stable key for a cache record.
        /// </summary>
        public static string MD5Base64(string text)
        {
            return Convert.ToBase64String(MD5Hash(text));
        }

        /// <summary>
        /// SHA-256 of the text followed by the salt, as Base64; the same text and salt always give
        /// the same hash.
        /// </summary>
        public static string GetSaltedHash(string text, string salt)
        {
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes((text ?? string.Empty) + (salt ?? string.Empty))));
        }
    }
}
