// Stand-in for Xamarin.Insights and Yandex AppMetrica (plain host stand-in): crash reports and analytics events are recorded nowhere.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Xamarin
{
    public static class Insights
    {
        public enum Severity
        {
            Warning,
            Error,
            Critical,
        }

        public static void Initialize(string apiKey, Context context, bool blockOnStartupCrashes)
        {
        }

        public static void Report(Exception exception, string key, string value, Severity warningLevel = Severity.Warning)
        {
        }
    }
}

namespace Com.Yandex.Metrica
{
    public class YandexMetricaConfig : Java.Lang.Object
    {
        YandexMetricaConfig(string apiKey)
        {
        }

        public static Builder NewConfigBuilder(string apiKey)
        {
            return new Builder(apiKey);
        }

        public class Builder : Java.Lang.Object
        {
            readonly string apiKey;

            internal Builder(string apiKey)
            {
                this.apiKey = apiKey;
            }

            public YandexMetricaConfig Build()
            {
                return new YandexMetricaConfig(apiKey);
            }
        }
    }

    public static class YandexMetrica
    {
        public static void Activate(Context context, YandexMetricaConfig config)
        {
        }

        public static void ReportEvent(string eventName)
        {
        }

        public static void ReportEvent(string eventName, string jsonValue)
        {
        }

        public static void ReportEvent(string eventName, IDictionary<string, Java.Lang.Object> attributes)
        {
        }

        public static void ReportError(string message, Java.Lang.Throwable error)
        {
        }

        public static void PauseSession(Activity activity)
        {
        }

        public static void ResumeSession(Activity activity)
        {
        }
    }
}
