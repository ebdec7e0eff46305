/*
 * Shows a titled AlertDialog list of strings and forwards the tapped row to OnSelectItemDone. The
 * two constructors differ only in whether a context is supplied to build the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace SolnoLor.Business.Droid.Dialogs
{
	public class SimpleListDialog : MvvmCross.Droid.Support.V4.MvxDialogFragment
	{
		private readonly string[] _itemList;
		private readonly string _title;
		private readonly Context _context;

		public SimpleListDialog(string[] itemList, string title)
		{
			_itemList = itemList;
			_title = title;
		}

		public SimpleListDialog(Context context, string[] itemList, string title)
		{
			_itemList = itemList;
			_title = title;
			_context = context;
		}

		/// <summary>
		/// A public delegate field. The sender is this dialog, and the args are the list's click
		/// arguments, which carry the tapped position.
		/// </summary>
		public EventHandler OnSelectItemDone;

		public override Dialog OnCreateDialog(Bundle savedState)
		{
		    // Without a context, falls back to the hosting activity.
		    var builder = new AlertDialog.Builder(_context ?? Activity);
			builder.SetTitle(_title);

			// The platform closes an AlertDialog after a tap on a SetItems list, so no dismiss is
			// needed here.
			builder.SetItems(_itemList, (o, e) =>
			{
				if (OnSelectItemDone != null)
				{
					OnSelectItemDone(this, e);
				}
			});

			return builder.Create();
		}

	    /// <summary>
	    /// Committing with state loss allowed lets the dialog be shown after the host has saved its
	    /// state.
	    /// </summary>
	    public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
	    {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
	    }
	}   
}
