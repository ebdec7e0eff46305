/*
 * Formats a DateTime as dd.MM.yyyy under the ru-RU culture, whatever the thread's culture.
 */
using System;
using System.Globalization;

namespace SolnoLor.Utilities.Helpers
{
    public static class DateTimeExtension
    {
        public static string ToLocalString(this DateTime date)
        {
            return date.ToString("dd.MM.yyyy", new CultureInfo("ru-RU"));
        }
    }
}
