/*
 * Initializes Firebase when the Android application starts. The application also registers itself
 * for activity lifecycle events, so that CrossCurrentActivity always refers to the activity most
 * recently created, started or resumed. Pause, stop, destroy and save-state events are received
 * but change nothing.
 */
namespace SolnoLor.Business.Droid
{
    using System;

    using Android.App;
    using Android.Runtime;

    [Application]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// The Android runtime uses this handle constructor to create the managed instance for the
        /// native application object.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Firebase.FirebaseApp.InitializeApp(this);
            // The application object is its own callback, so the On* methods below run for every
            // activity in the process.
            this.RegisterActivityLifecycleCallbacks(this);

        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            this.UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState)
        {
            // Creation, start and resume all set the current activity, so whichever of these fired
            // last decides which activity other code sees.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {

        }

        public void OnActivityPaused(Activity activity)
        {
            
        }

        public void OnActivityResumed(Activity activity)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState)
        {

        }

        public void OnActivityStarted(Activity activity)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {

        }
    }
}
