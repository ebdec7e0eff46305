// Stand-in for Mono.Android (plain host stand-in): Android.Hardware.Fingerprints (the host has no fingerprint sensor).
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

        public bool IsHardwareDetected { get { return false; } }
        public bool HasEnrolledFingerprints { get { return false; } }

        /// <summary>
        /// No sensor: the callback is never called.
        /// </summary>
        public void Authenticate(CryptoObject crypto, CancellationSignal cancel, int flags, AuthenticationCallback callback, Handler handler)
        {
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
