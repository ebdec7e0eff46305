/*
 * Drives the main dashboard, loading services, feed, banners, informers and FAQ and turning user
 * taps into navigation and metrica events. ViewLoaded loads the election banner, replaces the
 * profile-loaded task source and subscribes to the profile-loaded message, so Activated can wait
 * until documents and personal data are cached. Activated then runs a fixed sequence: new-user and
 * cached-banner handling, the rate or agreement popups gated by counters, the feed, the profile
 * wait, region detection, the catalog, banners, informers, FAQ and badge counters. Shared Settings
 * flags decide which of these steps actually reload data, and each loader clears its flag after it
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Component;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Region;
using SolnoLor.Common.ViewModels.Search;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Banners;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Support;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels
{
	public class ServicesViewModel : BusyCapableViewModel
	{
		private readonly ICommonObjectsService _commonObjectsService;
		private IFeedContentProvider _feedContentProvider;
		private IGepsContentProvider _gepsContentProvider;
		private ISupportContentProvider _supportContentProvider;
		private IConsentsContentProvider _consentsContentProvider;

		private CatalogServicesContainer _catalogContainer;
		private DateTime? _lastUpdate;

		/// <summary>
		/// Resolved from the Mvx container when the field is initialized, so IMetrica must be
		/// registered before this view model is constructed.
		/// </summary>
		private readonly IMetrica _metrica = Mvx.Resolve<IMetrica>();

		private InformersContainer _informerContainer;
		private MetricaParameter _mParam;
		private ObservableCollection<FeedItemDecor> _feeds;
		private List<Faq> faqList;
		private MvxCommand<IInformerEntityViewModel> _selectInformerCommand;
		private MvxCommand<Faq> _selectFaqCommand;
		private MvxCommand<FeedItemDecor> _selectFeedCommand;
		private MvxCommand<Passport> _selectServiceCommand;
		private MvxCommand _supportCommand;
		private MvxCommand _feedCommand;
		private MvxCommand _catalogCommand;
		private MvxCommand _faqCommand;
		private MvxCommand _selectCriticalBannerCommand;
		private MvxCommand _hideRegistrationIsCompletePopup;
		private MvxCommand _goToVerificationCommand;
		private MvxCommand _goToElectionCommand;
		private bool _feedLoading;
		private bool _servicesLoading;
		/// <summary>
		/// Set while Activated is running, so an overlapping activation returns at once instead of
		/// starting a second load sequence.
		/// </summary>
		private bool _activatedInProgress;
		private bool _isNewUser;
		private MvxCommand _searchCommand;

		/// <summary>
		/// Raised by Activated with the agreement hint's mobile popup text, or an empty string when
		/// the hint has none.
		/// </summary>
		public EventHandler<string> ShowMailPopupEvent;
		public Action ConsentsPopUp;

		/// <summary>
		/// Called with true for a new user on activation and with false by
		/// HideRegistrationIsCompletePopup.
		/// </summary>
		public Action<bool> ShowRegistrationIsCompletePopup;

		public Action<bool> ShowConsentsIsCompletePopup;

		/// <summary>
		/// Completed by OnProfileLoaded and awaited by Activated when profile data is missing.
		/// ViewLoaded replaces it, so each view load waits for a fresh profile-loaded message.
		/// </summary>
		TaskCompletionSource<bool> _profileLoadedTsc = new TaskCompletionSource<bool>();
		private readonly DateTime _allRussianVotingDate = new DateTime(2020, 9, 13);

		private bool _hasElectionData;
		public bool HasElectionData
		{
			get => _hasElectionData;
			set
			{
				_hasElectionData = value;
				RaisePropertyChanged(() => HasElectionData);
			}
		}

		private ElectionBanner _electionBannerType;
		public ElectionBanner ElectionBannerType
		{
			get => _electionBannerType;
			set
			{
				_electionBannerType = value;
				RaisePropertyChanged(() => ElectionBannerType);
			}
		}

		private bool _isLiteProfile;
		public bool isLiteProfile
		{
			get => _isLiteProfile;
			set
			{
				_isLiteProfile = value;
				RaisePropertyChanged(() => isLiteProfile);
			}
		}

		/// <summary>
		/// Also raises ServicesEmpty, because that property reads this flag.
		/// </summary>
		public bool ServicesLoading
		{
			get { return _servicesLoading; }
			set
			{
				_servicesLoading = value;
				RaisePropertyChanged(() => ServicesLoading);
				RaisePropertyChanged(() => ServicesEmpty);
			}
		}

		public override String PageTitle
		{
			get { return StringResources.Services.ToUpper(); }
		}

		public DateTime? LastUpdate
		{
			get { return _lastUpdate; }
			set { _lastUpdate = value;
				RaisePropertyChanged(() => LastUpdate);
			}
		}

		public IMapComponent MapComponent
		{
			get { return frv; }
		}

		public InformersContainer InformersContainer
		{
			get { return _informerContainer; }
		}

		public CatalogServicesContainer CatalogContainer
		{
			get { return _catalogContainer; }
		}

		public bool FeedLoading
		{
			get { return _feedLoading; }
			set
			{
				_feedLoading = value;
				RaisePropertyChanged(() => FeedLoading);
				RaisePropertyChanged(() => FeedEmpty);
			}
		}

		/// <summary>
		/// A null list counts as not loaded rather than empty, so the empty state only shows after
		/// loading has finished and produced a list with no items.
		/// </summary>
		public bool ServicesEmpty
		{
			get { return !ServicesLoading && Services != null && !Services.Any(); }
		}

		/// <summary>
		/// A null Feeds means the feed has not loaded yet, so only an existing empty collection
		/// reports true.
		/// </summary>
		public bool FeedEmpty
		{
			get { return Feeds != null && !Feeds.Any(); }
		}

		public ObservableCollection<FeedItemDecor> Feeds
		{
			get { return _feeds; }
			set
			{
				_feeds = value;
				RaisePropertyChanged(() => Feeds);
				RaisePropertyChanged(() => FeedEmpty);
			}
		}

		/// <summary>
		/// Stored in CatalogContainer.MainServices rather than a local field. Setting it therefore
		/// replaces the container's list, and after GetServices that list holds at most three
		/// passports.
		/// </summary>
		public List<Passport> Services
		{
			get { return CatalogContainer.MainServices; }
			set
			{
				CatalogContainer.MainServices = value;
				RaisePropertyChanged(() => Services);
				RaisePropertyChanged(() => ServicesEmpty);
			}
		}

		public List<Faq> FaqList
		{
			get { return faqList; }
			set
			{
				faqList = value;
				RaisePropertyChanged(() => FaqList);
			}
		}

		/// <summary>
		/// This getter and the command getters below create their command on first access and cache
		/// it, so every binding gets the same instance.
		/// </summary>
		public ICommand SelectFaqCommand
		{
			get
			{
				_selectFaqCommand = _selectFaqCommand ?? new MvxCommand<Faq>(DoSelectFaqCommand);
				return _selectFaqCommand;
			}
		}

		public ICommand SelectServiceCommand
		{
			get
			{
				_selectServiceCommand = _selectServiceCommand ?? new MvxCommand<Passport>(DoSelectServiceCommand);
				return _selectServiceCommand;
			}
		}

		public ICommand SelectInformerCommand
		{
			get
			{
				_selectInformerCommand = _selectInformerCommand ?? new MvxCommand<IInformerEntityViewModel>(DoSelectInformerCommand);
				return _selectInformerCommand;
			}
		}

		/// <summary>
		/// Delegates to DoHeadsetCommand with the main support-form parameter.
		/// </summary>
		[Obsolete("Use: HeadsetCommand!")]
		public ICommand SupportCommand
		{
			get
			{
				_supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
				return _supportCommand;
			}
		}

		public ICommand SearchCommand
		{
			get
			{
				_searchCommand = _searchCommand ?? new MvxCommand(DoSearchCommand);
				return _searchCommand;
			}
		}

		public ICommand SelectFeedCommand
		{
			get
			{
				_selectFeedCommand = _selectFeedCommand ?? new MvxCommand<FeedItemDecor>(DoSelectFeedCommand);
				return _selectFeedCommand;
			}
		}

		public ICommand FeedCommand
		{
			get
			{
				_feedCommand = _feedCommand ?? new MvxCommand(DoFeedCommand);
				return _feedCommand;
			}
		}

		public ICommand CatalogCommand
		{
			get
			{
				_catalogCommand = _catalogCommand ?? new MvxCommand(DoCatalogCommand);
				return _catalogCommand;
			}
		}

		public ICommand FaqCommand
		{
			get
			{
				_faqCommand = _faqCommand ?? new MvxCommand(DoFaqCommand);
				return _faqCommand;
			}
		}

		public ICommand SelectCriticalBannerCommand
		{
			get
			{
				_selectCriticalBannerCommand = _selectCriticalBannerCommand ?? new MvxCommand(DoSelectCriticalBannerCommand);
				return _selectCriticalBannerCommand;
			}
		}

		public ICommand HideRegistrationIsCompletePopup
		{
			get
			{
				_hideRegistrationIsCompletePopup = _hideRegistrationIsCompletePopup ?? new MvxCommand(DoHideRegistrationIsCompletePopup);
				return _hideRegistrationIsCompletePopup;
			}
		}

		public ICommand GoToVerificationCommand
		{
			get
			{
				_goToVerificationCommand =
					_goToVerificationCommand ?? new MvxCommand(DoGoToVerificationCommand);
				return _goToVerificationCommand;
			}
		}

		public ICommand GoToElectionWebViewCommand
		{
			get
			{
				_goToElectionCommand =
					_goToElectionCommand ?? new MvxCommand(DoGoToElectionWebViewCommand);
				return _goToElectionCommand;
			}
		}

		/// <summary>
		/// All collaborators are injected. The containers are kept by reference, so changes made to
		/// them elsewhere are visible here.
		/// </summary>
		public ServicesViewModel(ICommonObjectsService commonObjectsService, InformersContainer informersContainer, CatalogServicesContainer catalogContainer, 
								 IFeedContentProvider feedContentProvider, ISupportContentProvider supportContentProvider, IGepsContentProvider gepsContentProvider, IConsentsContentProvider consentsContentProvider)
		{
			_informerContainer = informersContainer;
			_catalogContainer = catalogContainer;
			_commonObjectsService = commonObjectsService;
			_feedContentProvider = feedContentProvider;
			_supportContentProvider = supportContentProvider;
			_gepsContentProvider = gepsContentProvider;
			_consentsContentProvider = consentsContentProvider;
		}

		private void DoHideRegistrationIsCompletePopup()
		{
			ShowRegistrationIsCompletePopup?.Invoke(false);
		}

		/// <summary>
		/// Reports the post-registration metrica event before opening verification in fast mode.
		/// </summary>
		private void DoGoToVerificationCommand()
		{
			ReportMetricaEvent(MetrikaEvents.MainAfterRegistration);
			ShowViewModel<VerificationPersonalDataViewModel>(new
			{
				FastVerification = true
			});
		}

		/// <summary>
		/// Opens the web form with the isElection query set to true.
		/// </summary>
		private void DoGoToElectionWebViewCommand()
		{
			var queries = new Dictionary<string, string> { { "isElection", "true" } };
			ShowViewModel<WebFormServiceViewModel>(queries);
		}

		/// <summary>
		/// Passes the current session's user id to the search screen.
		/// </summary>
		private void DoSearchCommand()
		{
			ShowViewModel<SearchViewModel>(new { UserId = Session.Instance.UserId });
		}

		/// <summary>
		/// Completes the pending wait with true only when both Documents and PersonalData are
		/// cached. TrySetResult ignores later messages instead of throwing on an already completed
		/// task.
		/// </summary>
		void OnProfileLoaded(ProfileLoaded message)
		{
			_profileLoadedTsc.TrySetResult(_commonObjectsService.Contains<Documents>() && _commonObjectsService.Contains<PersonalData>());
		}

		/// <summary>
		/// The election banner is awaited first. A new task source is created before subscribing,
		/// so a profile message that arrives now completes the task that Activated will await.
		/// </summary>
		public override async void ViewLoaded()
		{
			base.ViewLoaded();
			await GetElectionBanner().ConfigureAwait(true);
			_profileLoadedTsc = new TaskCompletionSource<bool>();
			Settings.SubscribeForProfileLoaded(OnProfileLoaded);

			// A stored pincode timestamp is reported once. For example, entering the dashboard
			// 20.5 s after the pincode exceeds the 15 s threshold and sends "20.5" as the
			// parameter. The key is then set to null so the next load does not report it again.
			var pincodeEnteredDt = _commonObjectsService.GetObjectByKey<DateTime?>("pincode_entered");
			if (pincodeEnteredDt != null)
			{
				ReportMetricaEvent(MetrikaEvents.AuthSucceed);
				var diff = DateTime.Now - pincodeEnteredDt.Value;
				if (diff >= TimeSpan.FromSeconds(15))
				{
					ReportMetricaEvent(MetrikaEvents.TookLongTimeToEnterMain, diff.TotalSeconds.ToString(), "parameter");
				}

				_commonObjectsService.SetObjectWithKey("pincode_entered", (DateTime?)null);
			}

			// Loads the feed only when a previous step has flagged it as stale.
			if (Settings.NeedUpdateDashboardFeed)
				await GetFeeds().ConfigureAwait(true);
		}

		/// <summary>
		/// On iOS and WinRT, having no feed items sets the flag so that the next ViewLoaded or
		/// Activated fetches the feed.
		/// </summary>
		public void Init()
		{
			if (Feeds.IsNullOrEmpty<FeedItemDecor>())
			{
				if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS
				    || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT)
				{
					Settings.NeedUpdateDashboardFeed = true;
				}
			}
		}
		/// <summary>
		/// Runs on every activation. The new-user popup is shown once, because the flag is cleared
		/// straight after showing it.
		/// </summary>
		public override async void Activated()
		{
			if (Settings.IsNewUser)
			{
				ShowRegistrationIsCompletePopup?.Invoke(true);
				Settings.IsNewUser = false;
			}

			// A navigation request cached by a banner is replayed first, and it ends this
			// activation before any loading starts.
			if (Settings.BannerShowViewModelCache != null)
			{
				ShowViewModel(Settings.BannerShowViewModelCache.Item1, Settings.BannerShowViewModelCache.Item2);
				Settings.BannerShowViewModelCache = null;
				return;
			}

			if (_activatedInProgress)
				return;

			_activatedInProgress = true;
			base.Activated();

			// The counter is incremented on each pass. With LoginCount at least 3, every second
			// opening qualifies: an open count of 4 prompts and 5 does not.
			Settings.MainScreenOpenCount++;
			if (Settings.LoginCount >= 3 && Settings.MainScreenOpenCount % 2 == 0)
			{
				// If the app is not rated yet, LoginCount is reset and the rating popup is shown,
				// but loading continues below.
				if (!Settings.IsAppRated)
				{
					Settings.LoginCount = 0;
					ShowRatePopup(RateType.Like);
				}
				else
				{
					// If the app is already rated, the regional agreement info is fetched. A hint
					// marked available can show the mail popup and end the activation early.
					var agreementInfo = await _gepsContentProvider.GetAgreementInfoRegional(Settings.RegionEntry.Code).ConfigureAwait(true);
					if (!agreementInfo.HasError && agreementInfo.Data?.Hint?.Available == true)
					{
						if (agreementInfo.Data?.Status == AgreementStatus.SUBSCRIBED)
						{
							Settings.LoginCount = 0;
							ShowMailPopupEvent?.Invoke(this, agreementInfo.Data.Hint?.MobilePopup ?? String.Empty);
							_activatedInProgress = false;
							return;
						}

						// For NeedAcceptToUpdate, the user is reminded when Remind is missing or
						// "null", or when it is earlier than UtcNow shifted by three hours. An
						// unparsable Remind makes DateTime.Parse throw.
						if (agreementInfo.Data?.Status == AgreementStatus.NeedAcceptToUpdate)
						{
							var remindFlg = true;

							if (!String.IsNullOrEmpty(agreementInfo.Data.Remind) && agreementInfo.Data.Remind != "null")
							{
								var dt2 = DateTime.UtcNow.AddHours(3);
								var dt1 = DateTime.Parse(agreementInfo.Data.Remind);
								remindFlg = dt2 > dt1;
							}

							if (remindFlg)
							{
								Settings.LoginCount = 0;
								ShowMailPopupEvent?.Invoke(this, agreementInfo.Data.Hint?.MobilePopup ?? String.Empty);
								// Both early returns clear the in-progress flag, because otherwise
								// every later activation would return at the guard.
								_activatedInProgress = false;
								return;
							}
						}
					}
				}
			}

			// Region properties are raised first, so the header refreshes before any awaited
			// loading.
			base.RaisePropertyChanged(() => RegionNotSelected);
			base.RaisePropertyChanged(() => RegionTitle);

			// Copied from the flag so the loading state shows before GetServices starts its
			// catalog load.
			ServicesLoading = Settings.NeedUpdateRegionServices;

			if (Settings.NeedUpdateDashboardFeed)
				await GetFeeds().ConfigureAwait(true);
			// Если информация о профиле ещё не получена - ждем
			if (!(_commonObjectsService.Contains<Documents>() && _commonObjectsService.Contains<PersonalData>()))
				await _profileLoadedTsc.Task.ConfigureAwait(true);

			// Region detection comes before GetServices, which loads the catalog for the detected
			// region.
			await HandleDetectRegion().ConfigureAwait(true);

			await GetServices().ConfigureAwait(true);

			// When data is already loaded and no refresh is forced, existing banners are updated.
			// Otherwise the flag is cleared and the banners are fetched in full.
			if (IsDataLoaded && !Settings.NeedToUpdateBanners)
			{
				HideIndicator();
				await BannersContainer.UpdateBanners().ConfigureAwait(true);
			}
			else
			{
				Settings.NeedToUpdateBanners = false;
				await BannersContainer.GetBanners().ConfigureAwait(true);
			}

			// Informer states are refreshed on every full activation, with metrica logging and all
			// debt types.
			_informerContainer.RefreshStates(withMetricaLog: true, debtType: DebtType.All);

			await GetFaqs().ConfigureAwait(true);

			await BadgeContainer.UpdateCounters(true).ConfigureAwait(true);

			RaisePropertyChanged(() => IsBusy);

			// Marks data as loaded, so later activations and DoRefreshCommand take their
			// already-loaded branches. The guard is released last.
			DataLoaded();
			_activatedInProgress = false;
		}

		/// <summary>
		/// Shows one of three popup stages and does nothing if no rate plugin is registered. From
		/// Like, "don't like" marks the app rated and opens Review, and "like" opens Rate. In Rate,
		/// "yes" opens the store and marks the app rated. In Review, the support option opens the
		/// support form.
		/// </summary>
		private void ShowRatePopup(RateType rateType)
		{
			IRatePopupPlugin popupPlugin;
			if (!Mvx.TryResolve(out popupPlugin))
				return;
			var alertsTitle =  string.Empty;
			var opts = new List<RateOption>();
			switch (rateType)
			{
				case RateType.Like:
					alertsTitle = StringResources.RateLikeApp;
					opts.Add(new RateOption(StringResources.RateButtonNotNow, () =>
					{
						popupPlugin.Close();
					}, false));
					opts.Add(new RateOption(StringResources.RateButtonDontLike, () =>
					{
						popupPlugin.Close();
						Settings.IsAppRated = true;
						ShowRatePopup(RateType.Review);
					}, false));
		
					opts.Add(new RateOption(StringResources.RateButtonLike, () =>
					{
						popupPlugin.Close();
						ShowRatePopup(RateType.Rate);
					}, true));
					break;
				case RateType.Rate:
					alertsTitle = StringResources.RateAppStore;
					opts.Add(new RateOption(StringResources.No, () =>
					{
						popupPlugin.Close();
					}, false));
					opts.Add(new RateOption(StringResources.Yes, () =>
					{
						popupPlugin.Close();
						popupPlugin.GoToAppStore();
						Settings.IsAppRated = true;
					}, true));

					break;
				case RateType.Review:
					alertsTitle = StringResources.RateWriteToSupport;
					opts.Add(new RateOption(StringResources.Cancel, () =>
					{
						popupPlugin.Close();
					}, false));
					opts.Add(new RateOption(StringResources.RateButtonWriteToSupport, () =>
					{
						popupPlugin.Close();
						DoWriteToSupportCommand(string.Empty);
					}, false));
					break;
			}
			popupPlugin.ShowPopup(rateType, alertsTitle, opts);
		}

		/// <summary>
		/// Calls ShutDownLocationWatch on frv before the base deactivation.
		/// </summary>
		public override void Deactivated()
		{
			frv.ShutDownLocationWatch();
			base.Deactivated();
		}

		/// <summary>
		/// The provider call is awaited without checking its result. The profile offer page then
		/// opens in the platform browser.
		/// </summary>
		public async Task GetApproveDigitalProfilePermissions()
		{

			await _consentsContentProvider.GetApproveDigitalProfilePermissions(Session.Instance.UserId);

			var path =
				$"{RequestUrls.BaseValnozo}profile/offer";
			var browser = Mvx.Resolve<IMvxWebBrowserTask>();
			browser.ShowWebPage(path);
		}

		/// <summary>
		/// A voter date takes precedence: if it parses and equals _allRussianVotingDate, DegAllowed
		/// picks between the two all-Russian types, and any other parsed date gives Standard. If
		/// the voter date is absent or unparsable, the candidate date decides in the same way. If
		/// neither parses, HasElectionData ends up false.
		/// </summary>
		async Task GetElectionBanner()
		{
			var banners = await BannersContainer.GetElectionBanners().ConfigureAwait(true);
			var candidate = banners?.Data?.Candidate;
			var voter = banners?.Data?.Voter;
			if(candidate?.NextElectionDate != null || voter?.VoteDate != null)
			{
				HasElectionData = true;
				if (voter?.VoteDate != null && DateTime.TryParse(voter.VoteDate, out DateTime result))
				{
					if (result == _allRussianVotingDate)
					{
						ElectionBannerType = voter.DegAllowed ? ElectionBanner.AllRussianVotingKdoVRFPSch : ElectionBanner.AllRussianVoting;
						return;
					}
					ElectionBannerType = ElectionBanner.Standard;
				}
				else
				{
					if (candidate?.NextElectionDate != null && DateTime.TryParse(candidate.NextElectionDate, out DateTime fooResult))
						ElectionBannerType = fooResult == _allRussianVotingDate ? ElectionBanner.AllRussianVotingWhoVoting : ElectionBanner.Standard;
					else HasElectionData = false;
				}
			}
			else HasElectionData = false;
		}

		/// <summary>
		/// Runs only when Settings asks for detection, then raises the region properties so the
		/// view shows the detected region.
		/// </summary>
		async Task HandleDetectRegion()
		{
			if (Settings.NeedToDetectRegion)
			{
				await frv.AutoDetectRegion().ConfigureAwait(true);
				RaisePropertyChanged(() => RegionNotSelected);
				RaisePropertyChanged(() => RegionTitle);
			}
		}

		/// <summary>
		/// Reloads the catalog only when flagged and clears the flag after the load. The list is
		/// then cut to the first three, so 5 passports give 3, 2 give 2, and null gives an empty
		/// list, which makes ServicesEmpty true.
		/// </summary>
		public async Task GetServices()
		{

			if (Settings.NeedUpdateRegionServices)
			{
				ServicesLoading = true;
				await _catalogContainer.LoadCatalog().ConfigureAwait(true);
				ServicesLoading = false;
				Settings.NeedUpdateRegionServices = false;
			}
			if (CatalogContainer.MainServices != null)
			{
				Services = new List<Passport>(CatalogContainer.MainServices.Count() < 3 ? CatalogContainer.MainServices : CatalogContainer.MainServices.Take(3));
			}
			else
			{
				Services = new List<Passport>();
			}
		}

		/// <summary>
		/// Loads once unless forceReset is set, and takes only the Faqs of the first content group.
		/// A cached response with NeedUpdateFaqsMain set clears the flag and reloads with
		/// forceReset. Clearing the flag first means the reload happens at most once.
		/// </summary>
		protected virtual async Task GetFaqs(bool forceReset = false)
		{
			if (FaqList == null || forceReset)
			{
				var result = await _supportContentProvider.GetFaqMain(forceReset).ConfigureAwait(true);
				if (!result.HasError)
				{
					if (result.Data?.Content?.Count > 0)
					{
						FaqList = result.Data.Content[0].Faqs.ToList();
						if (result.Data.IsFromLocalCache && Settings.NeedUpdateFaqsMain)
						{
							Settings.NeedUpdateFaqsMain = false;
							await GetFaqs(true).ConfigureAwait(true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns silently when there is no connectivity or no session id.
		/// </summary>
		public async Task GetFeeds()
		{
			if (!CheckHostReachability(false,null,@"http://ya.ru/",false,"Отсутствует подключение к интернету"))
				return;

			if (!Session.Instance.SessionId.HasValue())
				return;

			// The loading state is shown only on the first load, so an existing feed stays visible
			// while it refreshes.
			if (Feeds == null)
				FeedLoading = true;


			// Requests three feed items, then refreshes the badge counters before looking at the
			// response.
			var feedResponce = await _feedContentProvider.GetFeeds(3, null, null, default(FeedType), null).ConfigureAwait(true);
			await BadgeContainer.UpdateCounters(true).ConfigureAwait(true);

			FeedLoading = false;

			if (CheckServiceResponse(feedResponce))

			{
				// The stale flag is cleared only after a successful response. A null Items becomes
				// an empty list, so Feeds becomes empty rather than null.
				Settings.NeedUpdateDashboardFeed = false;
				var tmp = feedResponce.Data.Items?.Select(x => new FeedItemDecor(x)).ToList() ?? new List<FeedItemDecor>();
				// A cached response is shown only if nothing is displayed yet. A second request
				// then follows, and Feeds is replaced only if that request succeeds, otherwise the
				// cached items stay.
				if (feedResponce.Data.IsFromLocalCache)
				{
					if (Feeds == null)
					{
						Feeds = new ObservableCollection<FeedItemDecor>(tmp);
					}
					var feedResponseFromServer = await _feedContentProvider.GetFeeds(3, null, null, default(FeedType), null).ConfigureAwait(true);
					if (CheckServiceResponse(feedResponseFromServer))
					{
						tmp = feedResponseFromServer.Data.Items?.Select(x => new FeedItemDecor(x)).ToList() ?? new List<FeedItemDecor>();
						Feeds = new ObservableCollection<FeedItemDecor>(tmp);
					}
				}
				else
				{
					Feeds = new ObservableCollection<FeedItemDecor>(tmp);
				}
			}
		}

		/// <summary>
		/// Does nothing until the first activation has finished. After that it refreshes informer
		/// states and raises IsBusy.
		/// </summary>
		protected override void DoRefreshCommand()
		{
			if (IsDataLoaded)
			{
				var profileDecor = new PersonalDataDecor(_commonObjectsService.GetObject<PersonalData>())
				{
					Documents = _commonObjectsService.GetObject<Documents>(),
				};
				_informerContainer.RefreshStates(withMetricaLog: true, debtType: DebtType.All);
				RaisePropertyChanged(() => IsBusy);
			}
		}

		private void DoCatalogCommand()
		{
			_metrica.ReportEvent(MetrikaEvents.DashboardNavigateServicesAll);
			// Opens the full services catalog with section index 11.
			ShowViewModel<OnlineServicesCatalogViewModel>(new { Index = 11 });
		}

		/// <summary>
		/// Passes true unless the Gibdd, Tax and Judicial informers all report Ok.
		/// </summary>
		protected virtual void DoSelectInformerCommand(IInformerEntityViewModel informer)
		{
			var allInformersMaximized =
				_informerContainer.Gibdd.StatusLite == ServiceInformerStatus.Ok
				&& _informerContainer.Tax.StatusLite == ServiceInformerStatus.Ok
				&& _informerContainer.Judicial.StatusLite == ServiceInformerStatus.Ok;

			informer.InformerSelect(!allInformersMaximized);
		}

		private void DoSelectFeedCommand(FeedItemDecor feedItemDecor)
		{
			// The feed item's type is sent as a metrica parameter before navigating to that item.
			_mParam = new MetricaParameter { Parameters = { { MetrikaEvents.Params.FeedType, feedItemDecor.FeedType.ToString() } } };
			_metrica.ReportEvent(MetrikaEvents.DashboardNavigateFeedSpecific, _mParam);

			Navigator.Instance.Navigate(feedItemDecor);
		}

		/// <summary>
		/// The metrica id is the single service's FullEpguId when there is exactly one service,
		/// otherwise the passport's EpguId. NavigatePassport is still called when passport is null;
		/// only the event is skipped.
		/// </summary>
		private void DoSelectServiceCommand(Passport passport)
		{
			if (passport != null)
			{
				_mParam = new MetricaParameter { Parameters = { { MetrikaEvents.Params.EpguId, passport.Service != null && passport.Service.Count() == 1 ? passport.Service[0].FullEpguId : passport.EpguId } } };
				_metrica.ReportEvent(MetrikaEvents.DashboardNavigateServiceSpecific, _mParam);

			}
			Navigator.Instance.NavigatePassport(passport);
		}

		/// <summary>
		/// A null question is ignored. Otherwise the question text is logged and the details screen
		/// opens with its id and code.
		/// </summary>
		private void DoSelectFaqCommand(Faq faq)
		{
			if (faq != null)
			{
				ReportMetricaEvent(MetrikaEvents.Params.FaqQuestionOpen, new MetricaParameter
				{
					Parameters = { { MetrikaEvents.SupportFormsParams.Main, faq.Question } }
				});

				ShowViewModel<SupportQuestionDetailsViewModel>(new { questionId = faq.Id, Timestamp = DateTime.Now.Millisecond, code = faq.Code });
			}
		}

		private void DoSupportCommand()
		{
			DoHeadsetCommand(MetrikaEvents.SupportFormsParams.Main);
		}

		private void DoFaqCommand()
		{
			// Logs the FAQ screen opening with the null referer, then opens support with section
			// index 7.
			ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
			{
				Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null } }
			});
			ShowViewModel<SupportViewModel>(new { Index = 7 });
		}

		private void DoFeedCommand()
		{
			// The event and the ShowNew flag both follow BadgeContainer.TotalVisible, so the feed
			// opens on new items when badges are showing.
			_metrica.ReportEvent(BadgeContainer.TotalVisible ? MetrikaEvents.DashboardNavigateFeedNew : MetrikaEvents.DashboardNavigateFeedAll);
			ShowViewModel<FeedViewModel>(new { SectionIndex = 2, ShowNew = BadgeContainer.TotalVisible, Refresh = true });
		}

		private void DoSelectRegionCommand()
		{
			ShowViewModel<RegionDetailsViewModel>();
		}

		/// <summary>
		/// Does nothing unless the banners container and its critical banner both exist.
		/// </summary>
		private void DoSelectCriticalBannerCommand()
		{
			if (BannersContainer != null && BannersContainer.CriticalBanner != null)
			{
				BannersContainer.BannerSelectCommand.Execute(BannersContainer.CriticalBanner);
			}
		}
	}
}
