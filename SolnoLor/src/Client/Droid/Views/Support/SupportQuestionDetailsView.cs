/*
 * Shows an FAQ answer, hosted under either UnauthorizedHostViewModel or RootViewModel. With
 * ViewModel.IsFromMain set, it shows one question and its HTML answer in a WebView with a
 * write-to-support button. Otherwise it builds a looping ViewPager, one page per FaqsPlain entry,
 * opened at the current question, and adds a Next action to the toolbar. Setup runs in
 * OnCreateView if data is already loaded, or later from the view model's OnDataLoaded event. Links
 * in answers go through DeepLinkableWebClient.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using CheeseBind;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;

using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;

using Utils = SolnoLor.Client.Droid.Extensions.Utils;

namespace SolnoLor.Client.Droid.Views.Support
{
    /// <summary>
    /// The two attributes let the same fragment be shown inside either host view model.
    /// </summary>
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(SupportQuestionDetailsViewModel), IsCacheableFragment=true)]
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(SupportQuestionDetailsViewModel), IsCacheableFragment=true)]
    [Register("solnolor.client.droid.views.support.SupportQuestionDetailsView")]
    public class SupportQuestionDetailsView : BusyCapableMvxFragment<SupportQuestionDetailsViewModel>, View.IOnClickListener
    {

        [BindView(Resource.Id.fragment_support_details_pager)]
        private ViewPager SupportViewPager;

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

        private SupportQuestionsPageAdapter _fragmentAdapter;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // IsFromMain picks between the single-question layout and the pager layout; the rest
            // of the class branches on the same flag.
            var view = ViewModel.IsFromMain
                ? this.BindingInflate(Resource.Layout.fragment_support_question_details,
                                      null)
                : this.BindingInflate(Resource.Layout.fragment_support_question_details_new,
                                      null);

            Cheeseknife.Bind(this,
                             view);

            // Needed for OnCreateOptionsMenu to be called, which is where the pager's Next action
            // is added.
            HasOptionsMenu = true;
            if (ViewModel?.IsDataLoaded == true)
            {
                if (ViewModel.IsFromMain)
                {
                    SetupSingleView();
                }
                else
                {
                    SetupPageAdapter();
                }
            }

            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu,
                                                 MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu,
                                     inflater);

            // The single-question mode adds no Next action.
            if (ViewModel.IsFromMain)
            {
                return;
            }

            var spaceItem  = menu.Add(StringResources.Support_Faq_Next);
            spaceItem.SetActionView(Resource.Layout.custom_menu_action_view);
            spaceItem.SetShowAsAction(ShowAsAction.Always);

            var innerText = spaceItem.ActionView.FindViewById<TextView>(Resource.Id.menu_item_text_view);
            innerText.SetText(Resource.String.support_faq_next);
            // Registers this fragment as the text's click listener unless one is already set;
            // OnClick then advances the pager.
            if (!innerText.HasOnClickListeners)
            {
                innerText.SetOnClickListener(this);
            }
        }

        /// <summary>
        /// Invalidating the options menu makes the activity call OnCreateOptionsMenu again. This
        /// runs after setup and after each page change.
        /// </summary>
        private void UpdateCanGonext()
        {
            ParentActivity.InvalidateOptionsMenu();
        }

        public void OnClick(View view)
        {
            if (view.Id == Resource.Id.menu_item_text_view)
            {
                // Moves one page forward with animation. Because Count is FaqsPlain.Count ×
                // LOOP_COUNT, stepping past the last question shows the first again: with 5
                // questions, page 2504 (question 4) goes to 2505, which is question 0.
                SupportViewPager.SetCurrentItem(SupportViewPager.CurrentItem + 1,
                                                true);
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // ViewModel_OnDataLoaded handles the case where data finishes loading after
            // OnCreateView has run.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (SupportViewPager != null)
            {
                // Detached here because SetupPageAdapter attached it; the null check covers a
                // pager field that was never bound.
                SupportViewPager.PageSelected -= SupportViewPager_PageSelected;
            }
        }

        private void ViewModel_OnDataLoaded(object sender,
                                            EventArgs e)
        {
            // Setup here runs only when IsDataLoaded is false at the moment the event fires; when
            // it is true, the handler returns without touching the views.
            if (ViewModel.IsDataLoaded)
            {
                return;
            }

            if (ViewModel.IsFromMain)
            {
                SetupSingleView();
            }
            else
            {
                SetupPageAdapter();
            }
        }

        private void SetupPageAdapter()
        {
            // A new adapter is built on each setup. The view model is passed with every page, so
            // each page gets the support command and the authorization flag.
            _fragmentAdapter = new SupportQuestionsPageAdapter(Context,
                                                               ChildFragmentManager,
                                                               ViewModel);

            if (ViewModel?.FaqsPlain != null)
            {
                foreach (var faq in ViewModel?.FaqsPlain)
                {
                    // The keys "Question" and "Answer" must match the ones
                    // SupportQuestionPageFragment reads from Arguments.
                    var bundle = new Bundle();
                    bundle.PutString("Question",
                                     faq.Question);
                    bundle.PutString("Answer",
                                     faq.Answer);
                    _fragmentAdapter.AddFragment(bundle, ViewModel);
                }
            }

            SupportViewPager.Adapter = _fragmentAdapter;

            SupportViewPager.PageSelected += SupportViewPager_PageSelected;

            if (ViewModel?.FaqsPlain != null)
            {
                // Opens at the current question in the middle of the looped range. With 5
                // questions and LOOP_COUNT 1000 the offset is 2500, a multiple of 5, so question 3
                // opens at page 2503, and 2503 % 5 maps back to 3. If FindIndex finds no match it
                // returns -1, which gives 2499, the last question.
                var indexOf = ViewModel.FaqsPlain
                                       .FindIndex(x => x.Entity.Id.Equals(ViewModel.CurrentFaq.Entity.Id)
                                                        && x.CategoryId.Equals(ViewModel.CurrentFaq.CategoryId)) +
                              (ViewModel.FaqsPlain.Count * SupportQuestionsPageAdapter.LOOP_COUNT / 2);
                SupportViewPager.SetCurrentItem(indexOf,
                                                true);
            }

            UpdateCanGonext();
        }

        private void SetupSingleView()
        {
            // The button runs the view model's WriteToSupportCommand with no parameter.
            WriteSupportButton.Click += (sender,
                                         args) => ViewModel?.WriteToSupportCommand.Execute(null);

            QuestionTextView.Text = ViewModel.CurrentFaq.Question;
            var content = ViewModel.CurrentFaq.Answer;

            var clientWebView = new DeepLinkableWebClient(AnswerWebView, ViewModel);

            AnswerWebView.SetWebViewClient(clientWebView);
            AnswerWebView.Settings.DefaultFontSize = 14;

            // PageFinished triggers the visibility check once the answer has loaded.
            clientWebView.PageFinished += s =>
                {
                    UpdateViewsVisibility();
                };

            if (!string.IsNullOrEmpty(content))
            {
                // Below KitKat the raw answer is shown as plain text. From KitKat on, it is
                // wrapped by HtmlHelper.GetStyledHtml, stripped of line breaks and loaded as UTF-8
                // HTML.
                var html = (int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Kitkat
                               ? content
                               : HtmlHelper.GetStyledHtml(content).Replace("\n",
                                                                           string.Empty).Replace(System.Environment.NewLine,
                                                                                                 string.Empty);
                var mimeType = (int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Kitkat ? "text/plain" : "text/html; charset=utf-8";
                // BetaPortalUrl serves as the base URL, so relative links in the answer resolve
                // against the portal; it is also used as the history URL.
                AnswerWebView.LoadDataWithBaseURL(RequestUrls.BetaPortalUrl, html, mimeType,    "UTF-8", RequestUrls.BetaPortalUrl);
                AnswerWebView.Invalidate();
            }
        }

        private async void UpdateViewsVisibility()
        {
            // Unauthorized users get no write-support entry: WriteSupport1 is hidden and
            // WriteSupport2 is left as it is.
            if (ViewModel.IsUnauthorized)
            {
                WriteSupport1.SetBooleanVisibility(false);
                return;
            }

            // The heights are read 100 ms after PageFinished rather than straight away.
            await Task.Delay(100);
            // Exactly one of the two write-support blocks is visible. WriteSupport1 shows when the
            // scroll content is at least as tall as the root, for example 1800 px against 1600 px;
            // WriteSupport2 shows when it is shorter.
            WriteSupport1.SetBooleanVisibility(RootScroll.Height >= RootView.Height);
            WriteSupport2.SetBooleanVisibility(RootScroll.Height < RootView.Height);
        }

        private void SupportViewPager_PageSelected(object sender,
                                                   ViewPager.PageSelectedEventArgs e)
        {
            UpdateCanGonext();
        }
    }
}
