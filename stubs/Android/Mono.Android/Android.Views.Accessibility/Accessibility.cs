// Stand-in for Mono.Android (plain host stand-in): Android.Views.Accessibility (no screen reader runs on the host).
using System;

namespace Android.Views.Accessibility
{
    public sealed class AccessibilityManager : Java.Lang.Object
    {
        AccessibilityManager()
        {
        }

        public bool IsEnabled { get { return false; } }
        public bool IsTouchExplorationEnabled { get { return false; } }
    }
}
