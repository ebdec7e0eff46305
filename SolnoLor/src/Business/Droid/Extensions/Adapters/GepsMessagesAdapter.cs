/*
 * Shows a list of GepsMessageWrapper items in a RecyclerView, each row inflated through an
 * MvvmCross binding context and bound by setting its DataContext. SetItems replaces the list and
 * refreshes it. On each bind, the row's attachment list is wired to the view model's
 * OpenFileCommand and the message HTML is loaded into the row's WebView. Each load installs a
 * GepsMessageDetailsWebClient whose page events drive the view model's loading indicator and whose
 * link handling hands tapped URLs to the view model instead of navigating.
 */
using System.Collections.Generic;
using Android.Graphics;
using SolnoLor.Business.Droid.Views.Geps;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Geps;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Platform;
using Android.Widget;
using Android.Webkit;
using System;
using SolnoLor.Common;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class GepsMessagesAdapter : RecyclerView.Adapter
    {
        private GepsMessageDetailsViewModel _viewModel;
        private GepsMessageDetailsView _parent;
        private IMvxAndroidBindingContext _bindingContext;

        public GepsMessagesAdapter(GepsMessageDetailsViewModel viewModel, GepsMessageDetailsView parent, IMvxAndroidBindingContext bindingContext)
            : base()
        {
            _viewModel = viewModel;
            _parent = parent;
            _bindingContext = bindingContext;
        }

        /// <summary>
        /// Null until SetItems is called; ItemCount then reports 0, so no row is bound against a
        /// null list.
        /// </summary>
        protected List<GepsMessageWrapper> Items { get; set; }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as MvxRecyclerViewHolder;
            var item = Items[position];
            if (vh != null)
            {
                vh.DataContext = item;
                holder.ItemView.FindViewById<BindableLinearLayout>(Resource.Id.gepsAttachementsList).ItemClick = _viewModel.OpenFileCommand;
                var webView = holder.ItemView.FindViewById<WebView>(Resource.Id.geps_details_webview);
                LoadDataIntoWebView(webView, item.MainMessageTextAsHtml);
            }
        }

        public void SetItems(List<GepsMessageWrapper> items)
        {
            Items = items;
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each row gets its own binding context, built from the parent's Context and the
            // screen context's inflater holder; the holder keeps it so that setting DataContext
            // later drives the row layout's bindings.
            var ctx = new MvxAndroidBindingContext(parent.Context, _bindingContext.LayoutInflaterHolder);
            return new MvxRecyclerViewHolder(ctx.BindingInflate(Resource.Layout.view_geps_details_item, parent, false), ctx);
        }

        private void LoadDataIntoWebView(WebView webView, string message)
        {
            if (webView != null && _viewModel != null)
            {
                // A new client is created and subscribed on every bind; the indicator handlers
                // below receive its events.
                var client = new GepsMessageDetailsWebClient(webView, _viewModel);
                client.PageStarted += BrowserNavigating;
                client.PageFinished += BrowserNavigated;
                client.PageError += BrowserNavigationFailed;
                webView.SetWebViewClient(client);
                webView.Settings.SetTextSize(WebSettings.TextSize.Normal);
                webView.Settings.LoadWithOverviewMode = true;
                webView.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.Normal);
                // A null or empty message loads nothing into the view.
                if (!string.IsNullOrEmpty(message))
                {
                    // Newlines become <br> because HTML rendering collapses plain line breaks; the
                    // null base URL means relative links have no base.
                    webView.LoadDataWithBaseURL(null, message.Replace("\n", "<br>"), "text/html", "UTF-8", null);
                }
            }
        }

        private void BrowserNavigationFailed(string obj)
        {
            _viewModel?.HideIndicator();
        }

        private void BrowserNavigated(string obj)
        {
            _viewModel?.HideIndicator();
        }

        private void BrowserNavigating(string obj)
        {
            // Only a non-null URL shows the loading indicator, while finish and error hide it
            // without any check.
            if ((_viewModel != null) && (obj != null))
            {
                _viewModel.ShowIndicator(StringResources.Loading);
            }
        }


        public override int ItemCount
        {
            get { return Items?.Count ?? 0; }
        }
    }

    internal class GepsMessageDetailsWebClient : BusyCapableWebViewClient
    {
        /// <summary>
        /// Reads the view model held by the base client, cast back to the details view model type.
        /// </summary>
        private GepsMessageDetailsViewModel ViewModel => _webViewModel as GepsMessageDetailsViewModel;

        public GepsMessageDetailsWebClient(WebView webView, GepsMessageDetailsViewModel htmlDisplayViewModel)
            : base(webView, htmlDisplayViewModel)
        { }

        /// <summary>
        /// Returning true stops the WebView from following the link itself; the URL goes to the
        /// view model's ParseUrl instead.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            this.ViewModel.ParseUrl(url);
            return true;
        }
    }
}
