/*
 * Form fragment for TaxDebtInnRequestViewModel, shown in RootViewModel's content_frame, added to
 * the back stack and cached. It inflates the bound request layout, points the series-and-number
 * field's focus listener at the fragment, and turns on the options menu. Two helpers attach date
 * pickers to the birth-date and issue-date fields. Each writes the chosen date to the view model
 * and raises every property change so that all bindings refresh.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using Java.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(TaxDebtInnRequestViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.TaxDebtInnRequestView")]
    public class TaxDebtInnRequestView : BusyCapableMvxFragment<TaxDebtInnRequestViewModel>
    {

        /// <summary>
        /// The view returned by the base class is discarded and replaced with the bound layout. It
        /// is inflated with a null parent, so the root element's layout parameters are not applied.
        /// </summary>
        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            _pageTitleCapitalizeFirst = false;
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.custom_service_tax_debt_inn_request_screen, null);

            HideKeyboardOnLostFocus(view);
            HasOptionsMenu = true;

            return view;
        }

        /// <summary>
        /// Only the focus listener is set here; what happens on focus change depends on how this
        /// fragment handles it.
        /// </summary>
        void HideKeyboardOnLostFocus(View view)
        {
            view.FindViewById<EditText>(Resource.Id.series_and_num).OnFocusChangeListener = this;
        }

        /// <summary>
        /// An unset birth date opens the picker at 1 January 2000. The latest selectable date is
        /// the current day and month with the year moved back 14: in year N, nothing after that day
        /// in year N-14 can be picked.
        /// </summary>
        void SetBirthDatePickerDialog()
        {
            View.FindViewById<TextView>(Resource.Id.birth_date).Click += (obj, args) =>
               {
                   var birthDate = ViewModel.BirthDate != null ? (DateTime)ViewModel.BirthDate : new DateTime(2000, 1, 1);
                   var dtp = new DateTimePickerDialog(ParentActivity
                                        , (dialog, selDateArgs) =>
                                        {
                                            ViewModel.BirthDate = selDateArgs.Date;
                                            ViewModel.RaiseAllPropertiesChanged();
                                        }
                                        , birthDate);
                   Calendar maxDate = Calendar.Instance;
                   maxDate.Set(CalendarField.Year, DateTime.Now.AddYears(-14).Year);
                   dtp.SetMaxDate(maxDate.TimeInMillis);
                   dtp.Show();
               };
        }

        /// <summary>
        /// Setting the year of the current calendar to the current year leaves it unchanged, so the
        /// issue date can be any day up to today.
        /// </summary>
        void SetIssueDatePickerDialog()
        {
            View.FindViewById<TextView>(Resource.Id.issue_date).Click += (obj, args) =>
            {
                var issueDate = ViewModel.PassportIssueDate != null ? (DateTime)ViewModel.PassportIssueDate : new DateTime(2000, 1, 1);
                var dtp = new DateTimePickerDialog(ParentActivity
                                    , (dialog, selDateArgs) =>
                                    {
                                        ViewModel.PassportIssueDate = selDateArgs.Date;
                                        ViewModel.RaiseAllPropertiesChanged();
                                    }
                                    , issueDate);
                Calendar maxDate = Calendar.Instance;
                maxDate.Set(CalendarField.Year, DateTime.Now.Year);
                dtp.SetMaxDate(maxDate.TimeInMillis);
                dtp.Show();
            };
        }
    }
}
