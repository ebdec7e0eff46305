/*
 * Converts between DateTime and Unix seconds or milliseconds counted from 1970-01-01, and compares
 * nullable dates by calendar day.
 */
using System;

namespace SolnoLor.Common.Extensions
{
    public static class DateTimeExt
    {
        public static bool CompareDate(this DateTime? dateTime, DateTime? comparingDate)
        {
            // Two nulls, or two equal values, count as the same date. A single null never matches.
            if (dateTime == comparingDate)
            {
                return true;
            }

            if (dateTime.HasValue && comparingDate.HasValue)
            {
                // Formatting to day, month and year drops the time, so 1 May 09:00 and 1 May 23:00
                // compare equal. Kind is not considered.
                return dateTime.Value.ToString("dd MM yyyy") == comparingDate.Value.ToString("dd MM yyyy");
            }

            return false;
        }

        public static DateTime FromUnixTime(this long ticks)
        {
           var dt =  new DateTime(1970, 1, 1);

           // The epoch has Unspecified kind, which ToLocalTime treats as UTC, so the result is
           // local time.
           return dt.AddSeconds(ticks).ToLocalTime();
        }

        /// <summary>
        /// Мягкое преобразование в time_t
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long ToUnixTime(this DateTime dateTime)
        {
            var dt = new DateTime(1970, 1, 1);
            var span = dateTime - dt;

            // The epoch is subtracted regardless of the argument's Kind, and the cast truncates:
            // 00:01:30.9 after the epoch gives 90.
            return (long)span.TotalSeconds;
        }

        /// <summary>
        /// Точное преобразование в time_t
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long ToUnixTimeStamp(this DateTime dateTime)
        {
            var dt = new DateTime(1970, 1, 1);

            var span = dateTime - dt;

            // Same span as ToUnixTime but in milliseconds, so 00:01:30.9 gives 90900.
            return (long)span.TotalMilliseconds;
        }
    }
}
