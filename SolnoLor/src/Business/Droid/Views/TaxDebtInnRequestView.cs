/*
 * Android fragment for a tax-debt request form, bound to its view model through MvvmCross, placed
 * in the root content frame and added to the back stack. After the view is created it makes the
 * fragment the focus listener of the birth-place field. It also attaches date pickers to the
 * birth-date and passport-issue-date fields. Each picker writes the chosen date back to the view
 * model and refreshes all bindings.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using System;

namespace SolnoLor.Business.Droid.Views
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(TaxDebtInnRequestViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class TaxDebtInnRequestView : BusyCapableMvxFragment<TaxDebtInnRequestViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			_pageTitleCapitalizeFirst = false;
			// The base call runs for its side effects; its returned view is replaced by the
			// binding-inflated layout.
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.fragment_tax_debt_inn_request, null);
			HideKeyboardOnLostFocus(view);
			HasOptionsMenu = true;
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			SetBirthDatePickerDialog();
			SetIssueDatePickerDialog();
		}

		private void HideKeyboardOnLostFocus(View view)
		{
			EditText emailEditText = view.FindViewById(Resource.Id.birthPlaceValue) as EditText;

			// The fragment itself receives focus changes of the birth-place field.
			emailEditText.OnFocusChangeListener = this;
		}

		private void SetBirthDatePickerDialog()
		{
			View.FindViewById<TextView>(Resource.Id.birthDateValue).Click += delegate
			{
				// An unset birth date opens the picker at a fixed default date.
				var initDate = ViewModel.BirthDate != null ? (DateTime)ViewModel.BirthDate : new DateTime(2000, 1, 1);
				var dialog = new DateTimePickerDialog(ParentActivity,
				delegate (object obj, DatePickerDialog.DateSetEventArgs selDateArgs) {
					ViewModel.BirthDate = selDateArgs.Date;
					// Raising every property change refreshes all bound fields, including the date
					// text.
					ViewModel.RaiseAllPropertiesChanged();
				}, initDate);

				var maxDate = Java.Util.Calendar.Instance;
				// Only the year is moved back by 14, and month and day stay as today, so the
				// latest selectable date is today's date fourteen years earlier.
				maxDate.Set(Java.Util.CalendarField.Year, DateTime.Now.AddYears(-14).Year);
				dialog.SetMaxDate(maxDate.TimeInMillis);
				dialog.Show();
			};
		}

		private void SetIssueDatePickerDialog()
		{
			View.FindViewById<TextView>(Resource.Id.issueDateValue).Click += delegate
			{
				var initDate = ViewModel.PassportIssueDate != null ? (DateTime)ViewModel.PassportIssueDate : new DateTime(2000, 1, 1);
				var dialog = new DateTimePickerDialog(ParentActivity,
				delegate (object obj, DatePickerDialog.DateSetEventArgs selDateArgs) {
					ViewModel.PassportIssueDate = selDateArgs.Date;
					ViewModel.RaiseAllPropertiesChanged();
				}, initDate);

				var maxDate = Java.Util.Calendar.Instance;
				// Setting the current year on the current instant leaves the maximum at now, so
				// future issue dates cannot be picked.
				maxDate.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);
				dialog.SetMaxDate(maxDate.TimeInMillis);
				dialog.Show();
			};
		}
	}
}
