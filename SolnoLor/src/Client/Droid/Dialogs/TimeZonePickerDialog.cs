/*
 * Lists the system time zones in a bound list view and stores the tapped entry's formatted name in
 * SelectedTimeZoneName. That setter raises OnSelectionDataChange, and the dialog then dismisses
 * itself. The list is rebuilt from TimeZoneInfo each time the dialog is created. Cancel dismisses
 * without touching the selection.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Dialogs
{
    public class TimeZonePickerDialog : MvxDialogFragment
    {
        /// <summary>
        /// Raised with null args on every assignment to SelectedTimeZoneName, even when the value
        /// is unchanged.
        /// </summary>
        public EventHandler OnSelectionDataChange;
        private AlertDialog _alertDialog;
        private string _selectedTimeZoneName;

        public string SelectedTimeZoneName
        {
            get { return _selectedTimeZoneName; }
            set
            {
                _selectedTimeZoneName = value;
                OnSelectionDataChange?.Invoke(this, null);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            EnsureBindingContextSet(savedState);
            var view = this.BindingInflate(Resource.Layout.TimeZonePickerDialog, null);
            view.FindViewById<Button>(Resource.Id.cancelButton).Click += CloseButtonClick;
            // ItemClick receives the GuTimeZone object that PrepareTimeZoneList built for the
            // tapped row.
            PrepareTimeZoneList(view).ItemClick = new MvxCommand<GuTimeZone>(ItemSelected);
            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            _alertDialog = builder.Create();
            return _alertDialog;
        }

        private static MvxListView PrepareTimeZoneList(View view)
        {
            // Keeps zones whose display name has a slash but no space and no hyphen, sorted by
            // whole-hour base offset. Only the Hours part is shown, so an offset of +5:30 appears
            // as (UTC +5:00) and -3 as (UTC -3:00). Zero takes the first branch and shows (UTC
            // 0:00), since negative hours already carry their own minus sign.
            var timeZones = TimeZoneInfo
                    .GetSystemTimeZones()
                    .Where(timeZoneInfo => !timeZoneInfo.DisplayName.Contains(" ") && timeZoneInfo.DisplayName.Contains("/") && !timeZoneInfo.DisplayName.Contains("-"))
                    .OrderBy(timeZoneInfo => timeZoneInfo.BaseUtcOffset.Hours)
                    .ToList()
                    .Select(x => new GuTimeZone()
                    {
                        Name = (x.BaseUtcOffset.Hours <= 0) ? string.Format("(UTC {0}:00) {1}", x.BaseUtcOffset.Hours, x.DisplayName) : string.Format("(UTC +{0}:00) {1}", x.BaseUtcOffset.Hours, x.DisplayName),
                        ItemChecked = false
                    })
                    .ToList();

            var mvxListView = view.FindViewById<MvxListView>(Resource.Id.listView);
            mvxListView.ItemsSource = timeZones;
            return mvxListView;
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            HideDialog();
        }

        private void ItemSelected(GuTimeZone selectedTimeZone)
        {
            // The assignment raises OnSelectionDataChange before the dialog closes.
            SelectedTimeZoneName = selectedTimeZone.Name;
            // Dismisses the dialog, which also removes the fragment.
            HideDialog();
        }

        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
        {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }

        public void HideDialog()
        {
            // DismissAllowingStateLoss lets the dismiss go through even when the activity's state
            // has already been saved.
            DismissAllowingStateLoss();
        }
    }

    public class TimeZoneInfoEx
    {
        public TimeZoneInfo TimeZoneInfo { get; set; }
        public bool IsChecked;
    }
}
