/*
 * Shows the certification-centers page of the tutorial inside a WebView hosted in a fragment.
 * OnCreateView inflates and binds the layout. OnViewCreated attaches a custom WebViewClient and
 * then loads ViewModel.CertificationCentersUrl, and SetupToolbar swaps the host activity's toolbar
 * for the fragment's own. The client shows the view model's busy indicator when a page starts and
 * hides it when the page finishes. On a load or SSL error it hides the indicator and asks the host
 * activity to show a blocking network error.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Tutorial.CertificationCenters;
using MvvmCross.Core.ViewModels;
using Android.Webkit;
using SolnoLor.Common.Business.ViewModels.Tutorial.Registration;
using SolnoLor.Business.Droid.Views.Tutorial.Registration;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Tutorial.CertificationCenters
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CertificationCentersTutorialViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("solnolor.business.droid.views.tutorial.certificationCenters.CertificationCentersTutorialView")]
    public class CertificationCentersTutorialView : BusyCapableMvxFragment<CertificationCentersTutorialViewModel>
    {
        [BindView(Resource.Id.toolbar)]
        private Android.Support.V7.Widget.Toolbar _toolbar;
        [BindView(Resource.Id.web_view)]
        private WebView _webView;
        

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is overwritten by the binding-inflated layout below, and that layout
            // is what the fragment returns.
            View ignore = base.OnCreateView(inflater, container, savedInstanceState);

            ignore = this.BindingInflate(Resource.Layout.CertificationCentersTutorialView, null);
            // Fills the BindView fields _toolbar and _webView from the inflated tree;
            // OnViewCreated and SetupToolbar rely on them being set.
            Cheeseknife.Bind(this, ignore);

            return ignore;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The client must be attached before LoadUrl, otherwise the first page's start and
            // finish callbacks would not reach it and the loading indicator would not show or hide
            // for that page.
            SetupWebView();

            _webView.LoadUrl(ViewModel.CertificationCentersUrl);
               
        }

        public override void SetupToolbar()
        {
            // Hides the activity's shared toolbar and installs this fragment's toolbar as the
            // support action bar, with the page title and an up arrow.
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.SetSupportActionBar(_toolbar);
            ParentActivity.SupportActionBar.Title = GetPageTitle();
            ParentActivity.SupportActionBar.SetHomeButtonEnabled(true);
            ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
            ParentActivity.SupportActionBar.SetShowHideAnimationEnabled(false);
            ParentActivity.SupportActionBar.SetDisplayUseLogoEnabled(false);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(true);
        }

        private void SetupWebView()
        {
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.VerticalScrollBarEnabled = true;
            // The client gets the parent fragment so that its error callbacks can reach
            // ParentActivity.
            var webViewClient = new CertificationCentersTutorialViewWebClient(_webView, ViewModel, this);
            _webView.SetWebViewClient(webViewClient);
        }
    }

    public class CertificationCentersTutorialViewWebClient : BusyCapableWebViewClient
    {
        private CertificationCentersTutorialView _parentView;
        /// <summary>
        /// The WebView and view model go to the base class, and the methods below use them as
        /// _webView and _webViewModel.
        /// </summary>
        public CertificationCentersTutorialViewWebClient(WebView _webView, CertificationCentersTutorialViewModel viewModel, CertificationCentersTutorialView parentView) : 
            base(_webView, viewModel) {
            _parentView = parentView;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
          return base.ShouldOverrideUrlLoading(view, url);
        }

        private void ParseComplete(object sender, bool e)
        {
            _webViewModel.HideIndicator();
        }

        public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            // Shown on every page start; OnPageFinished or one of the error callbacks hides it
            // again.
            _webViewModel.ShowIndicator(Common.StringResources.Loading);
            base.OnPageStarted(view, url, favicon);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            _webViewModel.HideIndicator();
            // After each load the view jumps back to the top, so a new page opens at its start
            // rather than at the previous scroll position.
            _webView.ScrollTo(0, 0);
        }

        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            // The error code and description are not inspected, so every load error shows the same
            // network title and connection-timeout message.
            Entities.Error error = new Entities.Error();
            error.Title = Common.Business.StringResources_Business.SystemMessage_Error_Network;
            error.Message = Common.Business.StringResources_Business.SystemMessage_Error_ConnectionTimeout;

            _webViewModel.HideIndicator();

            // The null-conditional calls skip the blocking view when the fragment or its activity
            // is gone. The indicator is hidden in either case.
            _parentView?.ParentActivity?.ShowBlockingView(this, new Common.ViewModels.Entities.DecoratedEntities.CommonErrorDecor(error));
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
        {
            // Cancel stops the load instead of proceeding past the certificate problem. The user
            // then sees the same network error as for a failed load.
            handler.Cancel();

            Entities.Error e = new Entities.Error();
            e.Title = Common.Business.StringResources_Business.SystemMessage_Error_Network;
            e.Message = Common.Business.StringResources_Business.SystemMessage_Error_ConnectionTimeout;

            _webViewModel.HideIndicator();

            _parentView?.ParentActivity?.ShowBlockingView(this, new Common.ViewModels.Entities.DecoratedEntities.CommonErrorDecor(e));
        }
    }
}
