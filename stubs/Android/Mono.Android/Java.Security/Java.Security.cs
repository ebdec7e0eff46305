// Stand-in for Mono.Android (plain host stand-in): Java.Security (a key store kept in the app's data folder; keys, certificates, exceptions).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Security
{
    public interface IKey : Java.IO.ISerializable
    {
        string Algorithm { get; }
        string Format { get; }
        byte[] GetEncoded();
    }

    public interface IPrivateKey : IKey
    {
    }

    public interface IPrincipal : IJavaObject
    {
        string Name { get; }
    }

    public class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException() { }
        public GeneralSecurityException(string message) : base(message) { }
    }

    public class KeyStoreException : GeneralSecurityException
    {
        public KeyStoreException() { }
        public KeyStoreException(string message) : base(message) { }
    }

    public class KeyException : GeneralSecurityException
    {
        public KeyException() { }
        public KeyException(string message) : base(message) { }
    }

    public class InvalidKeyException : KeyException
    {
        public InvalidKeyException() { }
        public InvalidKeyException(string message) : base(message) { }
    }

    public class UnrecoverableKeyException : GeneralSecurityException
    {
        public UnrecoverableKeyException() { }
        public UnrecoverableKeyException(string message) : base(message) { }
    }

    public class NoSuchAlgorithmException : GeneralSecurityException
    {
        public NoSuchAlgorithmException() { }
        public NoSuchAlgorithmException(string message) : base(message) { }
    }

    public class NoSuchProviderException : GeneralSecurityException
    {
        public NoSuchProviderException() { }
        public NoSuchProviderException(string message) : base(message) { }
    }

    public class InvalidAlgorithmParameterException : GeneralSecurityException
    {
        public InvalidAlgorithmParameterException() { }
        public InvalidAlgorithmParameterException(string message) : base(message) { }
    }

    /// <summary>A symmetric key's bytes (what the stand-in key store and cipher use).</summary>
    public class KeyBytes : Java.Lang.Object, IKey, Javax.Crypto.ISecretKey
    {
        readonly byte[] bytes;

        public KeyBytes(byte[] bytes, string algorithm)
        {
            this.bytes = bytes;
            Algorithm = algorithm;
        }

        public string Algorithm { get; private set; }
        public string Format { get { return "RAW"; } }
        public byte[] GetEncoded() { return (byte[])bytes.Clone(); }
    }

    /// <summary>Keys by alias, each kept as a file under DATA/keystore.</summary>
    public class KeyStore : Java.Lang.Object
    {
        readonly string type;

        KeyStore(string type) { this.type = type; }

        public string Type { get { return type; } }

        /// <summary>
        /// Any type string is accepted here, where Java throws KeyStoreException for an unknown
        /// type.
        /// </summary>
        public static KeyStore GetInstance(string type) { return new KeyStore(type); }

        static string PathOf(string alias)
        {
            return new Java.IO.File(Android.App.Application.GetDataFolder("keystore"), Uri.EscapeDataString(alias) + ".key").Path;
        }

        /// <summary>
        /// Both Load overloads do nothing, and other calls work without a prior load, where Java
        /// throws KeyStoreException on an uninitialized store.
        /// </summary>
        public void Load(ILoadStoreParameter param) { }

        public void Load(System.IO.Stream stream, char[] password) { }

        public bool ContainsAlias(string alias) { return System.IO.File.Exists(PathOf(alias)); }

        public IKey GetKey(string alias, char[] password)
        {
            var path = PathOf(alias);
            // The password is ignored, and the key is always reported as AES, whatever algorithm
            // it was made for.
            return System.IO.File.Exists(path) ? new KeyBytes(System.IO.File.ReadAllBytes(path), "AES") : null;
        }

        internal static void Store(string alias, byte[] key)
        {
            System.IO.File.WriteAllBytes(PathOf(alias), key);
        }

        public interface ILoadStoreParameter : IJavaObject
        {
        }
    }
}

namespace Java.Security.Cert
{
    public abstract class Certificate : Java.Lang.Object
    {
        protected Certificate(string type) { Type = type; }
        public string Type { get; private set; }
        public abstract byte[] GetEncoded();
    }

    public abstract class X509Certificate : Certificate
    {
        protected X509Certificate() : base("X.509") { }
    }
}

namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec : IJavaObject
    {
    }

    public interface IKeySpec : IJavaObject
    {
    }
}
