// Stand-in for Mono.Android (plain host stand-in): Java.Util (Calendar over DateTime, collections, Scanner, concurrency).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        Date = 5,
        DayOfMonth = 5,
        DayOfYear = 6,
        DayOfWeek = 7,
        Hour = 10,
        HourOfDay = 11,
        Minute = 12,
        Second = 13,
        Millisecond = 14,
    }

    public class Calendar : Java.Lang.Object
    {
        DateTime value = DateTime.Now;

        public static Calendar Instance { get { return new Calendar(); } }

        /// <summary>
        /// The zone argument is ignored; the calendar always uses local time.
        /// </summary>
        public static Calendar GetInstance(TimeZone zone) { return new Calendar(); }

        public long TimeInMillis
        {
            get { return new DateTimeOffset(value).ToUnixTimeMilliseconds(); }
            set { this.value = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime; }
        }

        public Date Time
        {
            get { return new Date(TimeInMillis); }
            set { TimeInMillis = value.Time; }
        }

        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Year: return value.Year;
                case CalendarField.Month: return value.Month - 1;
                case CalendarField.DayOfMonth: return value.Day;
                case CalendarField.DayOfYear: return value.DayOfYear;
                case CalendarField.DayOfWeek: return (int)value.DayOfWeek + 1;
                case CalendarField.Hour: return value.Hour % 12;
                case CalendarField.HourOfDay: return value.Hour;
                case CalendarField.Minute: return value.Minute;
                case CalendarField.Second: return value.Second;
                case CalendarField.Millisecond: return value.Millisecond;
                default: return 0;
            }
        }

        /// <summary>
        /// Set is done as an Add of the difference. Setting Month to 1 on January 31 gives February
        /// 28 or 29, while lenient Java goes on into March.
        /// </summary>
        public void Set(CalendarField field, int amount)
        {
            Add(field, amount - Get(field));
        }

        public void Set(int year, int month, int date)
        {
            // Milliseconds are reset to zero here, where Java keeps them.
            value = new DateTime(year, 1, 1, value.Hour, value.Minute, value.Second).AddMonths(month).AddDays(date - 1);
        }

        public void Set(int year, int month, int date, int hourOfDay, int minute, int second)
        {
            value = new DateTime(year, 1, 1, hourOfDay, minute, second).AddMonths(month).AddDays(date - 1).AddMilliseconds(value.Millisecond);
        }

        public void Add(CalendarField field, int amount)
        {
            switch (field)
            {
                case CalendarField.Year: value = value.AddYears(amount); break;
                case CalendarField.Month: value = value.AddMonths(amount); break;
                case CalendarField.DayOfMonth:
                case CalendarField.DayOfYear:
                case CalendarField.DayOfWeek: value = value.AddDays(amount); break;
                case CalendarField.Hour:
                case CalendarField.HourOfDay: value = value.AddHours(amount); break;
                case CalendarField.Minute: value = value.AddMinutes(amount); break;
                case CalendarField.Second: value = value.AddSeconds(amount); break;
                case CalendarField.Millisecond: value = value.AddMilliseconds(amount); break;
            }
        }
    }

    public class Date : Java.Lang.Object
    {
        public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
        public Date(long time) { Time = time; }
        public long Time { get; set; }
    }

    public class TimeZone : Java.Lang.Object
    {
        public static TimeZone Default { get { return new TimeZone(); } }
        public string ID { get { return TimeZoneInfo.Local.Id; } }
    }

    public class Locale : Java.Lang.Object
    {
        readonly string tag;
        public Locale(string language) { tag = language; }
        public Locale(string language, string country) { tag = language + "_" + country; }
        /// <summary>
        /// Only the language is used, so the default locale has no country.
        /// </summary>
        public static Locale Default { get { return new Locale(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName); } }
        public override string ToString() { return tag; }
    }

    public class HashMap : Java.Lang.Object
    {
        readonly Dictionary<Java.Lang.Object, Java.Lang.Object> map = new Dictionary<Java.Lang.Object, Java.Lang.Object>();
        public HashMap() { }
        protected HashMap(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// A null key throws here, while Java's HashMap accepts one.
        /// </summary>
        public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value) { map.TryGetValue(key, out var old); map[key] = value; return old; }
        public Java.Lang.Object Get(Java.Lang.Object key) { map.TryGetValue(key, out var v); return v; }
        public int Size() { return map.Count; }
    }

    public sealed class Scanner : Java.Lang.Object
    {
        readonly System.IO.Stream input;
        public Scanner(System.IO.Stream input) { this.input = input; }
        /// <summary>
        /// The pattern is ignored; Next returns the rest of the stream, and HasNext stays true
        /// afterwards.
        /// </summary>
        public Scanner UseDelimiter(string pattern) { return this; }
        public bool HasNext { get { return input != null && input.CanRead; } }
        public string Next() { return new System.IO.StreamReader(input).ReadToEnd(); }
    }
}

namespace Java.Util.Concurrent
{
}

namespace Java.Util.Concurrent.Atomic
{
    public class AtomicBoolean : Java.Lang.Object
    {
        bool value;
        public AtomicBoolean() { }
        public AtomicBoolean(bool initialValue) { value = initialValue; }
        public bool Get() { return value; }
        public void Set(bool newValue) { value = newValue; }
    }
}
