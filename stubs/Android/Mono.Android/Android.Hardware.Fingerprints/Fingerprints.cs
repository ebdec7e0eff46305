// Stand-in for Mono.Android (plain host stand-in): Android.Hardware.Fingerprints (a sensor with an enrolled finger; the host's `finger ok|fail` touches it).
using System;
using Android.OS;
using Android.Runtime;
using Java.Lang;
using Javax.Crypto;

namespace Android.Hardware.Fingerprints
{
    public enum FingerprintState
    {
        AcquiredGood = 0,
        ErrorHwUnavailable = 1,
        ErrorUnableToProcess = 2,
        ErrorTimeout = 3,
        ErrorNoSpace = 4,
        ErrorCanceled = 5,
        ErrorLockout = 7,
    }

    public sealed class FingerprintManager : Java.Lang.Object
    {
        FingerprintManager()
        {
        }

        public bool IsHardwareDetected { get { return true; } }
        public bool HasEnrolledFingerprints { get { return true; } }

        static CryptoObject pendingCrypto;
        static CancellationSignal pendingCancel;
        static AuthenticationCallback pendingCallback;

        /// <summary>
        /// Waits for a finger on the sensor (the host's Touch) until it is recognised or the signal is cancelled.
        /// </summary>
        public void Authenticate(CryptoObject crypto, CancellationSignal cancel, int flags, AuthenticationCallback callback, Handler handler)
        {
            pendingCrypto = crypto;
            pendingCancel = cancel;
            pendingCallback = callback;
        }

        /// <summary>Host input: a finger on the sensor, recognised or not. False when no authentication is waiting.</summary>
        public static bool Touch(bool recognised)
        {
            var callback = pendingCallback;
            if (callback == null || (pendingCancel != null && pendingCancel.IsCanceled))
            {
                pendingCallback = null;
                return false;
            }
            if (recognised)
            {
                pendingCallback = null;
                callback.OnAuthenticationSucceeded(new AuthenticationResult(pendingCrypto));
            }
            else
            {
                callback.OnAuthenticationFailed();
            }
            return true;
        }

        public sealed class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Cipher cipher)
            {
                Cipher = cipher;
            }

            public Cipher Cipher { get; private set; }
        }

        public class AuthenticationResult : Java.Lang.Object
        {
            internal AuthenticationResult(CryptoObject crypto)
            {
                CryptoObject = crypto;
            }

            public CryptoObject CryptoObject { get; private set; }
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            protected AuthenticationCallback()
            {
            }

            public virtual void OnAuthenticationError(FingerprintState errorCode, ICharSequence errString) { }
            public virtual void OnAuthenticationFailed() { }
            public virtual void OnAuthenticationHelp(FingerprintState helpCode, ICharSequence helpString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
        }
    }
}
