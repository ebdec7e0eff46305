using Android;
using Android.Annotation;
using Android.Content;
using Android.Content.PM;
using Android.Hardware.Fingerprints;
using Android.OS;
using Android.Security.Keystore;
using Android.Support.V4.Content;
using Android.Support.V4.Hardware.Fingerprint;
using Android.Support.V4.OS;
using Android.Support.V7.App;
using Java.Lang;
using Java.Security;
using Java.Security.Spec;
using Javax.Crypto;
using Javax.Crypto.Spec;
using MvvmCross.Platform;
using Plugin.Permissions;
using SolnoLor.Common.Helpers;
using System;
using System.Text;
using Application = Android.App.Application;
using CancellationSignal = Android.OS.CancellationSignal;
using KeyguardManager = Android.App.KeyguardManager;

namespace SolnoLor.Business.Droid.Helpers
{
    public class FingerprintUiHelper : FingerprintManagerCompat.AuthenticationCallback
    {
        #region Константы
        private const long ERROR_TIMEOUT_MILLIS = 1600;
        private const long SUCCESS_DELAY_MILLIS = 1300;
        private const string KEY_NAME_NOT_INVALIDATED = "key_not_invalidated";
        private const string DEFAULT_KEY_NAME = "pincode_cipher_key";
        #endregion
        #region Инициализация менеджеров
        private FingerprintManagerCompat _fingerprintManagerCompat;
        private FingerprintManager _fingerPrintManager;
        #endregion
        private KeyStore _keyStore;
        private KeyGenerator _keyGenerator;
        private KeyguardManager _keyguardManager;
        private Android.Support.V4.OS.CancellationSignal mCancellationSignalCompat;
        private CancellationSignal mCancellationSignal;

        private bool mSelfCancelled;
        public Action<string> OnSuccess;
        public Action<string> OnError;
        private Context _context;

