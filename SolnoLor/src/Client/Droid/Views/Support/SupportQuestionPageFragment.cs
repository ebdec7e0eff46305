/*
 * One page of the FAQ ViewPager. It is a plain support Fragment, not an MvvmCross view, and its
 * question and answer come from the "Question" and "Answer" strings in Arguments.
 * SupportQuestionsPageAdapter sets its view model, write-support command and authorization flag as
 * properties before it is shown. It renders the answer in a WebView through DeepLinkableWebClient
 * and wires the write-support buttons found inside WriteSupport1 and WriteSupport2 once the view
 * is created. It then shows one of those two blocks, depending on whether the answer overflows the
 * root view.
 */
using System;
using System.Windows.Input;

using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using CheeseBind;

using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;

using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;

using Utils = SolnoLor.Client.Droid.Extensions.Utils;

namespace SolnoLor.Client.Droid.Views.Support
{
    internal class SupportQuestionPageFragment : Fragment, View.IOnLayoutChangeListener
    {

        [BindView(Resource.Id.fragment_support_details_faq_question_text_view)]
        private TextView QuestionTextView;

        [BindView(Resource.Id.fragment_support_details_faq_answer_webview)]
        private WebView AnswerWebView;

        [BindView(Resource.Id.fragment_support_details_faq_write_support)]
        private Button WriteSupportButton;

        [BindView(Resource.Id.fragment_support_details_scroll_anwer)]
        private View RootScroll;

        [BindView(Resource.Id.frament_support_details_root)]
        private View RootView;

        [BindView(Resource.Id.fragment_support_details_faq_write_support_view_1)]
        private View WriteSupport1;

        [BindView(Resource.Id.fragment_support_details_faq_write_support_view_2)]
        private View WriteSupport2;

        /// <summary>
        /// Set by the adapter from the view model. When it is null, button clicks fall back to the
        /// parent SupportQuestionDetailsView's view model.
        /// </summary>
        public ICommand WriteToSupportCommand { get; set; }

        public SupportQuestionDetailsViewModel ViewModel { get; set; }

        /// <summary>
        /// Copied from ViewModel.IsUnauthorized when the page is created; when true, the
        /// write-support block is hidden.
        /// </summary>
        public bool IsUnauhtorized { get; set; }

        public override View OnCreateView(LayoutInflater inflater,
                                          ViewGroup container,
                                          Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false, because the ViewPager adds the view itself.
            var result = inflater.Inflate(Resource.Layout.fragment_support_question_details,
                                          container,
                                          false);
            Cheeseknife.Bind(this,
                             result);
            // Arguments must be set before the view is created; the adapter copies them into each
            // new page.
            var question = Arguments.GetString("Question");
            QuestionTextView.Text = question;

            var content = Arguments.GetString("Answer");

            var clientWebView = new DeepLinkableWebClient(AnswerWebView, ViewModel);

            AnswerWebView.SetWebViewClient(clientWebView);
            // Pages use 16 as the default font size, while the single-question view uses 14.
            AnswerWebView.Settings.DefaultFontSize = 16;

            clientWebView.PageFinished += s =>
                {
                    UpdateViewsVisibility();
                };

            if (!string.IsNullOrEmpty(content))
            {
                // Same rendering as the single-question view: raw text as text/plain below KitKat,
                // and from KitKat on styled HTML without line breaks, with BetaPortalUrl as the
                // base and history URL.
                var html = (int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Kitkat
                               ? content
                               : HtmlHelper.GetStyledHtml(content).Replace("\n",
                                                                           string.Empty).Replace(System.Environment.NewLine,
                                                                                                 string.Empty);
                var mimeType = (int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Kitkat ? "text/plain" : "text/html; charset=utf-8";
                AnswerWebView.LoadDataWithBaseURL(RequestUrls.BetaPortalUrl, html, mimeType, "UTF-8", RequestUrls.BetaPortalUrl);
                AnswerWebView.Invalidate();
            }

            return result;
        }

        private void WriteSupportButton_Click(object sender,
                                              EventArgs e)
        {
            // A command set by the adapter takes precedence over the parent's.
            if (WriteToSupportCommand != null)
            {
                WriteToSupportCommand.Execute(null);
                return;
            }

            ((ParentFragment as SupportQuestionDetailsView).ViewModel).WriteToSupportCommand.Execute(null);
        }

        public override void OnViewCreated(View view,
                                           Bundle savedInstanceState)
        {
            base.OnViewCreated(view,
                               savedInstanceState);

            // Both blocks contain a view with the write-support id, and each one found gets the
            // same click handler.
            var button = WriteSupport1.FindViewById(Resource.Id.fragment_support_details_faq_write_support);
            if (button != null)
            {
                button.Click += WriteSupportButton_Click;
            }

            button = WriteSupport2.FindViewById(Resource.Id.fragment_support_details_faq_write_support);
            if (button != null)
            {
                button.Click += WriteSupportButton_Click;
            }
        }

        public override void OnDestroyView()
        {
            // The handlers are detached here and again in OnDestroy; removing a handler that is
            // not attached has no effect.
            var button = WriteSupport1.FindViewById(Resource.Id.fragment_support_details_faq_write_support);
            if (button != null)
            {
                button.Click -= WriteSupportButton_Click;
            }

            button = WriteSupport2.FindViewById(Resource.Id.fragment_support_details_faq_write_support);
            if (button != null)
            {
                button.Click -= WriteSupportButton_Click;
            }

            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            var button = WriteSupport1.FindViewById(Resource.Id.fragment_support_details_faq_write_support);
            if (button != null)
            {
                button.Click -= WriteSupportButton_Click;
            }

            button = WriteSupport2.FindViewById(Resource.Id.fragment_support_details_faq_write_support);
            if (button != null)
            {
                button.Click -= WriteSupportButton_Click;
            }

            base.OnDestroy();
        }


        public void OnLayoutChange(View v,
                                   int left,
                                   int top,
                                   int right,
                                   int bottom,
                                   int oldLeft,
                                   int oldTop,
                                   int oldRight,
                                   int oldBottom)
        {
            UpdateViewsVisibility();
            // Removes itself after the first call, so the visibility check runs on only one layout
            // change of the answer WebView.
            AnswerWebView.RemoveOnLayoutChangeListener(this);
        }

        private async void UpdateViewsVisibility()
        {
            // When unauthorized, only WriteSupport1 is hidden; WriteSupport2 keeps its current
            // visibility.
            if (IsUnauhtorized)
            {
                WriteSupport1.SetBooleanVisibility(false);
                return;
            }

            await System.Threading.Tasks.Task.Delay(100);
            // After a 100 ms wait, WriteSupport1 shows when RootScroll is at least as tall as
            // RootView, and WriteSupport2 shows otherwise. The null-conditionals skip a block
            // field that is null.
            WriteSupport1?.SetBooleanVisibility(RootScroll.Height >= RootView.Height);
            WriteSupport2?.SetBooleanVisibility(RootScroll.Height < RootView.Height);
        }
    }
}
