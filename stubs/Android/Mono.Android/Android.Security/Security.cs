// Stand-in for Mono.Android (plain host stand-in): Android.Security and Android.Security.Keystore (the host keeps no client certificates; key specs keep their settings).
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Security;
using Java.Security.Cert;
using Java.Security.Spec;

namespace Android.Security
{
    public interface IKeyChainAliasCallback : IJavaObject
    {
        void Alias(string alias);
    }

    public sealed class KeyChain : Java.Lang.Object
    {
        KeyChain()
        {
        }

        /// <summary>
        /// There are no certificates to choose from, so the answer is null, as when the user cancels.
        /// </summary>
        public static void ChoosePrivateKeyAlias(Activity activity, IKeyChainAliasCallback response, string[] keyTypes, IPrincipal[] issuers, string host, int port, string alias)
        {
            // The callback runs synchronously, before this method returns; on Android it runs
            // later on another thread, once the user has picked or cancelled.
            response.Alias(null);
        }

        /// <summary>
        /// This always returns null here, while Android returns the key for an alias the user has
        /// granted and throws if called on the main thread.
        /// </summary>
        public static IPrivateKey GetPrivateKey(Context context, string alias)
        {
            return null;
        }

        /// <summary>
        /// This always returns null, even for an alias that Android would resolve to a chain.
        /// </summary>
        public static X509Certificate[] GetCertificateChain(Context context, string alias)
        {
            return null;
        }
    }
}

namespace Android.Security.Keystore
{
    [Flags]
    public enum KeyStorePurpose
    {
        Encrypt = 1,
        Decrypt = 2,
        Sign = 4,
        Verify = 8,
    }

    public abstract class KeyProperties : Java.Lang.Object
    {
        public const string KeyAlgorithmAes = "AES";
        public const string BlockModeCbc = "CBC";
        public const string EncryptionPaddingPkcs7 = "PKCS7Padding";
    }

    public sealed class KeyGenParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        KeyGenParameterSpec(Builder builder)
        {
            KeystoreAlias = builder.KeystoreAlias;
            Purposes = builder.Purposes;
            BlockModes = builder.BlockModes;
            EncryptionPaddings = builder.EncryptionPaddings;
            IsUserAuthenticationRequired = builder.UserAuthenticationRequired;
        }

        public string KeystoreAlias { get; private set; }
        public KeyStorePurpose Purposes { get; private set; }
        public string[] BlockModes { get; private set; }
        public string[] EncryptionPaddings { get; private set; }
        public bool IsUserAuthenticationRequired { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            public Builder(string keystoreAlias, KeyStorePurpose purposes)
            {
                KeystoreAlias = keystoreAlias;
                Purposes = purposes;
            }

            internal string KeystoreAlias { get; private set; }
            internal KeyStorePurpose Purposes { get; private set; }
            internal string[] BlockModes { get; private set; } = new string[0];
            internal string[] EncryptionPaddings { get; private set; } = new string[0];
            internal bool UserAuthenticationRequired { get; private set; }

            public Builder SetBlockModes(params string[] blockModes)
            {
                BlockModes = blockModes;
                return this;
            }

            public Builder SetEncryptionPaddings(params string[] paddings)
            {
                EncryptionPaddings = paddings;
                return this;
            }

            public Builder SetUserAuthenticationRequired(bool required)
            {
                UserAuthenticationRequired = required;
                return this;
            }

            public KeyGenParameterSpec Build()
            {
                return new KeyGenParameterSpec(this);
            }
        }
    }
}
