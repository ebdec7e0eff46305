using Android.Hardware.Fingerprints;

namespace SolnoLor.Business.Droid.Helpers
{
    /// <summary>
    /// Forwards FingerprintManager callbacks to FingerprintUiHelper, casting state codes to int.
    /// </summary>
    public class FingerprintCallback : FingerprintManager.AuthenticationCallback
    {
        private FingerprintUiHelper _helper;

        public FingerprintCallback(FingerprintUiHelper helper)
            : base()
        {
            _helper = helper;
        }

        public override void OnAuthenticationError(FingerprintState errorCode, Java.Lang.ICharSequence errString)
        {
            // ErrorCanceled is not forwarded to the helper; every other error code is.
            if (errorCode != FingerprintState.ErrorCanceled)
                _helper.OnAuthenticationError((int)errorCode, errString);
        }

        public override void OnAuthenticationHelp(FingerprintState helpCode, Java.Lang.ICharSequence helpString)
        {
            _helper.OnAuthenticationHelp((int)helpCode, helpString);
        }

        public override void OnAuthenticationSucceeded(FingerprintManager.AuthenticationResult result)
        {
            _helper.OnAuthenticationSucceeded(result);
        }

        public override void OnAuthenticationFailed()
        {
            // Called for a finger that was read but not recognised; this is not an error.
            _helper.OnAuthenticationFailed();
        }
    }
}
