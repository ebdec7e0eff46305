/*
 * Fragment that hosts a payment page in a WebView inside the root screen. It locks screen
 * orientation while shown and restores the earlier value when its view is destroyed. A
 * BusyCapableWebViewClient raises page events: page start shows the loading indicator and hands
 * the address to ParseUrl, page finish hides the indicator, and an error shows a toast, hides the
 * indicator and navigates back. Back presses and the more-options click go to the view model's
 * commands.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using System;

namespace SolnoLor.Business.Droid.Views {
    [MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame,false, ViewModelType = typeof (BillWebPaymentViewModel), AddToBackStack =true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.BillWebPaymentView")]
    public class BillWebPaymentView : BusyCapableMvxFragment<BillWebPaymentViewModel>, View.IOnClickListener {
        private WebView _webView;
        /// <summary>
        /// Holds the orientation the parent activity requested before this fragment locked it;
        /// OnDestroyView writes it back, so it must be captured before the lock.
        /// </summary>
        private ScreenOrientation _prevOrientation;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            _prevOrientation = ParentActivity.RequestedOrientation;
            ParentActivity.RequestedOrientation = ScreenOrientation.Locked;
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.bill_payment_view, null);
            _webView = (WebView) view.FindViewById(Resource.Id.WebView);
            _webView.Settings.JavaScriptEnabled = true;
            HasOptionsMenu = false;
            var client = new BusyCapableWebViewClient(_webView, ViewModel);
            client.PageStarted += BrowserNavigating;
            client.PageFinished += BrowserNavigated;
            client.PageError += BrowserNavigationFailed;
            _webView.SetWebViewClient(client);
            // Form data and passwords are not stored: saving is turned off and any stored form
            // data is cleared before the first page loads.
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
            // Any items added by the base call are removed, leaving the menu empty while this page
            // is shown.
            menu.Clear();
        }

        public override void OnResume() {
            // The up arrow is turned on each time the fragment resumes, before the base handling
            // runs.
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            base.OnResume();
        }

        private void BrowserNavigationFailed(string obj) {
            if (ViewModel != null) {
                // On a load error the page is abandoned. The indicator is hidden before
                // GoBackCommand runs, so it does not stay on screen after leaving.
                Toast.MakeText(Application.Context, "Ошибка при загрузке", ToastLength.Short).Show();
                ViewModel.HideIndicator();
                ViewModel.GoBackCommand.Execute();
            }
        }

        private void BrowserNavigated(string obj) {
            if (ViewModel != null) {
                ViewModel.HideIndicator();
            }
        }

        /// <summary>
        /// This is an event handler, so the client does not wait for ParseUrl. The indicator
        /// appears only while the view model reports itself visible, but the address is parsed
        /// either way once the WebView has a URL.
        /// </summary>
        private async void BrowserNavigating(string obj) {
            if (ViewModel != null && _webView.Url != null) {
                if (ViewModel.IsVisible) {
                    ViewModel.ShowIndicator(StringResources.Loading);
                }

                await ViewModel.ParseUrl(obj);
            }
        }

        public void OnClick(View v) {
            if (v.Id == Resource.Id.tv_more_options) {
                GoAway();
            }
        }

	    /// <summary>
	    /// Reports a go-back event through IMetrica and then runs CloseCommand; nothing happens
	    /// when the view model is gone.
	    /// </summary>
	    private void GoAway(int section = 1) {
			var vm = ViewModel;
			if (vm != null) {
				Mvx.Resolve<IMetrica>().ReportEvent(CommonMetricaConsts.WebPaymentGoBackOnSuccess);
				vm.CloseCommand.Execute();
			}
		}

		/// <summary>
		/// Always returns true and leaves the navigation to GoBackCommand; when ViewModel is null
		/// the press does nothing further here.
		/// </summary>
		public override bool OnBackPressed()
        {
            ViewModel?.GoBackCommand.Execute();
            return true;
        }
    }

}
