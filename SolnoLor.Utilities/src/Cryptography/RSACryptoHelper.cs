using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SolnoLor.Utilities.Cryptography
{
    /// <summary>
    /// Symmetric encryption of the stored access token: AES with a key and IV derived from the
    /// user's PIN and a random salt (PBKDF2), and AES with given key bytes for the auth token.
    /// </summary>
    public static class RSACryptoHelper
    {
        private const int Iterations = 1000;

        public static byte[] CreateSalt(int size)
        {
            var salt = new byte[size];
            RandomNumberGenerator.Fill(salt);
            return salt;
        }

        public static byte[] EncryptAes(string text, string password, byte[] salt)
        {
            using (var aes = CreateAes(password, salt))
            using (var encryptor = aes.CreateEncryptor())
            {
                var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Throws CryptographicException when the password or salt differ from the ones used to
        /// encrypt.
        /// </summary>
        public static string DecryptAes(byte[] cipher, string password, byte[] salt)
        {
            using (var aes = CreateAes(password, salt))
            using (var decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        /// <summary>
        /// AES-CBC of the UTF-8 text with the given key, the IV taken from iv; the result is Base64.
        /// </summary>
        public static string EncryptAes2(byte[] iv, byte[] key, string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                using (var encryptor = aes.CreateEncryptor())
                {
                    var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
        }

        private static Aes CreateAes(string password, byte[] salt)
        {
            var derived = Rfc2898DeriveBytes.Pbkdf2(password ?? string.Empty, salt, Iterations, HashAlgorithmName.SHA256, 48);
            var aes = Aes.Create();
            aes.Key = derived.AsSpan(0, 32).ToArray();
            aes.IV = derived.AsSpan(32, 16).ToArray();
            return aes;
        }
    }
}
