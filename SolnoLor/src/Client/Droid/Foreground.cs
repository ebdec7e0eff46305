/*
 * Registers one process-wide listener for activity lifecycle callbacks and relays each callback as
 * a C# event that carries the activity. Instance stays null until Init has run, so subscribers
 * must call Init first. On pause and resume it also pauses or resumes the Yandex Metrica session
 * before raising the event, so a metrics failure never stops the event from being delivered.
 */
using System;
using Android.App;
using Android.Util;
using Android.OS;
using Java.Lang;
using Com.Yandex.Metrica;

namespace SolnoLor.Client.Droid
{
    public class Foreground : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        const string TAG = "Foreground";

        static Foreground instance;

        /// <summary>
        /// Only the first call creates the instance and registers it with the application. Later
        /// calls, even with another Application, do nothing.
        /// </summary>
        public static void Init(Application app)
        {
            if (instance == null)
            {
                instance = new Foreground();
                app.RegisterActivityLifecycleCallbacks(instance);
            }
        }

        /// <summary>
        /// Returns null until Init has been called.
        /// </summary>
        public static Foreground Instance
        {
            get { return instance; }
        }

        Foreground()
        {
        }

        public event EventHandler<Activity> OnResumeHandler;
        public event EventHandler<Activity> OnPauseHandler;
        public event EventHandler<Activity> OnStartHandler;
        public event EventHandler<Activity> OnStopHandler;
        public event EventHandler<Activity> OnCreateHandler;
        public event EventHandler<Activity> OnDestroyHandler;

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            Log.Debug(TAG, "OnActivityCreated");
            if (OnCreateHandler != null)
                OnCreateHandler(this, activity);
        }

        public void OnActivityDestroyed(Activity activity)
        {
            Log.Debug(TAG, "OnActivityDestroyed");
            if (OnDestroyHandler != null)
                OnDestroyHandler(this, activity);
        }

        /// <summary>
        /// When the session pause throws IllegalStateException, the library is activated again with
        /// a new config. Every exception is logged and swallowed, and OnPauseHandler is raised in
        /// all cases.
        /// </summary>
        public void OnActivityPaused(Activity activity)
        {
            Log.Debug(TAG, "OnActivityPaused");
            try
            {
                YandexMetrica.PauseSession(activity);
            }
            catch (System.Exception e)
            {
                Log.Debug(TAG, e.StackTrace);
                if (e is Java.Lang.IllegalStateException)
                {
                    var configBuilder = YandexMetricaConfig.NewConfigBuilder("YOUR_YANDEX_METRICA_API_KEY");
                    YandexMetrica.Activate(Application.Context, configBuilder.Build());
                }
            }

            if (OnPauseHandler != null)
                OnPauseHandler(this, activity);
        }

        /// <summary>
        /// Mirrors the pause handler: the session is resumed, re-activation is tried on
        /// IllegalStateException, and OnResumeHandler is raised afterwards whatever happened.
        /// </summary>
        public void OnActivityResumed(Activity activity)
        {
            Log.Debug(TAG, "OnActivityResumed");
            try
            {
                YandexMetrica.ResumeSession(activity);
            }
            
            catch (System.Exception e)
            {
                Log.Debug(TAG, e.StackTrace);
                if (e is Java.Lang.IllegalStateException)
                {
                    var configBuilder = YandexMetricaConfig.NewConfigBuilder("YOUR_YANDEX_METRICA_API_KEY");
                    YandexMetrica.Activate(Application.Context, configBuilder.Build());
                }
            }

            if (OnResumeHandler != null)
                OnResumeHandler(this, activity);
        }

        /// <summary>
        /// Only logs; no event is raised for saved instance state.
        /// </summary>
        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            Log.Debug(TAG, "OnActivitySaveInstanceState");
        }

        public void OnActivityStarted(Activity activity)
        {
            Log.Debug(TAG, "OnActivityStarted");
            if (OnStartHandler != null)
                OnStartHandler(this, activity);
        }

        public void OnActivityStopped(Activity activity)
        {
            Log.Debug(TAG, "OnActivityStopped");

            if (OnStopHandler != null)
                OnStopHandler(this, activity);
        }
    }
}
