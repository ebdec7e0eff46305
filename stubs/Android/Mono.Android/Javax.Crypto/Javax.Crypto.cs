// Stand-in for Mono.Android (plain host stand-in): Javax.Crypto (AES cipher and key generator over System.Security.Cryptography).
using System;
using Android.Runtime;
using Java.Security;
using Java.Security.Spec;

namespace Javax.Crypto
{
    public interface ISecretKey : IKey
    {
    }

    public enum CipherMode
    {
        EncryptMode = 1,
        DecryptMode = 2,
    }

    public class BadPaddingException : GeneralSecurityException
    {
        public BadPaddingException() { }
        public BadPaddingException(string message) : base(message) { }
    }

    public class IllegalBlockSizeException : GeneralSecurityException
    {
        public IllegalBlockSizeException() { }
        public IllegalBlockSizeException(string message) : base(message) { }
    }

    /// <summary>AES (CBC, PKCS7 padding) with a key from the key store.</summary>
    public class Cipher : Java.Lang.Object
    {
        readonly string transformation;
        CipherMode mode;
        byte[] key;
        byte[] iv;

        protected Cipher(string transformation) { this.transformation = transformation; }

        public static Cipher GetInstance(string transformation)
        {
            // Only the AES prefix is checked. The mode and padding named in the transformation are
            // ignored, because DoFinal always uses CBC with PKCS7.
            if (transformation == null || !transformation.StartsWith("AES", StringComparison.OrdinalIgnoreCase))
                throw new NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
            return new Cipher(transformation);
        }

        public string Algorithm { get { return transformation; } }

        public byte[] GetIV() { return iv == null ? null : (byte[])iv.Clone(); }

        public void Init(CipherMode opmode, IKey key) { Init(opmode, key, null); }

        public void Init(CipherMode opmode, IKey key, IAlgorithmParameterSpec @params)
        {
            if (key == null)
                throw new InvalidKeyException("Key is null");
            mode = opmode;
            this.key = key.GetEncoded();
            if (@params is Spec.IvParameterSpec spec)
            {
                iv = spec.GetIV();
            }
            else if (opmode == CipherMode.EncryptMode)
            {
                iv = new byte[16];
                System.Security.Cryptography.RandomNumberGenerator.Fill(iv);
            }
            else
            {
                throw new InvalidAlgorithmParameterException("IV required when decrypting");
            }
        }

        public byte[] DoFinal(byte[] input)
        {
            if (key == null)
                throw new Java.Lang.IllegalStateException("Cipher not initialized");
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = System.Security.Cryptography.CipherMode.CBC;
                aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                try
                {
                    using (var t = mode == CipherMode.EncryptMode ? aes.CreateEncryptor() : aes.CreateDecryptor())
                        return t.TransformFinalBlock(input, 0, input.Length);
                }
                catch (System.Security.Cryptography.CryptographicException e)
                {
                    // A ciphertext whose length is not a multiple of 16 also ends up here, where
                    // Java throws IllegalBlockSizeException.
                    throw new BadPaddingException(e.Message);
                }
            }
        }
    }

    /// <summary>Makes a random AES key and stores it in the key store under the spec's alias.</summary>
    public class KeyGenerator : Java.Lang.Object
    {
        readonly string algorithm;
        string alias;

        protected KeyGenerator(string algorithm) { this.algorithm = algorithm; }

        public static KeyGenerator GetInstance(string algorithm) { return new KeyGenerator(algorithm); }

        /// <summary>
        /// The provider is ignored and no algorithm name is rejected, where Java throws for an
        /// unknown one.
        /// </summary>
        public static KeyGenerator GetInstance(string algorithm, string provider) { return new KeyGenerator(algorithm); }

        public string Algorithm { get { return algorithm; } }

        public void Init(IAlgorithmParameterSpec @params)
        {
            alias = (@params as Android.Security.Keystore.KeyGenParameterSpec)?.KeystoreAlias;
        }

        /// <summary>
        /// The key size is ignored: GenerateKey always makes a 32-byte key, where Java's Init(128)
        /// gives 16 bytes.
        /// </summary>
        public void Init(int keysize) { }

        public ISecretKey GenerateKey()
        {
            var bytes = new byte[32];
            System.Security.Cryptography.RandomNumberGenerator.Fill(bytes);
            if (alias != null)
                KeyStore.Store(alias, bytes);
            return new KeyBytes(bytes, algorithm);
        }
    }
}

namespace Javax.Crypto.Spec
{
    public class IvParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        readonly byte[] iv;

        public IvParameterSpec(byte[] iv) { this.iv = (byte[])iv.Clone(); }

        public byte[] GetIV() { return (byte[])iv.Clone(); }
    }

    public class SecretKeySpec : Java.Security.KeyBytes, IKeySpec
    {
        /// <summary>
        /// The key array is kept as given, not copied as Java's SecretKeySpec does.
        /// </summary>
        public SecretKeySpec(byte[] key, string algorithm) : base(key, algorithm) { }
    }
}
