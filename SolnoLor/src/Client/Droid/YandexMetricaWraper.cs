/*
 * Implements IMetrica on top of the AppMetrica SDK. Start activates the SDK for the application
 * context, and the report methods forward events and errors. Every call is wrapped so that an SDK
 * exception is logged at debug level and never reaches the caller.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Yandex.Metrica;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using Org.Json;
using ardroid = Android;



namespace SolnoLor.Client.Droid
{
    class YandexMetricaWraper : IMetrica
    {
        /// <summary>
        /// Log tag for the debug messages written when an SDK call throws.
        /// </summary>
        private string TAG = "YandexMetricaWraper";
        public YandexMetricaWraper()
        {
            


        }

        /// <summary>
        /// Both Start overloads run the same activation: they build a config with the builder and
        /// activate it on the application context.
        /// </summary>
        public void Start(uint apiKey)
        {
            try
            {
                var builder = YandexMetricaConfig.NewConfigBuilder("YOUR_APPMETRICA_API_KEY");
                YandexMetrica.Activate(ardroid.App.Application.Context, builder.Build());
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
            }
        }


        public void Start(string apiKey)
        {
            try
            {
                var builder = YandexMetricaConfig.NewConfigBuilder("YOUR_APPMETRICA_API_KEY");
                YandexMetrica.Activate(ardroid.App.Application.Context, builder.Build());
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
            }
        }


        public void ReportExit()
        {
        }



        public void ReportEvent(string eventName)
        {
            try
            {
               YandexMetrica.ReportEvent(eventName);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
            }
        }


        public void ReportEvent(string eventName, string jsonInfoString)
        {
            try
            {
                // The extra info is passed as a JSON string alongside the event name.
                YandexMetrica.ReportEvent(eventName, jsonInfoString);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Debug(TAG, ex.StackTrace);
            }
        }


        public void ReportError(string message, Exception ex)
        {
            try
            {
                // The SDK's error report takes a Java Throwable, so one is built from the message
                // text.
                Java.Lang.Throwable exeption = new Java.Lang.Throwable(message);
                YandexMetrica.ReportError(message, exeption);
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug(TAG, e.StackTrace);
            }
        }
    }
}
