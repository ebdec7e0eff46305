// Stand-in for Mono.Android (plain host stand-in): Android.Views.InputMethods (no soft keyboard: the manager only remembers whether it was asked to show one).
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        InputMethodManager()
        {
        }

        public bool IsSoftInputShown { get; private set; }

        /// <summary>
        /// No keyboard is shown here: the call only sets IsSoftInputShown and always returns true.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            IsSoftInputShown = true;
            return true;
        }

        public void ShowSoftInputFromInputMethod(IBinder token, ShowFlags flags)
        {
            IsSoftInputShown = true;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            bool wasShown = IsSoftInputShown;
            IsSoftInputShown = false;
            return wasShown;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            IsSoftInputShown = !IsSoftInputShown;
        }
    }
}
