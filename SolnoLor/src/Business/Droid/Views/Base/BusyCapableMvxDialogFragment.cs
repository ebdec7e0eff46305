/*
 * Ties an MvvmCross dialog fragment's lifecycle to a BusyCapableViewModel when one is bound.
 * Creating the view subscribes the busy handlers and calls ViewLoaded, resume and pause call
 * Activated and Deactivated, and destruction calls ViewUnloaded. Pausing also hides the blocking
 * view of a hosting BusyCapableView.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Interfaces;

namespace SolnoLor.Business.Droid.Views.Base
{
    public class BusyCapableMvxDialogFragment : MvxDialogFragment
    {
        private ViewGroup _container;

        private BusyCapableView ParentBusyCapableActivity
        {
            get
            {
                return Activity as BusyCapableView;
            }
        }

        /// <summary>
        /// Null when no view model is bound or it is not a BusyCapableViewModel; every lifecycle
        /// override here checks for that and then skips its view-model call.
        /// </summary>
        public BusyCapableViewModel BusyCapableViewModel
        {
            get { return ViewModel as BusyCapableViewModel; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _container = container;

            base.OnCreateView(inflater, container, savedInstanceState);
            if (BusyCapableViewModel != null)
            {
                BusyCapableViewModel.OnBusyStart += ShowLoadingIndicator;
                BusyCapableViewModel.OnBusyEnd += HideLoadingIndicator;
                BusyCapableViewModel.ViewLoaded();
            }

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Adds the dialog in its own transaction. CommitAllowingStateLoss lets this run after the
        /// host has saved its state, where Commit would throw, but the add is then not kept if that
        /// saved state is restored.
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
        private void ShowLoadingIndicator(object sender, StringEventArgs e)
        {
        }

        private void HideLoadingIndicator(object sender, EventArgs e)
        {
        }

    }
}
