/*
 * Wraps IMetrica event reporting. Events from users who are not authorized get an "_unauthorized"
 * suffix, and parameters are serialized to JSON via SerializeHelper. A null parameter object
 * suppresses the event, and three helpers build nested JSON strings by hand.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.Extensions
{
    public static class MetricaExtensions
    {
        public static void ReportEvent(this IMetrica metric, string eventName, MetricaParameter parameter, bool authozied)
        {
            // No event is sent at all when parameter is null, not even one without attributes.
            if (parameter == null)
            {
                return;
            }

            string postName = eventName;
            if (!authozied)
            {
                // Example: "login" becomes "login_unauthorized".
                postName += "_unauthorized";
            }

            metric.ReportEvent(postName, ParameterToJson(parameter));
        }

        public static void ReportEvent(this IMetrica metric, string eventName, MetricaParameter parameter)
        {
            if(parameter == null)
            {
                return;
            }

            metric.ReportEvent(eventName, ParameterToJson(parameter));
        }

        public static void ReportEvent(this IMetrica met, string eventName, bool authozied)
        {
            if (!authozied)
            {
                met.ReportEvent(eventName + "_unauthorized");

                return;
            }

            met.ReportEvent(eventName);
        }

        private static string ParameterToJson(MetricaParameter parameter)
        {
            return SerializeHelper.SerializeToJson(parameter.Parameters);
        }

        public static string TripleParameter(string p1, string p2, string p3)
        {
            // TripleParameter("a","b","c") gives {"a":{"b":"c"}}. Values are inserted verbatim,
            // without JSON escaping.
            return "{\"" + p1 + "\":{\"" + p2 + "\":\"" + p3 + "\"}}";
        }

        public static string QuadrupleParameter(string p0, string p1, string p2, string p3)
        {
            // Doubled braces are literal braces in string.Format, so a, b, c, d give
            // {"a":{"b":{"c":"d"}}}.
            return string.Format("{{\"{0}\":{{\"{1}\":{{\"{2}\":\"{3}\"}}}}}}", p0, p1, p2, p3);
        }

        public static string QuinaryParameter(string p0, string p1, string p2, string p3, string p4)
        {
            // Same pattern one level deeper: the last argument is the innermost string value.
            return string.Format("{{\"{0}\":{{\"{1}\":{{\"{2}\":{{\"{3}\":\"{4}\"}}}}}}}}", p0, p1, p2, p3, p4);
        }
    }
}
