/*
 * Edits push notification settings: a time zone and the start and end hours of a window. Each of
 * three rows opens an AlertDialog list, and the chosen row index is written straight back to the
 * view model. For the time zone it is stored as a dictionary entry, and for start and end as a
 * whole-hour TimeSpan. Leaving the screen first asks the view model to save, and the user stays
 * put if the save returns false while no error layout is showing.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Android.Content;
using System.Linq;
using Android.App;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvvmCross.Droid.Shared.Attributes.MvxFragment(typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(PushOptionsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class PushOptionsView
        : BusyCapableMvxFragment<PushOptionsViewModel>, IDialogInterfaceOnClickListener
    {
        [BindView(Resource.Id.description_text_view)]
        private RobotoTextView _descriptionTextView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.view_push_options, null);

            var TZholder     = view.FindViewById<View>(Resource.Id.TZholder);
            var PFholder     = view.FindViewById<View>(Resource.Id.PFholder);
            var PTholder     = view.FindViewById<View>(Resource.Id.PTholder);

			Cheeseknife.Bind(this, view);

            TZholder.Click += Tz_po_Click;
            PFholder.Click += Pf_Click;
            PTholder.Click += Pt_Click;

            return view;
        }

        public override bool ReplaceFragment => true;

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

        private void ShowTimezoneSelector()
        {
            var alert = new Android.App.AlertDialog.Builder(ParentActivity);
            alert.SetTitle("Часовой пояс");
            var items = ViewModel.HardcodeTimezones.ToList();
            // The adapter's item list and its display labels both come from HardcodeTimezones
            // enumerated in the same order, so each row position matches the same entry in both.
            alert.SetAdapter(new TimezoneAdapter(ParentActivity, Android.Resource.Layout.SimpleListItem1, ViewModel.HardcodeTimezones.ToList(), ViewModel.HardcodeTimezones), TimezoneSelector_ItemClick);
            alert.Show();
        }

        private void TimezoneSelector_ItemClick(object sender, DialogClickEventArgs e)
        {
            // Maps the clicked row back by enumerating the dictionary again. This relies on
            // HardcodeTimezones keeping the same entries and order between showing the dialog and
            // the click.
            ViewModel.SelectedTimezone = ViewModel.HardcodeTimezones.ToList()[e.Which];
        }

        /// <summary>
        /// Builds 24 labels, "00:00" through "23:00", so each row's position equals its hour. The
        /// item-click handlers and IntervalTimeAdapter depend on this.
        /// </summary>
        private List<string> GetHours()
        {
            var items = new List<string>();
            for (var i = 0; i < 24; i++)
            {
                items.Add($"{i:00}:00");
            }

            return items;
        }

        private void ShowTimeFromDialog()
        {
            var alert = new Android.App.AlertDialog.Builder(ParentActivity);
            alert.SetTitle("Начало");
            alert.SetAdapter(new IntervalTimeAdapter(ParentActivity, Android.Resource.Layout.SimpleListItem1, GetHours(), ViewModel.PushFrom), TimeFromDialog_ItemClick);
            alert.Show();         
        }

        private void TimeFromDialog_ItemClick(object sender, DialogClickEventArgs e)
        {
            // Row position becomes whole hours; for example, tapping the eighth row, "07:00",
            // stores 07:00:00.
            ViewModel.PushFrom = new TimeSpan(e.Which, 0, 0);
        }

        private void ShowTimeToDialog()
        {
            var alert = new Android.App.AlertDialog.Builder(ParentActivity);
            alert.SetTitle("Конец");
            alert.SetAdapter(new IntervalTimeAdapter(ParentActivity, Android.Resource.Layout.SimpleListItem1, GetHours(), ViewModel.PushTo), TimeToDialog_ItemClick);
            alert.Show();
        }

        private void TimeToDialog_ItemClick(object sender, DialogClickEventArgs e)
        {
            ViewModel.PushTo = new TimeSpan(e.Which, 0, 0);
        }

        /// <summary>
        /// Required by IDialogInterfaceOnClickListener. The dialogs here pass their own item-click
        /// handlers, and this body is empty.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            
        }

        /// <summary>
        /// Returns true at once because saving is asynchronous, and BackPress decides later whether
        /// to navigate.
        /// </summary>
        public override bool OnBackPressed()
		{
            BackPress();
            return true;
		}

        private async void BackPress()
        {
            // Error layout visibility is read before awaiting the save, so the decision uses the
            // state at the moment back was pressed. Navigation goes ahead if the save returns true
            // or an error was already showing.
            var errorShown = ParentActivity?.ErrorLayout?.Visibility == ViewStates.Visible;
            if (await ViewModel.SaveImpl() || errorShown)
            {
                base.OnBackPressed();
            }
        }

        internal class TimezoneAdapter : ArrayAdapter
        {
            List<KeyValuePair<int, string>> _items = new List<KeyValuePair<int, string>>();

            public TimezoneAdapter(Context context, int resource, System.Collections.IList objects, Dictionary<int, string> tz) : base(context, resource, objects) 
            {
                _items = tz.ToList();
            }

            /// <summary>
            /// The base adapter fills the row from its list item, then the text is overwritten with
            /// the Value of the _items entry at the same position.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var v = base.GetView(position, convertView, parent);
                var mTextView = v.FindViewById<TextView>(Android.Resource.Id.Text1);
                mTextView.Text = _items[position].Value;
                mTextView.TextSize = 14;
                return v;
            }
        }

        internal class IntervalTimeAdapter : ArrayAdapter
        {
            TimeSpan _currentTimeSpan;

            public IntervalTimeAdapter(Context context, int resource, System.Collections.IList objects, TimeSpan currentTimeSpan) : base(context, resource, objects) 
            {
                _currentTimeSpan = currentTimeSpan;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var v = base.GetView(position, convertView, parent);
                var mTextView = v.FindViewById<TextView>(Android.Resource.Id.Text1);
                mTextView.Text = GetItem(position).ToString();
                mTextView.TextSize = 14;

                // A row is highlighted when its position equals the span's total hours; for
                // example, 09:00 marks row 9, while 09:30 (9.5 hours) matches no row. The else
                // branch resets the background because rows can be recycled through convertView
                // and would otherwise keep the accent border.
                if (position == _currentTimeSpan.TotalHours)
                {
                    v.SetBackgroundResource(Resource.Drawable.top_bottom_accent_border);
                }
                else
                {
                    v.SetBackgroundResource(Resource.Drawable.background_selector);
                }

                return v;
            }
        }
    }
}
