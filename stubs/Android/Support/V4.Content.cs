// Stand-in for the Android Support v4 content and fingerprint libraries (plain host stand-in): compat lookups pass to the context; the file provider gives a content uri for the file; there is no fingerprint hardware.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            return context.GetColor(id).ToArgb();
        }

        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id)
        {
            return context.GetDrawable(id);
        }

        public static ColorStateList GetColorStateList(Context context, int id)
        {
            return context.Resources.GetColorStateList(id);
        }

        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission);
        }
    }

    public class FileProvider : Java.Lang.Object
    {
        /// <summary>content://authority/files/path-of-the-file, as the provider would share it.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            // Unlike the support library, which maps the file through the provider's configured
            // path roots and throws for a file outside them, this stub always joins the authority,
            // a files segment and the absolute path, with no check.
            return Android.Net.Uri.Parse("content://" + authority + "/files/" + file.AbsolutePath.TrimStart('/'));
        }
    }
}

namespace Android.Support.V4.Content.PM
{
    internal class ContentPMNamespace
    {
    }
}

namespace Android.Support.V4.Hardware.Fingerprint
{
    public sealed class FingerprintManagerCompat : Java.Lang.Object
    {
        FingerprintManagerCompat()
        {
        }

        public static FingerprintManagerCompat From(Context context)
        {
            return new FingerprintManagerCompat();
        }

        /// <summary>
        /// Always false here, whatever the device, where the support library asks the fingerprint
        /// service.
        /// </summary>
        public bool IsHardwareDetected => false;

        public bool HasEnrolledFingerprints => false;

        public void Authenticate(CryptoObject crypto, int flags, Android.Support.V4.OS.CancellationSignal cancel, AuthenticationCallback callback, Handler handler)
        {
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }

            public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString)
            {
            }

            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }
        }

        public sealed class AuthenticationResult : Java.Lang.Object
        {
            public AuthenticationResult(CryptoObject crypto)
            {
                CryptoObject = crypto;
            }

            public CryptoObject CryptoObject { get; }
        }

        public class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Javax.Crypto.Cipher cipher)
            {
                Cipher = cipher;
            }

            public Javax.Crypto.Cipher Cipher { get; }
        }
    }
}

namespace Android.Support.V4.OS
{
    public sealed class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }

        public void Cancel()
        {
            IsCanceled = true;
        }
    }
}

namespace Android.Support.V4.Os
{
    internal class OsNamespace
    {
    }
}

namespace Android.Support.V4.Text
{
    internal class TextNamespace
    {
    }
}
