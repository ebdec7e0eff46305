/*
 * Shows a plain titled list dialog of the given strings and raises OnSelectItemDone when an entry
 * is tapped.
 */
using System;
using Android.App;
using Android.OS;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Client.Droid.Dialogs
{
    public class SimpleListDialog : MvxDialogFragment
    {
        private readonly string[] _itemList;
        private readonly string _title;
        public EventHandler OnSelectItemDone;

        public SimpleListDialog(string[] itemList, string title)
        {
            _itemList = itemList;
            _title = title;
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // Built on the hosting activity, so the activity theme is applied.
            var builder = new AlertDialog.Builder(Activity);

            builder.SetTitle(_title);
            // With SetItems the AlertDialog dismisses itself on a tap; the handler then raises
            // OnSelectItemDone, and the event carries null args.
            builder.SetItems(_itemList, (o, e) =>
            {
                OnSelectItemDone?.Invoke(this, null);
            });

            return builder.Create();
        }

        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
        {
            // The fragment is added through a transaction committed with CommitAllowingStateLoss,
            // so showing still works after the activity has saved its state.
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }
    }
}