        /// <summary>
        /// Returns false for a null context or on any exception. On API 23 and later it also
        /// requires the UseFingerprint permission to be granted.
        /// </summary>
        public static bool IsSensorAvialable(Context context)
        {
            try
            {
                if (context != null)
                {
                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        using FingerprintManager fingerManager = context.GetSystemService(Context.FingerprintService) as FingerprintManager;
                        return fingerManager != null && ContextCompat.CheckSelfPermission(context, Manifest.Permission.UseFingerprint) == (int)Android.Content.PM.Permission.Granted && fingerManager.IsHardwareDetected && fingerManager.HasEnrolledFingerprints;
                    }
                    else
                    {
                        FingerprintManagerCompat fingerManager = FingerprintManagerCompat.From(context);
                        return fingerManager.IsHardwareDetected && fingerManager.HasEnrolledFingerprints;
                    }
                }
            }
            catch (global::System.Exception)
            {

            }
            return false;
        }
        public void InitManagers()
        {
            try
            {
                if (_context != null)
                {
                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        _fingerPrintManager = _context.GetSystemService(Context.FingerprintService) as FingerprintManager;
                    }
                    else
                    {
                        _fingerprintManagerCompat = FingerprintManagerCompat.From(_context);
                    }
                }
            }
            catch (global::System.Exception)
            {

            }
        }

        /// <summary>
        /// Callbacks receive the decrypted PIN on success and a user-facing message on any error,
        /// help hint or failed match.
        /// </summary>
        public FingerprintUiHelper(Context context, KeyguardManager keyguardManager, Action<string> success, Action<string> error)
        {
            _context = context;
            _keyguardManager = keyguardManager;
            OnSuccess = success;
            OnError = error;

            // Picks the platform manager from API 23 upward, the support-library compat manager
            // below it; exactly one of the two fields is set.
            InitManagers();
        }

        /// <summary>
        /// For encrypting a new PIN: no callbacks, the keyguard comes from the context.
        /// </summary>
        public FingerprintUiHelper(Context context)
            : this(context, (KeyguardManager)context.GetSystemService(Context.KeyguardService), null, null)
        {
        }

        public void Initialize()
        {
            try
            {
                _keyStore = KeyStore.GetInstance("AndroidKeyStore");
            }
            catch (KeyStoreException e)
            {
                Mvx.Trace("Failed to get an instance of KeyStore", e);
            }
            try
            {
                _keyGenerator = KeyGenerator.GetInstance(KeyProperties.KeyAlgorithmAes, "AndroidKeyStore");
            }
            catch (Java.Lang.Exception e)
            {
                Mvx.Trace("Failed to get an instance of KeyGenerator", e);
            }

            // Key creation is skipped when the alias already exists, so calling Initialize
            // repeatedly keeps the same key.
            CreateKey(DEFAULT_KEY_NAME, true);
        }

        public void CreateKey(string keyName, bool invalidatedByBiometricEnrollment)
        {
            try
            {
                // An AndroidKeyStore instance must be loaded before aliases or keys can be read;
                // the null argument loads the default store.
                _keyStore.Load(null);
                // Set the alias of the entry in Android KeyStore where the key will appear
                // and the constrains (purposes) in the constructor of the Builder
                if (!_keyStore.ContainsAlias(keyName))
                {
                    KeyGenParameterSpec.Builder builder = new KeyGenParameterSpec.Builder(keyName,
                        KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
                        .SetBlockModes(KeyProperties.BlockModeCbc)
                        .SetUserAuthenticationRequired(false)
                        .SetEncryptionPaddings(KeyProperties.EncryptionPaddingPkcs7);
                    _keyGenerator.Init(builder.Build());
                    _keyGenerator.GenerateKey();
                }
            }
            catch (global::System.Exception)
            {

            }
        }

        /// <summary>
        /// Stores both the fresh IV and the ciphertext in settings; Decrypt needs the IV from the
        /// same call, so the two values must always be written together.
        /// </summary>
        public void Encrypt(string pin)
        {
            try
            {
                var cipher = Cipher.GetInstance(KeyProperties.KeyAlgorithmAes + "/" + KeyProperties.BlockModeCbc + "/" + KeyProperties.EncryptionPaddingPkcs7);
                _keyStore.Load(null);
                IKey key = (IKey)_keyStore.GetKey(DEFAULT_KEY_NAME, (char[])null);
                cipher.Init(CipherMode.EncryptMode, key);
                // CBC gives a new random IV on each encryption init; saving it is what lets
                // Decrypt rebuild the cipher later.
                Common.Helpers.Settings.CipherSettings = Convert.ToBase64String(cipher.GetIV());
                Common.Helpers.Settings.UserPincodeFingerPrint = EncryptString(cipher, pin);
            }
            catch (global::System.Exception e)
            {
                Mvx.Trace(e.ToString());
            }
        }

        /// <summary>
        /// Does nothing until a PIN has been encrypted at least once, because the IV setting is
        /// empty until then. The cipher is only prepared here; the PIN itself is decrypted in
        /// OnAuthenticationSucceeded.
        /// </summary>
        public void Decrypt()
        {
            if (!string.IsNullOrWhiteSpace(Common.Helpers.Settings.CipherSettings))
            {
                try
                {
                    IvParameterSpec spec = new IvParameterSpec(Convert.FromBase64String(Common.Helpers.Settings.CipherSettings));
                    var cipher = Cipher.GetInstance(KeyProperties.KeyAlgorithmAes + "/" + KeyProperties.BlockModeCbc + "/" + KeyProperties.EncryptionPaddingPkcs7);
                    _keyStore.Load(null);

                    IKey key = (IKey)_keyStore.GetKey(DEFAULT_KEY_NAME, (char[])null);
                    cipher.Init(CipherMode.DecryptMode, key, spec);

                    // The platform and compat paths must match the manager chosen in InitManagers,
                    // or the corresponding manager field is null.
                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        StartListening(new FingerprintManager.CryptoObject(cipher));
                    }
                    else
                    {
                        StartListeningCompat(new FingerprintManagerCompat.CryptoObject(cipher));
                    }
                }
                catch (global::System.Exception e)
                {
                    Mvx.Trace(e.ToString());
                }
            }
        }

        private bool InitCipher(Cipher cipher, string keyName)
        {
            try
            {
                return true;
            }
            catch (global::System.Exception)
            {
                return false;
            }
        }

        private string EncryptString(Cipher cipher, string initialText)
        {
            try
            {
                var bytes = Encoding.UTF8.GetBytes(initialText);
                return Convert.ToBase64String(cipher.DoFinal(bytes));
            }
            catch (global::System.Exception e)
            {
                Mvx.Trace(e.ToString());
            }
            return null;
        }

        private string DecryptString(Cipher cipher, string cipherText)
        {
            try
            {
                var encryptedData = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(cipher.DoFinal(encryptedData));
            }
            catch (global::System.Exception e)
            {
                Mvx.Trace(e.ToString());
            }
            return null;
        }

        public bool IsFingerprintAuthAvailable() => IsSensorAvialable(Application.Context);

        public void StartListening(FingerprintManager.CryptoObject cryptoObject)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                if (!IsFingerprintAuthAvailable())
                {
                    return;
                }
                mCancellationSignal = new CancellationSignal();
                mSelfCancelled = false;
                try
                {
                    // Passing the cipher as the crypto object makes the success result hand back
                    // that same initialized cipher.
                    _fingerPrintManager.Authenticate(cryptoObject, mCancellationSignal, 0, new FingerprintCallback(this), null);
                }
                catch (global::System.Exception)
                {

                }
            }
        }
        public void StartListeningCompat(FingerprintManagerCompat.CryptoObject cryptoObject)
        {
            if (!IsFingerprintAuthAvailable())
            {
                return;
            }
            mCancellationSignalCompat = new Android.Support.V4.OS.CancellationSignal();
            mSelfCancelled = false;
            try
            {
                _fingerprintManagerCompat.Authenticate(cryptoObject, 0, mCancellationSignalCompat, this, null);
            }
            catch (global::System.Exception)
            {

            }
        }

        /// <summary>
        /// Only the platform cancellation signal is cancelled here; the compat signal is left
        /// running.
        /// </summary>
        public void StopListening()
        {
            if (mCancellationSignal != null)
            {
                // Set before cancelling, so the error callback raised by the cancel is not
                // reported to the user.
                mSelfCancelled = true;
                mCancellationSignal.Cancel();
                mCancellationSignal = null;
            }
        }

        public override void OnAuthenticationError(int errMsgId, ICharSequence errString)
        {
            if (!mSelfCancelled && OnError != null)
            {
                OnError(errString.ToString());
                return;
            }
        }

        public override void OnAuthenticationHelp(int errMsgId, ICharSequence errString)
        {
            if (OnError != null)
            {
                OnError(errString.ToString());
            }
        }

        public override void OnAuthenticationFailed()
        {
            if (OnError != null)
            {
                OnError("Отпечаток не распознан. Попробуйте еще.");
            }
        }

        /// <summary>
        /// Decryption happens only after a successful match; a null PIN reaches OnSuccess if
        /// decryption fails.
        /// </summary>
        public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result)
        {
            var cipher = result.CryptoObject.Cipher;
            var pinCode = DecryptString(cipher, Common.Helpers.Settings.UserPincodeFingerPrint);
            if (OnSuccess != null)
            {
                OnSuccess(pinCode);
            }
        }

        /// <summary>
        /// Not an override: the platform FingerprintCallback is expected to forward its success
        /// result here.
        /// </summary>
        public void OnAuthenticationSucceeded(FingerprintManager.AuthenticationResult result)
        {
            Cipher cipher = result.CryptoObject.Cipher;
            var pinCode = DecryptString(cipher, Common.Helpers.Settings.UserPincodeFingerPrint);
            if (OnSuccess != null)
            {
                OnSuccess(pinCode);
            }
        }

    }
}
