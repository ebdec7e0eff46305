/*
 * Lists system time zones in a bound list inside an AlertDialog. Tapping an item sets
 * SelectedTimeZoneName, which raises OnSelectionDataChange, and then closes the dialog. Cancel
 * closes it without changing anything. The list is rebuilt each time OnCreateDialog runs.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Business.Droid.Dialogs
{
    public class TimeZonePickerDialog : MvvmCross.Droid.Support.V4.MvxDialogFragment
    {
        /// <summary>
        /// The setter raises this on every assignment, even when the value is unchanged, with null
        /// args.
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
                if (OnSelectionDataChange != null)
                {
                    OnSelectionDataChange(this, null);
                }
            }
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            EnsureBindingContextSet(savedState);

            var view = this.BindingInflate(Resource.Layout.TimeZonePicker, null);
            var cancelButton = view.FindViewById<Button>(Resource.Id.buttonPincodePopupCancel);
            cancelButton.Click += CloseButtonClick;
            
            var timeZonePickerListView = PrepareTimeZoneList(view);
            // The list passes the tapped GuTimeZone to ItemSelected through this command.
            timeZonePickerListView.ItemClick = new MvxCommand<GuTimeZone>(ItemSelected);

            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);

            _alertDialog = builder.Create();
            return _alertDialog;
        }

        private static MvxListView PrepareTimeZoneList(View view)
        {
            // Keeps names that contain "/" but no space or hyphen: "Europe/Paris" stays,
            // "Etc/GMT-5" is dropped. Only whole offset hours are used, both for sorting and in
            // the label, so a +5:30 zone shows as "(UTC +5:00)". A negative offset carries its own
            // minus sign, as in "(UTC -3:00)", and zero has no sign: "(UTC 0:00)". OrderBy is
            // stable, so zones with the same hour keep their system order.
            var timeZones = TimeZoneInfo.GetSystemTimeZones()
                .Where(timeZoneInfo => !timeZoneInfo.DisplayName.Contains(" ") && timeZoneInfo.DisplayName.Contains("/") && !timeZoneInfo.DisplayName.Contains("-"))
                .OrderBy(timeZoneInfo => timeZoneInfo.BaseUtcOffset.Hours)
                .ToList()
                .Select(x => new GuTimeZone
                {
                    Name =  x.BaseUtcOffset.Hours <= 0 ?
                    string.Format("(UTC {0}:00) {1}", x.BaseUtcOffset.Hours, x.DisplayName) : 
                    string.Format("(UTC +{0}:00) {1}", x.BaseUtcOffset.Hours, x.DisplayName),
                    ItemChecked = false
                }).ToList();

            var listView = view.FindViewById<MvxListView>(Resource.Id.timeZoneList);
            listView.ItemsSource = timeZones;
            return listView;
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {        
            HideDialog();
        }

        private void ItemSelected(GuTimeZone selectedTimeZone)
        {
            // The name is set first, so listeners run before the dialog closes.
            SelectedTimeZoneName = selectedTimeZone.Name;
            HideDialog();
        }

        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
        {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }

        /// <summary>
        /// Does nothing until the dialog has been created. DismissAllowingStateLoss works even
        /// after the host has saved its state.
        /// </summary>
        public void HideDialog()
        {
            if (_alertDialog == null)
            {
                return;
            }
            DismissAllowingStateLoss();
        }
    }
}
