/*
 * Date picker dialog that takes months numbered from 1 and converts them to the zero-based months
 * Android's dialog uses, with guarded setters for the date range.
 */
using System;
using Android.App;
using Android.Content;

namespace SolnoLor.Client.Droid.Extensions
{
	internal class DateTimePickerDialog : DatePickerDialog
	{
		/// <summary>
		/// Each constructor subtracts 1 from the month. For example, a March DateTime (Month 3)
		/// opens on month index 2.
		/// </summary>
		public DateTimePickerDialog(Context context, EventHandler<DatePickerDialog.DateSetEventArgs> callBack, int year,
			int monthOfYear, int dayOfMonth)
			: base(context, callBack, year, monthOfYear - 1, dayOfMonth)
		{
		}

		public DateTimePickerDialog(Context context, EventHandler<DatePickerDialog.DateSetEventArgs> callBack, DateTime date)
			: base(context, callBack, date.Year, date.Month - 1, date.Day)
		{
		}

		public DateTimePickerDialog(Context context, int theme, EventHandler<DatePickerDialog.DateSetEventArgs> callBack, int year,
			int monthOfYear, int dayOfMonth)
			: base(context, theme, callBack, year, monthOfYear - 1, dayOfMonth)
		{
		}

		public DateTimePickerDialog(Context context, IOnDateSetListener callBack, int year, int monthOfYear, int dayOfMonth)
		 : base(context, callBack, year, monthOfYear - 1, dayOfMonth)
		{ }

		public DateTimePickerDialog(Context context, IOnDateSetListener callBack, DateTime date)
		 : base(context, callBack, date.Year, date.Month - 1, date.Day)
		{ }

		public DateTimePickerDialog(Context context, int theme, IOnDateSetListener callBack, int year, int monthOfYear,
			int dayOfMonth)
			: base(context, theme, callBack, year, monthOfYear - 1, dayOfMonth)
		{
		}

		/// <summary>
		/// Skipped on the two listed Lenovo products. If the picker rejects the limit, it is logged
		/// rather than thrown; maxDate is in epoch milliseconds.
		/// </summary>
		public void SetMaxDate(long maxDate)
		{
			if (Android.OS.Build.Manufacturer.Equals("LENOVO"))
			{
				if (Android.OS.Build.Product.Equals("K900_ROW") || Android.OS.Build.Product.Equals("P780_ROW"))
				{
					return;
				}
			}

			try
			{
				DatePicker.MaxDate = maxDate;
			}
			catch (Exception e)
			{
				Android.Util.Log.Error("DateTimePickerDialog SetMaxDate", e.Message);
			}
		}

		/// <summary>
		/// Same device skip and logging as SetMaxDate, applied to the lower bound.
		/// </summary>
		public void SetMinDate(long minDate)
		{
			if (Android.OS.Build.Manufacturer.Equals("LENOVO"))
			{
				if (Android.OS.Build.Product.Equals("K900_ROW") || Android.OS.Build.Product.Equals("P780_ROW"))
				{
					return;
				}
			}

			try
			{
				DatePicker.MinDate = minDate;
			}
			catch (Exception e)
			{
				Android.Util.Log.Error("DateTimePickerDialog SetMinDate", e.Message);
			}
		}
	}
}
