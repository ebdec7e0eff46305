/*
 * Date picker dialog whose constructors take one-based months, or a DateTime, and pass the
 * zero-based month Android's dialog expects: month 3, or a March date, becomes 2. Constructors
 * mirror the base ones for event-handler and listener callbacks, with and without a theme.
 * SetMaxDate and SetMinDate apply limits to the inner DatePicker, but skip two specific device
 * products entirely and log any exception from the setter instead of rethrowing it.
 */
using System;
using Android.Content;
using Android.Util;
using Android.App;
using Android.Runtime;
using Android.OS;

namespace SolnoLor.Business.Droid.Extensions
{
    class DateTimePickerDialog : DatePickerDialog
    {
        public DateTimePickerDialog(Context context, EventHandler<DatePickerDialog.DateSetEventArgs> callBack,
          int year, int monthOfYear, int dayOfMonth)
          : base(context, callBack, year, monthOfYear - 1, dayOfMonth)
        {
        }

        public DateTimePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, DateTime date)
             : base(context, callBack, date.Year, date.Month - 1, date.Day)
        {
        }

        public DateTimePickerDialog(Context context, int theme, EventHandler<DateSetEventArgs> callBack,
            int year, int monthOfYear, int dayOfMonth)
            : base(context, theme, callBack, year, monthOfYear - 1, dayOfMonth)
        {

        }

        public DateTimePickerDialog(Context context, IOnDateSetListener callBack,
           int year, int monthOfYear, int dayOfMonth)
           : base(context, callBack, year, monthOfYear - 1, dayOfMonth)
        {
        }

        public DateTimePickerDialog(Context context, IOnDateSetListener callBack, DateTime date)
             : base(context, callBack, date.Year, date.Month - 1, date.Day)
        {
        }

        public DateTimePickerDialog(Context context, int theme, IOnDateSetListener callBack,
            int year, int monthOfYear, int dayOfMonth)
            : base(context, theme, callBack, year, monthOfYear - 1, dayOfMonth)
        {

        }

        /// <summary>
        /// maxDate is in milliseconds since the epoch, as DatePicker.MaxDate expects.
        /// </summary>
        public void SetMaxDate(long maxDate)
        {
            // On the two listed products no limit is applied at all, so callers cannot rely on the
            // range being enforced there; the comparisons are case-sensitive.
            if (Build.Manufacturer.Equals("LENOVO"))
            {
                if (Build.Product.Equals("K900_ROW") || Build.Product.Equals("P780_ROW"))
                    return;
            }
            try
            {
                DatePicker.MaxDate = maxDate;
            }
            catch (Exception ex)
            {
                Log.Error("DateTimePickerDialog SetMaxDate", ex.Message);
            }
        }

        /// <summary>
        /// Same device skip and error handling as SetMaxDate, applied to the lower bound.
        /// </summary>
        public void SetMinDate(long minDate)
        {
            if (Build.Manufacturer.Equals("LENOVO"))
            {
                if (Build.Product.Equals("K900_ROW") || Build.Product.Equals("P780_ROW"))
                    return;
            }
            try
            {
                DatePicker.MinDate = minDate;
            }
            catch (Exception ex)
            {
                Log.Error("DateTimePickerDialog SetMinDate", ex.Message);
            }
        }

    }
}
