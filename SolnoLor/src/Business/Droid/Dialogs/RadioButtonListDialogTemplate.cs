/*
 * Shows a titled single-choice list of strings in an AlertDialog with one row checked. Set
 * SelectedItemName before showing to preselect a row. OnCreateDialog binds the list, checks the
 * matching row, and wires Close and Save. Save copies the checked row back into SelectedItemName,
 * raises OnSelectItemDone with null args, then dismisses; Close only dismisses.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Common;

namespace SolnoLor.Business.Droid.Dialogs
{
	public class RadioButtonListDialogTemplate : MvvmCross.Droid.Support.V4.MvxDialogFragment
	{
		private readonly string[] _itemList;
		private readonly string _title;
		private AlertDialog _alertDialog;
		private MvxListView _listView;

		public RadioButtonListDialogTemplate(string[] itemList, string title)
		{
			_itemList = itemList;
			_title = title;
		}

		/// <summary>
		/// A public delegate field rather than an event. The sender is this dialog; read the choice
		/// from SelectedItemName.
		/// </summary>
		public EventHandler OnSelectItemDone;

		public string SelectedItemName { get; set; }

		public override Dialog OnCreateDialog(Bundle savedState)
		{
			EnsureBindingContextSet(savedState);

            var view = this.BindingInflate(Resource.Layout.RadioButtonListDialogTemplate, null);

            var closeButton = view.FindViewById<Button>(Resource.Id.buttonPincodePopupCancel);
            var okButton = view.FindViewById<Button>(Resource.Id.radio_button_list_dialog_save_button);

			closeButton.Click += CloseButtonClick;
			okButton.Click += SaveButtonClick;

			// PrepareItemList must run first, because it assigns the _listView that SetItemChecked
			// reads.
			PrepareItemList(view);
	        SetItemChecked();

			var builder = new AlertDialog.Builder(Activity);
			builder.SetView(view);

	        view.FindViewById<TextView>(Resource.Id.radio_button_list_dialog_title).Text = _title;

			_alertDialog = builder.Create();
			return _alertDialog;
		}

	    /// <summary>
	    /// Checks the last row equal to SelectedItemName, falling back to row 0 when nothing
	    /// matches. For example, with items A, B, A and "A" selected, row 2 is checked; with "C"
	    /// selected, row 0 is checked.
	    /// </summary>
	    private void SetItemChecked()
	    {
	        var itemPosition = 0;
	        var i = 0;
            foreach (string itemsName in _listView.ItemsSource)
            {
                if (itemsName.Equals(SelectedItemName))
                {
                    itemPosition = i;
                }
                i++;
            }
            _listView.SetItemChecked(itemPosition, true);
	    }

        /// <summary>
        /// Copies the string at CheckedItemPosition. If no row is checked (position -1), nothing
        /// matches and SelectedItemName keeps its previous value.
        /// </summary>
        private void SaveSelectedItemName()
        {
            var i = 0;
            foreach (string itemsName in _listView.ItemsSource)
            {
                if (i == _listView.CheckedItemPosition)
                {
                    SelectedItemName = itemsName;
                }
                i++;
            }
        }

		private void PrepareItemList(View view)
		{
			_listView = view.FindViewById<MvxListView>(Resource.Id.radio_button_list_dialog_items);
			_listView.ItemsSource = _itemList;
			_listView.ItemSelected += listView_ItemSelected;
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

			if (OnSelectItemDone != null)
			{
				OnSelectItemDone(this, null);
			}
			DismissDialog();
		}

	    public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
	    {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
	    }

		/// <summary>
		/// Does nothing if OnCreateDialog has not run yet.
		/// </summary>
		public void DismissDialog()
		{
			if (_alertDialog != null)
			{
				_alertDialog.Dismiss();
			}
		}

	}
}
