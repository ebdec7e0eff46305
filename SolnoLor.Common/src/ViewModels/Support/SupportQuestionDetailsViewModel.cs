/*
 * Shows one support FAQ answer and lets the user step through every answer in a flat list. Init
 * stores the navigation parameters. Activated then fills FaqsPlain from the shared object cache
 * or, on a miss, from the support content provider, and caches the fetched tree. Next it selects
 * CurrentFaq by the stored ids or code and reports the data as loaded; if nothing matches, it
 * offers a help web page and closes the view. GetNextFaq and GetPreviousFaq cycle through
 * FaqsPlain relative to CurrentFaq.
 */
using Acr.UserDialogs;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Support
{
	public class SupportQuestionDetailsViewModel : BusyCapableViewModel
	{
		private readonly ICommonObjectsService _commonObjectsService;
		private readonly ISupportContentProvider _supportContentProvider;

		private FaqDecor _currentFaq;
		private List<FaqDecor> _faqs;
		private string _questionId;
		private string _categoryId;
		private string _code;
		private bool _isFromMain;
		/// <summary>
		/// When true, the question id alone identifies the FAQ and the category id is not compared.
		/// </summary>
		private bool _simpleSearch;
		private string _fallbackUrl;

		public SupportQuestionDetailsViewModel(ICommonObjectsService commonObjectsService,
		                                       ISupportContentProvider supportContentProvider)
		{
			_commonObjectsService = commonObjectsService;
			_supportContentProvider = supportContentProvider;
		}

		public void Init(string questionId, string categoryId, string code, bool isFromMain = true, bool simpleSearch = false,
		                 string fallbackUrl = null, string subject = null)
		{
			_questionId = questionId;
			_categoryId = categoryId;
			_isFromMain = isFromMain;
			_simpleSearch = simpleSearch;
			// When code has no value, subject is used instead, so a subject can match an item's
			// Code.
			_code = code.HasValue() ? code : subject;
			_fallbackUrl = fallbackUrl;
		}

		public bool IsFromMain
		{
			get { return _isFromMain; }
		}

		public List<FaqDecor> FaqsPlain
		{
			get { return _faqs; }
			set
			{
				if(Equals(value, _faqs))
				{
					return;
				}
				_faqs = value;
				RaisePropertyChanged(() => FaqsPlain);
			}
		}

		public FaqDecor CurrentFaq
		{
			get { return _currentFaq; }
			set
			{
				if(Equals(value, _currentFaq))
				{
					return;
				}
				_currentFaq = value;
				RaisePropertyChanged(() => CurrentFaq);
			}
		}

		public FaqDecor GetNextFaq()
		{
			if(FaqsPlain != null)
			{
				if(FaqsPlain.Contains(CurrentFaq))
				{
					int i = FaqsPlain.IndexOf(CurrentFaq);
					// Wraps around: with 5 items and i = 4 it returns index 0.
					return i < FaqsPlain.Count - 1 ? FaqsPlain[i + 1] : FaqsPlain.FirstOrDefault();
				}
				// A null CurrentFaq or one missing from the list starts at the first item.
				return FaqsPlain.FirstOrDefault();
			}
			return null;
		}

		public FaqDecor GetPreviousFaq()
		{
			if(FaqsPlain != null)
			{
				if(FaqsPlain.Contains(CurrentFaq))
				{
					int i = FaqsPlain.IndexOf(CurrentFaq);
					// From i = 0 it wraps to the last item, e.g. index 4 of 5; any found index
					// passes the upper bound test.
					return i > 0 && i < FaqsPlain.Count + 1 ? FaqsPlain[i - 1] : FaqsPlain.LastOrDefault();
				}
				// Unlike the wrap case, an unknown CurrentFaq gives the first item, not the last.
				return FaqsPlain.FirstOrDefault();
			}
			return null;
		}

		public override async void Activated()
		{
			base.Activated();
			if(_commonObjectsService.Contains<List<FaqChild>>())
			{
				FaqsPlain = SupportFaqHelper.GetFaqsPlain(_commonObjectsService.GetObject<List<FaqChild>>());
			}
			else
			{
				ShowIndicator();
				BaseServiceResponse<FaqCategoryResponse> response =
					await _supportContentProvider.GetFaqCategory("spravka_v_mp_gosuslugi", false);
				HideIndicator();
				// Only a successful response with a non-empty children list updates FaqsPlain and
				// the cache; otherwise FaqsPlain keeps its previous value.
				if(CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_Faq)
				   && response?.Data?.Content?.Children is List<FaqChild> && response.Data.Content.Children.Any())
				{
					var kids = response.Data.Content;
					FaqsPlain = SupportFaqHelper.GetFaqsPlain(kids.Children);
					// ToList stores a new list holding the same FaqChild objects.
					_commonObjectsService.SetObject(kids.Children.ToList());
				}
			}
			if(FaqsPlain != null)
			{
				try
				{
					// An already selected CurrentFaq is kept, so a later activation does not reset
					// paging back to the requested question.
					CurrentFaq = CurrentFaq
					             ?? SupportFaqHelper.FindFaqItem(FaqsPlain, _categoryId, _questionId, _code, _simpleSearch);
					if(CurrentFaq == null)
						(Mvx.Resolve<IUserDialogs>()).Confirm(new ConfirmConfig
						{
							OkText = StringResources.GoTo, CancelText = StringResources.Cancel, Message = StringResources.SupportQuestionNotFound,
							OnAction = OnAction
						});
					else
						DataLoaded();
				}
				catch
				{
					// Any exception during selection or while showing the dialog closes the view.
					Close(this);
				}
			}
		}

		protected override void DoWriteToSupportCommand(string source)
		{
			// The source argument is ignored; the support form always receives this screen name
			// with the stored question id.
			base.DoWriteToSupportCommand($"SupportQuestionDetails?questionId={_questionId}");
		}

		protected override void ReportWriteSupportMetrica()
		{
			ReportMetricaEvent(MetrikaEvents.SupportNewMessageScreenOpen, new MetricaParameter
			{
				Parameters = {{MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Question}}
			});
		}

	    private void OnAction(bool c)
	    {
	        // c is true when the user picked the GoTo button; the fallback URL opens if it has a
	        // value, otherwise the default help page. The view closes either way.
	        if(c)
	        {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(_fallbackUrl.HasValue() ? _fallbackUrl : StringResources.GosuslugiHelp);
            }
            Close(this);
        }

		/// <summary>
		/// Navigation parameters; property names are the Init parameter names.
		/// </summary>
		public class NavObject
		{
			/// <summary>
			/// Carries only the code value; no question id or category id travels through this
			/// object.
			/// </summary>
			public NavObject(string code)
			{
				this.code = code;
			}

			public string code { get; }
		}
    }
}
