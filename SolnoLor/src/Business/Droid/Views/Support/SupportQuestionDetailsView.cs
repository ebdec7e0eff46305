/*
 * Shows FAQ answers either as one question with its HTML answer or as a pager over all questions.
 * SupportQuestionDetailsView picks the layout by IsFromMain and sets itself up from the view
 * model's data, either in OnCreateView or on OnDataLoaded. In pager mode,
 * SupportQuestionsPageAdapter keeps one argument bundle per question and repeats the questions
 * LOOP_COUNT times, so paging seems endless in both directions. Links in answers go through
 * DeepLinkableWebClient, which stores the URL and passes navigation to the deeplink service
 * instead of loading it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;
using Fragment = Android.Support.V4.App.Fragment;
using Java.Lang;
using Android.Graphics;
using Android.Text;
using Java.Util;
using Android.Graphics.Drawables;
using MvvmCross.Platform;
using SolnoLor.Common.Services;
using static Android.Support.Design.Widget.TabLayout;

namespace SolnoLor.Business.Droid.Views.Support
{
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.support.SupportQuestionDetailsView")]
	public class SupportQuestionDetailsView : BusyCapableMvxFragment<SupportQuestionDetailsViewModel>, View.IOnClickListener
	{
		[BindView(Resource.Id.pager)]
		private ViewPager SupportViewPager;

		[BindView(Resource.Id.tv_question_title)]
		private TextView QuestionTextView;

		[BindView(Resource.Id.wv_answer)]
		private WebView AnswerWebView;

		[BindView(Resource.Id.write_support)]
		private LinearLayout WriteSupportView;

		[BindView(Resource.Id.write_support_btn)]
		private Button WriteSupportButton;

		private SupportQuestionsPageAdapter _fragmentAdapter;

		public override bool ReplaceFragment => true;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// From the main screen only one question is shown, in item_text_block; otherwise the
			// layout holds the pager.
			var view = ViewModel.IsFromMain
				? this.BindingInflate(Resource.Layout.item_text_block, null)
				: this.BindingInflate(Resource.Layout.item_support_question_details, null);

			Cheeseknife.Bind(this, view);
			HasOptionsMenu = true;

			// If the data arrived before the view existed, setup runs here; otherwise
			// ViewModel_OnDataLoaded handles it.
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

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			// The single-question mode gets no toolbar action.
			if (ViewModel.IsFromMain)
			{
				return;
			}

			// The item uses a custom action view: an underlined white link whose text comes from
			// acceptance_ok. Tapping it advances the pager through OnClick.
			var menuItem = menu.Add(StringResources.Support_Faq_Next);
			menuItem.SetActionView(Resource.Layout.action_link);
			menuItem.SetShowAsAction(ShowAsAction.Always);
			var textView = menuItem.ActionView.FindViewById<TextView>(Resource.Id.tv_action_link);
			textView.PaintFlags = PaintFlags.UnderlineText;
			textView.SetText(Resource.String.acceptance_ok);
			textView.SetTextColor(Color.White);
			// This guard stops the listener from being set again on a view that already has one.
			if (!textView.HasOnClickListeners)
			{
				textView.SetOnClickListener(this);
			}
		}

		/// <summary>
		/// Invalidating the menu makes Android rebuild it through OnCreateOptionsMenu.
		/// </summary>
		private void UpdateCanGonext()
		{
			ParentActivity.InvalidateOptionsMenu();
		}

		public void OnClick(View view)
		{
			if (view.Id == Resource.Id.tv_action_link)
			{
				// Moves one page forward with smooth scrolling. Because the adapter repeats the
				// questions, the page after the last question is the first one again.
				SupportViewPager.SetCurrentItem(SupportViewPager.CurrentItem + 1, true);
			}
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
			// Subscribed here because data may load after OnCreateView has already run.
			ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			if (SupportViewPager != null)
			{
				// Pairs with the subscription made in SetupPageAdapter.
				SupportViewPager.PageSelected -= SupportViewPager_PageSelected;
			}
		}

		private void ViewModel_OnDataLoaded(object sender, EventArgs e)
		{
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
			_fragmentAdapter = new SupportQuestionsPageAdapter(Context, ChildFragmentManager, this.ViewModel);

			if (ViewModel?.FaqsPlain != null)
			{
				foreach (var faq in ViewModel?.FaqsPlain)
				{
					// Each FAQ becomes a bundle under the keys "Question" and "Answer", which
					// SupportQuestionPageFragment reads back.
					Bundle bundle = new Bundle();
					bundle.PutString("Question", faq.Question);
					bundle.PutString("Answer", faq.Answer);

					_fragmentAdapter.AddFragment(bundle);
				}
			}

			SupportViewPager.Adapter = _fragmentAdapter;
			SupportViewPager.PageSelected += SupportViewPager_PageSelected;

			if (ViewModel?.FaqsPlain != null)
			{
				// Starts in the middle of the repeated range so the user can scroll both ways.
				// With 5 questions and the current one at index 2, pos = 2 + 5 * 1000 / 2 = 2502,
				// and 2502 % 5 = 2 maps back to that question.
				var pos = ViewModel.FaqsPlain.IndexOf(ViewModel.CurrentFaq) + ViewModel.FaqsPlain.Count * SupportQuestionsPageAdapter.LOOP_COUNT / 2;
				SupportViewPager.SetCurrentItem(pos, true);
			}

			UpdateCanGonext();
		}

		private void SetupSingleView()
		{
			// Unauthorized users get the whole write-support block hidden; the button is wired
			// only for everyone else.
			if (ViewModel.IsUnauthorized)
			{
				WriteSupportView.SetBooleanVisibility(false);
			}
			else
			{
				WriteSupportButton.Click += (sender, args) => { ViewModel?.WriteToSupportCommand.Execute(null); };
			}

			QuestionTextView.Text = ViewModel.CurrentFaq.Question;			

			var answer = ViewModel.CurrentFaq.Answer;
			var webViewClient = new DeepLinkableWebClient(AnswerWebView, ViewModel);
			AnswerWebView.SetWebViewClient(webViewClient);
			AnswerWebView.Settings.DefaultFontSize = 14;

			if (!string.IsNullOrEmpty(answer))
			{
				var styledHtml = HtmlHelper.GetStyledHtml(answer);
				// Newlines in the answer become <br> so its line breaks survive HTML rendering.
				AnswerWebView.LoadData(styledHtml.Replace("\n", "<br>"), "text/html; charset=utf-8", "UTF-8");
				AnswerWebView.Invalidate();
			}
		}

		private void SupportViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
		{
			UpdateCanGonext();
		}
	}

	/// <summary>
	/// Pager page for one question. It reads the question and answer from its Arguments bundle,
	/// renders the answer in a web view with deep-link handling, and shows the write-to-support
	/// button unless the user is unauthorized. ViewModel must be set before the view is created, as
	/// the adapter does.
	/// </summary>
	class SupportQuestionPageFragment : Android.Support.V4.App.Fragment
	{
		[BindView(Resource.Id.tv_question_title)]
		private TextView QuestionTextView;

		[BindView(Resource.Id.wv_answer)]
		private WebView AnswerWebView;

		[BindView(Resource.Id.write_support)]
		private LinearLayout WriteSupportView;

		[BindView(Resource.Id.write_support_btn)]
		private Button WriteSupportButton;

		[BindView(Resource.Id.tv_action_link)]
		private View WriteToSupport2;

		public SupportQuestionDetailsViewModel ViewModel { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.item_text_block, container, false);
			Cheeseknife.Bind(this, view);

			if (ViewModel.IsUnauthorized)
			{
				WriteSupportView.SetBooleanVisibility(false);
			}
			else
			{
				WriteSupportButton.Click += WriteSupportButton_Click;
			}

			string question = Arguments.GetString("Question");
			QuestionTextView.Text = question;

			string answer = Arguments.GetString("Answer");
			var webViewClient = new DeepLinkableWebClient(AnswerWebView, ViewModel);
			AnswerWebView.SetWebViewClient(webViewClient);
			AnswerWebView.Settings.DefaultFontSize = 14;

			if (!string.IsNullOrEmpty(answer))
			{
				var styledHtml = HtmlHelper.GetStyledHtml(answer);
				AnswerWebView.LoadData(styledHtml.Replace("\n", "<br>"), "text/html; charset=utf-8", "UTF-8");
				AnswerWebView.Invalidate();
			}

			return view;
		}

		private void WriteSupportButton_Click(object sender, System.EventArgs e)
		{
			ViewModel?.WriteToSupportCommand.Execute(null);
		}
	}

	/// <summary>
	/// Holds one template fragment per question and serves pages over a range LOOP_COUNT times the
	/// number of questions.
	/// </summary>
	class SupportQuestionsPageAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
	{
		private readonly Context _context;
		private readonly SupportQuestionDetailsViewModel _viewModel;

		public List<SupportQuestionPageFragment> Fragments { get; }

		public SupportQuestionsPageAdapter(Context context, Android.Support.V4.App.FragmentManager fm, SupportQuestionDetailsViewModel viewModel)
			: base(fm)
		{
			Fragments = new List<SupportQuestionPageFragment>();
			_context = context;
			_viewModel = viewModel;
		}

		public void AddFragment(Bundle bundle)
		{
			// Fragment.Instantiate creates the fragment from its Java class name with the bundle
			// as arguments. The list check keeps the same fragment from being added twice.
			if (Fragment.Instantiate(_context, Java.Lang.Class.FromType(typeof(SupportQuestionPageFragment)).Name, bundle) is SupportQuestionPageFragment fragment)
			{
				fragment.Arguments = bundle;
				fragment.ViewModel = _viewModel;
				if (!Fragments.Contains(fragment) && !fragment.IsAdded)
				{
					Fragments.Add(fragment);
				}
			}
		}

		public SupportQuestionsPageAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public SupportQuestionsPageAdapter(Android.Support.V4.App.FragmentManager fm)
			: base(fm)
		{
		}

		public static int LOOP_COUNT = 1000;

		public override int Count
		{
			get
			{
				if (Fragments?.Count > 0)
				{
					// With 5 questions this gives 5000 pages; with none it gives a single page.
					return Fragments.Count * LOOP_COUNT;
				}

				return 1;
			}
		}

		public override Android.Support.V4.App.Fragment GetItem(int position)
		{
			if (Fragments?.Count > 0)
			{
				// Вычисление якобы бесконечной прокрутки
				position %= Fragments.Count;
				// Each call builds a fresh fragment with a copy of the template's bundle, so the
				// pager can hold several pages of the same question at once. For example, position
				// 2502 with 5 questions uses template 2.
				return new SupportQuestionPageFragment { Arguments = new Bundle(Fragments[position].Arguments), ViewModel = _viewModel };
			}

			return null;
		}
	}

	public class DeepLinkableWebClient : BusyCapableWebViewClient
	{
		public DeepLinkableWebClient(WebView webView, BusyCapableViewModel viewModel) : base(webView, viewModel) { }

		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			// Relative links get the portal base URL prepended. For example, "/faq/12/" becomes
			// BetaPortalUrl followed by "faq/12", since Trim removes slashes at both ends.
			if (url.StartsWith("/"))
			{
				url = $"{RequestUrls.BetaPortalUrl}{url.Trim('/')}";
			}

			// The URL is stored in Settings before CheckLink runs, so the deeplink service reads
			// it from there.
			Settings.DeeplinkUrl = url;

			var _deeplinkNavigationService = Mvx.Resolve<IDeeplinkNavigationService>();
			_deeplinkNavigationService.CheckLink(typeof(SupportQuestionDetailsViewModel), true);

			// Returning true stops the web view from loading the URL itself.
			return true;
		}
	}
}
