/*
 * Drives the help screen. On each activation it takes the help category tree from the shared
 * common objects, or fetches it once from the support provider and caches it there. It then wraps
 * the categories that have content, preselects the category passed to Init and reapplies any
 * search. Each change to SearchQuery filters all questions of the tree by substring. Whether the
 * user counts as unauthorized decides the unread counter and where writing to support leads. Init
 * must run before activation so the category code and unauth flag are set when the tree loads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Support
{
    /// <summary>
    /// Help screen: the help catalogue by category, a search over its questions, and the way to
    /// write to support (the unauthorised message form when there is no session).
    /// </summary>
    public class SupportViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// The tree is requested under this root code, and the screen shows the root's children.
        /// </summary>
        private const string RootCategory = "spravka_v_mp_gosuslugi";

        private readonly ISupportContentProvider _supportContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;

        private List<FaqChildDecor> _categories;
        private List<FaqDecor> _searchResults;
        private FaqChildDecor _selectedCategory;
        private string _categoryCode;
        private string _searchQuery;
        private int _unreadFeedsCount;
        private bool _unauth;
        private MvxCommand<FaqDecor> _faqSelectCommand;
        private MvxCommand _contactsCommand;

        public SupportViewModel(ISupportContentProvider supportContentProvider, ICommonObjectsService commonObjectsService)
        {
            _supportContentProvider = supportContentProvider;
            _commonObjectsService = commonObjectsService;
        }

        /// <summary>
        /// Both defaults mean no category is preselected and authorization follows the base view
        /// model.
        /// </summary>
        public void Init(string categoryCode = null, bool unauth = false)
        {
            _categoryCode = categoryCode;
            _unauth = unauth;
        }

        /// <summary>
        /// Callers before sign-in (or with a profile that cannot use the chat yet) pass unauth.
        /// </summary>
        public override bool IsUnauthorized => _unauth || base.IsUnauthorized;

        public override string PageTitle => StringResources.Support_Faq;

        public List<FaqChildDecor> Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
                RaisePropertyChanged(() => Categories);
            }
        }

        public List<FaqDecor> SearchResults
        {
            get { return _searchResults; }
            set
            {
                _searchResults = value;
                RaisePropertyChanged(() => SearchResults);
            }
        }

        public FaqChildDecor SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                _selectedCategory = value;
                RaisePropertyChanged(() => SelectedCategory);
            }
        }

        /// <summary>
        /// Id of the category to open; the view clears it once it has scrolled there.
        /// </summary>
        public string CategoryCode
        {
            get { return _categoryCode; }
            set
            {
                _categoryCode = value;
                RaisePropertyChanged(() => CategoryCode);
            }
        }

        public string SearchQuery
        {
            get { return _searchQuery; }
            set
            {
                _searchQuery = value;
                RaisePropertyChanged(() => SearchQuery);
                RaisePropertyChanged(() => IsSearching);
                // The search reruns on every assignment. Before the categories load, Search only
                // clears the results, and LoadFaqs runs it again once they arrive.
                Search();
            }
        }

        /// <summary>
        /// A query of only spaces counts as no search, so SearchResults stays null rather than an
        /// empty list.
        /// </summary>
        public bool IsSearching => !string.IsNullOrWhiteSpace(_searchQuery);

        public int UnreadFeedsCount
        {
            get { return _unreadFeedsCount; }
            set
            {
                _unreadFeedsCount = value;
                RaisePropertyChanged(() => UnreadFeedsCount);
            }
        }

        public ICommand FaqSelectCommand
        {
            get { return _faqSelectCommand ?? (_faqSelectCommand = new MvxCommand<FaqDecor>(DoFaqSelectCommand)); }
        }

        /// <summary>
        /// The support contacts (phones, e-mail), shown signed in and signed out alike.
        /// </summary>
        public ICommand ContactsCommand
        {
            get { return _contactsCommand ?? (_contactsCommand = new MvxCommand(() => ShowViewModel<SupportContactsViewModel>())); }
        }

        /// <summary>
        /// Runs on every activation, but after the first successful load the cached tree is reused
        /// and no request is made.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            await LoadFaqs();
        }

        public async Task LoadUnreadCounter()
        {
            // Unauthorized users get zero without touching the badge counters.
            if (IsUnauthorized)
            {
                UnreadFeedsCount = 0;
                return;
            }

            // Resumes on the captured context, so the counter's change notification is raised
            // there.
            await BadgeContainer.UpdateCounters().ConfigureAwait(true);
            UnreadFeedsCount = BadgeContainer.TotalCount;
        }

        private async Task LoadFaqs()
        {
            // The catalogue is shared with the question screen through the common objects.
            var children = _commonObjectsService.GetObject<List<FaqChild>>();
            // Null means nothing has been fetched yet; the list is stored only after a successful
            // response.
            if (children == null)
            {
                ShowIndicator();
                var response = await _supportContentProvider.GetFaqCategory(RootCategory).ConfigureAwait(true);
                HideIndicator();
                // When CheckServiceResponse rejects the response or the tree has no children, the
                // method returns before DataLoaded, leaving Categories as they were.
                if (!CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_Faq) || response.Data?.Content?.Children == null)
                {
                    return;
                }

                children = response.Data.Content.Children.ToList();
                _commonObjectsService.SetObject(children);
            }

            // A category is dropped only when its Faqs list exists but is empty and it has no
            // sub-categories.
            Categories = children.Where(x => x.Faqs?.Count != 0 || x.Children?.Count > 0)
                .Select(x => new FaqChildDecor(x, this)).ToList();
            // Selection and search both read Categories, so they run only after it is assigned.
            SelectCategory();
            Search();
            DataLoaded();
        }

        private void SelectCategory()
        {
            if (string.IsNullOrEmpty(_categoryCode) || Categories == null)
            {
                return;
            }

            // A direct match comes first, then a top-level category whose direct child has the
            // code; only one level is checked. With no match SelectedCategory becomes null.
            SelectedCategory = Categories.FirstOrDefault(x => x.Entity.Id == _categoryCode)
                               ?? Categories.FirstOrDefault(x => x.Children != null && x.Children.Any(c => c.Entity.Id == _categoryCode));
        }

        private void Search()
        {
            if (!IsSearching || Categories == null)
            {
                SearchResults = null;
                return;
            }

            var query = _searchQuery.Trim();
            // The trimmed query is matched against the questions of the whole flattened tree,
            // ignoring case. For example, "  tax " becomes "tax" and matches "How is Tax paid?". A
            // null question is compared as an empty string, so it never matches.
            SearchResults = SupportFaqHelper.GetFaqsPlain(Categories.Select(x => x.Entity).ToList())
                .Where(x => (x.Question ?? string.Empty).IndexOf(query, System.StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();
        }

        private void DoFaqSelectCommand(FaqDecor faq)
        {
            if (faq == null)
            {
                return;
            }

            // The metrics event is sent before navigation and carries the question text as the
            // referer.
            ReportMetricaEvent(MetrikaEvents.Params.FaqQuestionOpen, new MetricaParameter
            {
                Parameters = { { MetrikaEvents.Params.Referer, faq.Question } }
            });
            ShowViewModel<SupportQuestionDetailsViewModel>(new { questionId = faq.Entity.Id, categoryId = faq.CategoryId, code = faq.Entity.Code, isFromMain = false });
        }

        protected override void DoWriteToSupportCommand(string source)
        {
            // Without a session the user gets the form for unauthorized messages; otherwise the
            // base handling runs with the given source.
            if (IsUnauthorized)
            {
                ShowViewModel<UnauthorizedSupportMessageViewModel>();
                return;
            }

            base.DoWriteToSupportCommand(source);
        }
    }
}
