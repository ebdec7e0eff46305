/*
 * Ties a dialog fragment's view model to the fragment lifecycle: ViewLoaded when the view is
 * created, Activated on resume, Deactivated on pause and ViewUnloaded on destroy, each skipped
 * when there is no BusyCapableViewModel. Showing and dismissing run their own fragment
 * transactions committed with state loss allowed, so they do not throw after the host has saved
 * its state.
 */
using Android.OS;
using System.Collections.Generic;
using Android.Views;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Platform.WeakSubscription;
using SolnoLor.Common.ViewModels.Interfaces;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V4;

namespace SolnoLor.Client.Droid.Views.Base
{
    public class BusyCapableMvxDialogFragment : MvxDialogFragment
    {
        /// <summary>
        /// Null when the host activity is not a BusyCapableView.
        /// </summary>
        private BusyCapableView ParentBusyCapableActivity => Activity as BusyCapableView;

        /// <summary>
        /// Null when there is no view model or it is of another type, which is why every lifecycle
        /// override checks it first.
        /// </summary>
        public BusyCapableViewModel BusyCapableViewModel => ViewModel as BusyCapableViewModel;

        private ViewGroup _container;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _container = container;
            base.OnCreateView(inflater, container, savedInstanceState);
            // Busy events are wired here, when the view is created, together with the one
            // ViewLoaded call.
            if (BusyCapableViewModel != null)
            {
                BusyCapableViewModel.OnBusyStart += ShowLoadingIndicator;
                BusyCapableViewModel.OnBusyEnd += HideLoadingIndicator;
                BusyCapableViewModel.ViewLoaded();
            }
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Adds the dialog with CommitAllowingStateLoss instead of the base Show, so showing after
        /// the activity saved its state does not throw, though the addition may be lost on restore.
        /// </summary>
        public override void Show(FragmentManager manager, string tag)
        {
            FragmentTransaction ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }

        public override void OnDestroy()
        {
            if (BusyCapableViewModel != null)
            {
                BusyCapableViewModel.ViewUnloaded();
            }

            base.OnDestroy();
        }

        public override void OnPause()
        {
            // The host's blocking view is hidden before the view model is deactivated.
            if (Activity is BusyCapableView)
            {
                (Activity as BusyCapableView).HideBlockingView();
            }
            if (BusyCapableViewModel != null)
            {
                BusyCapableViewModel.Deactivated();
            }
            base.OnPause();
        }

        public override void OnResume()
        {
            if (BusyCapableViewModel != null)
            {
                BusyCapableViewModel.Activated();
            }

            base.OnResume();
        }

        public override void Dismiss()
        {
            base.Dismiss();
            // After the base dismissal, a separate transaction removes this fragment, also
            // committed with state loss allowed.
            var ft = FragmentManager.BeginTransaction();
            ft.Remove(this);
            ft.CommitAllowingStateLoss();
        }

        private void ShowLoadingIndicator(object sender, StringEventArgs e)
        {
        }

        private void HideLoadingIndicator(object sender, System.EventArgs e)
        {
        }
    }
}
