/*
 * The app's Application class. On start it registers itself for activity lifecycle callbacks and
 * initialises the CrossCurrentActivity plugin. It then records each activity as the plugin's
 * current one when that activity is created, started or resumed, so shared code can reach the
 * foreground activity.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.App;
using Plugin.CurrentActivity;
using ardroid = Android;

namespace SolnoLor.Client.Droid
{
    [Application]
    public class MainApplication : Application, ardroid.App.Application.IActivityLifecycleCallbacks
	{
		/// <summary>
		/// Xamarin needs this handle constructor to wrap the application instance that Android
		/// creates.
		/// </summary>
		public MainApplication(IntPtr handle, JniHandleOwnership transer)
		  :base(handle, transer)
		{
		}

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterActivityLifecycleCallbacks(this);
            CrossCurrentActivity.Current.Init(this);
        }


        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }
        
        public void OnActivityCreated(ardroid.App.Activity activity, ardroid.OS.Bundle savedInstanceState)
        {
            // Because created, started and resumed all set it, the last activity to come to the
            // front wins. Paused, stopped and destroyed leave it unchanged.
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(ardroid.App.Activity activity)
        {
        }

        public void OnActivityPaused(ardroid.App.Activity activity)
        {
        }

        public void OnActivityResumed(ardroid.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(ardroid.App.Activity activity, ardroid.OS.Bundle outState)
        {
        }

        public void OnActivityStarted(ardroid.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(ardroid.App.Activity activity)
        {
        }
    }
}
