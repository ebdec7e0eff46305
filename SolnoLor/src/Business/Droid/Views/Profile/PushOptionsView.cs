/*
 * Edits push notification options: a timezone and a from/to hour window chosen in list dialogs,
 * plus opening the system app settings when the view model raises GotoSettings. Each dialog click
 * writes straight into the view model. A timezone click selects by row index in HardcodeTimezones,
 * and an hour click becomes a TimeSpan of that many hours. Back press is always consumed;
 * BackPress awaits SaveImpl and then leaves only if saving succeeded or the error layout was
 * visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business.ViewModels.Profile;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(PushOptionsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class PushOptionsView : BusyCapableMvxFragment<PushOptionsViewModel>, IDialogInterfaceOnClickListener
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.push_options, null);

			View timezoneView = view.FindViewById(Resource.Id.tz_po);
			View timeFromView = view.FindViewById(Resource.Id.pf_po);
			View timeToView = view.FindViewById(Resource.Id.pt_po);

			Cheeseknife.Bind(this, view);

			timezoneView.Click += Tz_po_Click;
			timeFromView.Click += Pf_Click;
			timeToView.Click += Pt_Click;

			// Removing before adding keeps the handler from being attached twice when the cached
			// fragment recreates its view.
			ViewModel.GotoSettings -= OnGotoSettings;
			ViewModel.GotoSettings += OnGotoSettings;

			return view;
		}

		/// <summary>
		/// Uses an as-cast, so Vm is null when the view model is not the business subtype.
		/// </summary>
		public PushOptionsViewModel_Business Vm { get => base.ViewModel as PushOptionsViewModel_Business; }

		private void OnGotoSettings(object sender, EventArgs eventArgs)
		{
			ShowNotificationSettingsPopup();
		}

		public void ShowNotificationSettingsPopup()
		{
			// Opens the system application details screen for this app's package; NewTask is set
			// because the intent starts its own task.
			Intent intent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS", Android.Net.Uri.Parse("package:" + Application.Context.PackageName));
			intent.AddCategory(Intent.CategoryDefault);
			intent.SetFlags(ActivityFlags.NewTask);
			StartActivity(intent);
		}

		private void Pt_Click(object sender, EventArgs e)
		{
			ShowTimeToDialog();
		}

		private void Pf_Click(object sender, EventArgs e)
		{
			ShowTimeFromDialog();
		}

		private void Tz_po_Click(object sender, EventArgs e)
		{
			ShowTimezoneSelector();
		}

		#region ShowTimezoneSelector
        
		private void ShowTimezoneSelector()
		{
			var builder = new AlertDialog.Builder(ParentActivity);
			builder.SetTitle("Часовой пояс");

			// This list only gives the adapter its row count; the visible text comes from the
			// dictionary passed to the adapter.
			var items = ViewModel.HardcodeTimezones.ToList();

			builder.SetAdapter(new TimezoneAdapter(ParentActivity, Android.Resource.Layout.SimpleListItem1, items, ViewModel.HardcodeTimezones), TimezoneSelector_ItemClick);
			builder.Show();
		}

		private void TimezoneSelector_ItemClick(object sender, DialogClickEventArgs e)
		{
            // e.Which is the tapped row index, and the adapter built its rows from the same
            // dictionary's enumeration, so row 2 selects the third pair.
            ViewModel.SelectedTimezone = ViewModel.HardcodeTimezones.ToList()[e.Which];
		}

        /// <summary>
        /// The base adapter holds the items for counting and recycling rows; GetView replaces each
        /// row's text with the pair's Value at the same position.
        /// </summary>
        internal class TimezoneAdapter : ArrayAdapter
        {
            List<KeyValuePair<int, string>> _items = new List<KeyValuePair<int, string>>();

            public TimezoneAdapter(Android.Content.Context context, int resource, System.Collections.IList objects, Dictionary<int, string> tz)
            : base(context, resource, objects)
            {
                _items = tz.ToList();
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = base.GetView(position, convertView, parent);
                TextView text = view.FindViewById<TextView>(Android.Resource.Id.Text1);
                text.Text = _items[position].Value;
                text.TextSize = 14;

                return view;
            }
        }
		#endregion

		#region Интервал времени

		/// <summary>
		/// Builds 24 labels from 00:00 to 23:00, so each row index equals its hour.
		/// </summary>
		private List<string> GetHours()
		{
			var hours = new List<string>();
			for (int i = 0; i < 24; i++)
			{
				hours.Add($"{i:00}:00");
			}
			return hours;
		}

		private void ShowTimeFromDialog()
		{
			var builder = new AlertDialog.Builder(ParentActivity);
			builder.SetTitle("Начало");

			builder.SetAdapter(new IntervalTimeAdapter(ParentActivity, Android.Resource.Layout.SimpleListItem1, GetHours(), this.ViewModel.PushFrom), TimeFromDialog_ItemClick);
			builder.Show();
		}

		private void TimeFromDialog_ItemClick(object sender, DialogClickEventArgs e)
		{
            // Row 7 becomes a TimeSpan of 7 hours, which shows as 07:00.
            ViewModel.PushFrom =new TimeSpan(e.Which, 0, 0);
		}

		private void ShowTimeToDialog()
		{
			var builder = new AlertDialog.Builder(ParentActivity);
			builder.SetTitle("Конец");

			builder.SetAdapter(new IntervalTimeAdapter(ParentActivity, Android.Resource.Layout.SimpleListItem1, GetHours(), this.ViewModel.PushTo), TimeToDialog_ItemClick);
			builder.Show();
		}

		private void TimeToDialog_ItemClick(object sender, DialogClickEventArgs e)
		{
            ViewModel.PushTo = new TimeSpan(e.Which, 0, 0);
		}

        #endregion

        /// <summary>
        /// This listener method is empty; the dialogs use the ItemClick delegates passed to
        /// SetAdapter instead.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            
        }
        
        internal class IntervalTimeAdapter : ArrayAdapter
        {
            private TimeSpan _currentTimeSpan;

            public IntervalTimeAdapter(Android.Content.Context context, int resource, System.Collections.IList objects, TimeSpan currentTimeSpan)
                : base(context, resource, objects)
            {
                _currentTimeSpan = currentTimeSpan;
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = base.GetView(position, convertView, parent);
                TextView text = view.FindViewById<TextView>(Android.Resource.Id.Text1);
                text.Text = GetItem(position).ToString();
                text.TextSize = 14;

                // Highlights the row whose index equals the current value in hours; TotalHours is
                // a double, so 7:30 gives 7.5 and matches no row.
                if (position == _currentTimeSpan.TotalHours)
                {
                    view.SetBackgroundResource(Resource.Drawable.selected_list_selector);
                }
                else
                {
                    view.SetBackgroundResource(Resource.Drawable.list_selector);
                }
                return view;
            }
        }
        
        public override bool OnBackPressed()
        {
            // The error state is read before saving starts, because the awaited save may change
            // what the layout shows.
            var wasErrorVisible = ParentActivity?.ErrorLayout?.Visibility == ViewStates.Visible;
            BackPress(wasErrorVisible);

            return true;
        }

        /// <summary>
        /// As an async void method, it returns to OnBackPressed before SaveImpl completes, so the
        /// base back navigation happens later or not at all.
        /// </summary>
        private async void BackPress(bool wasErrorVisible)
        {
            if (await ViewModel.SaveImpl() || wasErrorVisible)
            {
                base.OnBackPressed();
            }
        }
    }
}
