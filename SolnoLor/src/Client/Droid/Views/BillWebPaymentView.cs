/*
 * Hosts a payment page in a WebView inside the root content frame, with the screen orientation
 * locked while the fragment's view exists. Events from the web view client drive the view model.
 * When a navigation starts, the busy indicator is shown and the URL is passed to ParseUrl. When
 * the page finishes, the indicator is hidden. A load error shows a toast, hides the indicator and
 * goes back. Back presses and the exit control go through view model commands instead of the
 * default fragment back stack.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using MvvmCross.Platform;
using Android.Content.PM;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, 
        ViewModelType = typeof(BillWebPaymentViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class BillWebPaymentView : BusyCapableMvxFragment<BillWebPaymentViewModel>, global::Android.Views.View.IOnClickListener
    {
        private WebView _webView;
        /// <summary>
        /// Orientation the host activity had before this fragment locked it; OnDestroyView puts it
        /// back.
        /// </summary>
        private ScreenOrientation _prevOrientation;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Saved before locking, so OnDestroyView can restore exactly the previous setting.
            _prevOrientation = ParentActivity.RequestedOrientation;
            ParentActivity.RequestedOrientation = ScreenOrientation.Locked;
            
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.web_content_layout, null);

            _webView = view.FindViewById<WebView>(Resource.Id.web_wiw);
            _webView.Settings.JavaScriptEnabled = true;

            HasOptionsMenu = false;
            
            var browserClient = new BusyCapableWebViewClient(_webView, ViewModel);

            browserClient.UrlLoading += BrowserNavigating;
            browserClient.PageFinished += BrowserNavigated;
            browserClient.PageError += BrowserNavigationFailed;

            _webView.SetWebViewClient(browserClient);

            // The web view does not store form data or passwords typed on the payment page, and
            // any form data saved earlier is cleared.
            _webView.Settings.SaveFormData = false;
            _webView.Settings.SavePassword = false;
            _webView.ClearFormData();

            return view;
        }

        public override void OnDestroyView()
        {
            ParentActivity.RequestedOrientation = _prevOrientation;
            base.OnDestroyView();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Clearing after the base call removes any items the host added, so this screen shows
            // no options.
            menu.Clear();
        }

        public override void OnResume()
        {
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            base.OnResume();
        }

        private void BrowserNavigationFailed(string obj)
        {
            if (ViewModel != null)
            {
                Android.Widget.Toast.MakeText(Android.App.Application.Context, "Ошибка при загрузке", Android.Widget.ToastLength.Short).Show();
                ViewModel.HideIndicator();
                ViewModel.GoBackCommand.Execute();
            }
        }

        private void BrowserNavigated(string obj)
        {
            if (ViewModel != null)
            {
                ViewModel.HideIndicator();
            }
        }

        private async void BrowserNavigating(string obj)
        {
            // A null Url means the web view has no current page yet, so such navigations neither
            // show the indicator nor reach ParseUrl.
            if (ViewModel != null && _webView.Url != null)
            {
                // The indicator appears only while the view model reports itself visible, but
                // ParseUrl runs either way.
                if (ViewModel.IsVisible)
                {
                    ViewModel.ShowIndicator(StringResources.Loading);
                }
                
                // Because the handler is async void, the client event returns before ParseUrl
                // completes.
                await ViewModel.ParseUrl(obj);
            }
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.tv_exit)
            {
                GoAway();
            }
        }

        private void GoAway(int section = 1)
        {
            var vm = ViewModel;
            if (vm != null)
            {
                // A metrics event is recorded each time the exit control closes the page, before
                // CloseCommand runs.
                Mvx.Resolve<IMetrica>().ReportEvent(CommonMetricaConsts.WebPaymentGoBackOnSuccess);
                vm.CloseCommand.Execute();
            }
        }

        public override bool OnBackPressed()
        {
            // Returning true marks the press as handled, so the fragment back stack is not popped
            // here. Going back is left to GoBackCommand, which is skipped when ViewModel is null.
            ViewModel?.GoBackCommand.Execute();
            return true;
        }
    }
}
