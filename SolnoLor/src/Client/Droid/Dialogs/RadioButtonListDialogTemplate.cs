/*
 * Shows a dialog with a bound single-choice list built from a string array, preselecting the entry
 * whose title matches SelectedItemName. The caller sets SelectedItemName before the dialog is
 * created. Save copies the chosen entry's title back into SelectedItemName, raises
 * OnSelectItemDone and dismisses, while Cancel only dismisses. The list view and its DialogSource
 * are created in OnCreateDialog and then shared with the helpers that check and read the
 * selection.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Client.Droid.Dialogs;
using System;
using System.Linq;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Client.Droid.Dialogs
{
    public class RadioButtonListDialogTemplate : MvxDialogFragment
    {
        private readonly string[] _itemList;
        private readonly string _title;
        /// <summary>
        /// Raised with null event args only after Save has stored the selection, so handlers read
        /// SelectedItemName for the result.
        /// </summary>
        public EventHandler OnSelectItemDone;
        private AlertDialog _alertDialog;
        private MvxListView _listView;
        private DialogSource _listViewSource;

        public RadioButtonListDialogTemplate(string[] itemList, string title)
        {
            _itemList = itemList;
            _title = title;
        }

        public string SelectedItemName { get; set; }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The binding context must be set before BindingInflate so the inflated layout's
            // bindings can resolve.
            EnsureBindingContextSet(savedState);
            var view = this.BindingInflate(Resource.Layout.RadioButtonListDialog, null);
            view.FindViewById<Button>(Resource.Id.cancelButton).Click += CloseButtonClick;
            view.FindViewById<Button>(Resource.Id.button_save).Click += SaveButtonClick;
            // PrepareItemList has to run before SetItemChecked, which reads both _listView and
            // _listViewSource.
            PrepareItemList(view);
            SetItemChecked();
            var builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            view.FindViewById<TextView>(Resource.Id.dialog_title).Text = _title;
            _alertDialog = builder.Create();
            return _alertDialog;
        }

        private void SetItemChecked()
        {
            var selectedItemPosition = 0;
            var i = 0;
            // Walks every item, and the last one whose Title equals SelectedItemName wins;
            // position 0 is checked when none match. For example, titles A, B, C with B selected
            // checks position 1.
            foreach (var item in _listViewSource.Source)
            {
                if (Equals(item.Title, SelectedItemName))
                {
                    selectedItemPosition = i;
                }
                i++;
            }
            _listView.SetItemChecked(selectedItemPosition, true);
        }

        private void SaveSelectedItemName()
        {
            // Takes the title of the first item flagged IsSelected.
            if (_listViewSource != null && _listViewSource.Source != null)
                SelectedItemName = _listViewSource.Source.FirstOrDefault(x => x.IsSelected).Title;
        }

        private void PrepareItemList(View view)
        {
            _listView = view.FindViewById<MvxListView>(Resource.Id.listView);
            _listViewSource = new DialogSource(_itemList, SelectedItemName);
            _listView.ItemsSource = _listViewSource.Source;
        }

        private void listView_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            DismissDialog();
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            SaveSelectedItemName();
            OnSelectItemDone?.Invoke(this, null);
            DismissDialog();
        }

        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
        {
            // CommitAllowingStateLoss lets the add go through even after the activity has saved
            // its state, at the cost of that add not being restored with it.
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }

        public void DismissDialog()
        {
            // Does nothing if OnCreateDialog has not run yet.
            _alertDialog?.Dismiss();
        }
    }
}
