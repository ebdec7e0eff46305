using Android.Views.Accessibility;
using SolnoLor.Utilities.Interfaces;
using Android.App;
using Android.Util;

namespace SolnoLor.Business.Droid.Plugins
{
    /// <summary>
    /// Reads the accessibility settings from the application context.
    /// </summary>
    public class AccessibilityProviderPlugin : IAccessibilityProvider
    {
        private readonly Android.Content.Context _context = global::Android.App.Application.Context;

        public bool AccessibilityVoiceApp
        {
            get
            {
                var manager = (AccessibilityManager)_context.GetSystemService(global::Android.Content.Context.AccessibilityService);
                // Touch exploration is turned on when a screen reader is active.
                return manager.IsTouchExplorationEnabled;
            }
        }

        public bool HightContrast
        {
            get
            {
                var accessibilityManager = (AccessibilityManager)_context.GetSystemService(global::Android.Content.Context.AccessibilityService);
                var amClass = accessibilityManager.Class;
                try
                {
                    // isHighTextContrastEnabled is called through reflection. If the method is
                    // missing or returns nothing, the result is false.
                    var isHighTextContrastEnabled = amClass.GetMethod("isHighTextContrastEnabled", null);
                    var result = isHighTextContrastEnabled?.Invoke(accessibilityManager, null);
                    if (result != null)
                    {
                        return (bool)result;
                    }
                }
                catch (Java.Lang.NoSuchMethodException e)
                {
                    Log.Info("fail", "isHighTextContrastEnabled invoked with an exception" + e.Message);
                }

                return false;
            }
        }
    }
}
