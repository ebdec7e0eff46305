/*
 * Gathers banners for the home screen and keeps them in one of two collections: `_banners` when
 * the session has an access token and `_unauthorizedBanners` when it does not, with the choice
 * made again on every add, remove and publish. GetBanners, UpdateBanners and
 * GetUnauthorizedBanners pull banners from the content provider (main, targeting and disclaimer
 * requests) and build others locally (profile, permission and payment banners). Each banner is
 * passed through AddBanner, which merges banners by mnemonic, sorts the collection and bumps a
 * version counter under a lock. RaiseBannersProperyChanged then notifies bindings, but only when
 * that counter has moved since the last notification. Targeting banners get tap delegates that
 * report a metrics event and then open a view model, a catalog service or a web page, and the UI
 * commands send taps, closes and subscriptions back into these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using RestSharp.Portable;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Banners;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Banners;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

#pragma warning disable 4014

namespace SolnoLor.Common.ViewModels.Banners
{
	/// <summary>
	/// Banner state holder that uses the navigation helpers of its MvvmCross base class
	/// (ShowViewModel) from commands and from banner tap delegates.
	/// </summary>
	public class BannersContainer : MvxNavigatingObject
	{
		private readonly IMetrica _metrica;

		private const bool _IS_HARDCODE_BANNERS_ENABLED = true;

		private bool _allBannersLoaded;
		/// <summary>
		/// Проверит, загружены ли на данный момент все баннеры. Если нет - их не нужно обновлять на контенте - это будет сделано при завершении запросов.
		/// </summary>
		public bool AllBannersLoaded
		{
			get => _allBannersLoaded;
			set
			{
				_allBannersLoaded = value;
				RaisePropertyChanged(() => AllBannersLoaded);
			}
		}

		private readonly IBannersContentProvider _bannersContentProvider;

		private readonly ICommonObjectsService _commonObjectsService;

		private readonly ITargetPlatform _targetPlatform;

		private readonly IFeedContentProvider _feedContentProvider;

		private readonly Lazy<IUserDialogs> _userDialogs;

		/// <summary>
		/// Set by GetTargetingBanners from the first banner of the "dashboard_critical" group and
		/// shown apart from the main list. It is cleared only by a successful, non-empty targeting
		/// response that has no critical banner, or by ResetBannersState.
		/// </summary>
		private Banner _criticalBanner;

		private Banner _mainBanner;

		/// <summary>
		/// Filled only by CheckPopupBannersV2, just before it opens AppBlockViewModel with bannerV2
		/// = true.
		/// </summary>
		private BannerNewVersion _mainBannerNewVersion;

		/// <summary>
		/// On WPF, RaiseBannersProperyChanged sets this to the first banner after each publish.
		/// </summary>
		private Banner _selectedBanner;

		private MvxCommand<Banner> _bannersCloseCommand;

		private MvxCommand<Banner> _bannerSelectCommand;

		private MvxCommand<Banner> _bannerSubscribeCommand;

		private MvxCommand _criticalBannerSelectCommand;

		/// <summary>
		/// Created by AddBanner the first time a banner is added while there is no access token. It
		/// is read through UnauthorizedBanners, which filters it.
		/// </summary>
		private ResettableObservableCollection<Banner> _unauthorizedBanners;



		/// <summary>
		/// GetBanners replaces this field directly without raising a notification, so bindings see
		/// the new instance only at the next RaiseBannersProperyChanged.
		/// </summary>
		private ResettableObservableCollection<Banner> _banners;
		///<summary>
		///Main banners (calender, search, hardcoded, payment)
		/// </summary>
		public ResettableObservableCollection<Banner> Banners
		{
			get => _banners;
			set
			{
				_banners = value;
				RaisePropertyChanged(() => Banners);
				RaisePropertyChanged(() => IsBannersVisible);
			}
		}

		/// <summary>
		/// Builds a new collection on each read, leaving out banners whose mnemonic is stored in
		/// Settings.RemovedUnauthBannerIds. Closed banners therefore stay hidden even if a later
		/// load adds them to the backing field again. Returns an empty collection when the backing
		/// field is null.
		/// </summary>
		public ResettableObservableCollection<Banner> UnauthorizedBanners => new ResettableObservableCollection<Banner>(_unauthorizedBanners?.Where(x => !Settings.RemovedUnauthBannerIds.Contains(x.Mnemonic)).ToList() ?? new List<Banner>());

		/// <summary>
		/// False both when the collection is null and when it is empty.
		/// </summary>
		public bool IsBannersVisible => _banners?.Any() ?? false;

		public bool IsUnauthorizedVisible => _unauthorizedBanners?.Any() ?? false;

		public Banner SelectedBanner
		{
			get => _selectedBanner;
			set
			{
				_selectedBanner = value;
				RaisePropertyChanged(() => SelectedBanner);
				RaisePropertyChanged(() => SelectedIndex);
			}
		}
		/// <summary>
		/// Баннер, отображаемый над меню
		/// </summary>
		public Banner CriticalBanner
		{
			get => _criticalBanner;
			private set
			{
				_criticalBanner = value;
				RaisePropertyChanged(() => CriticalBanner);
			}
		}
		/// <summary>
		/// Версия v2
		/// </summary>
		public BannerNewVersion MainBannerNewVersion
		{
			get => _mainBannerNewVersion;
			private set
			{
				_mainBannerNewVersion = value;
				RaisePropertyChanged(() => MainBannerNewVersion);
			}
		}

		public Banner MainBanner
		{
			get => _mainBanner;
			private set
			{
				_mainBanner = value;
				RaisePropertyChanged(() => MainBanner);
			}
		}

		/// <summary>
		/// Versioning to count new banners when getting new banners
		/// Счетчик версии для баннеров, чтобы понять, обновились ли баннеры
		/// </summary>
		private volatile int _bannersCollectionVersion;

		/// <summary>
		/// Holds the value of _bannersCollectionVersion at the last publish. Example: two AddBanner
		/// calls move the counter from 0 to 2; the publish copies 2 here; a further publish with no
		/// change in between sees 2 == 2 and returns without notifying.
		/// </summary>
		private volatile int _lastUpdateBannersCollectionVersion;

		/// <summary>
		/// The assembly version string, sent with every disclaimer and banner request.
		/// </summary>
		private string _version;

		private const int MaxBanners = 5;

		/// <summary>
		/// Makes AddBanner and RemoveBanner take turns. Both are reached from awaited loads and
		/// also from the profile-loaded callback that GetBanners registers.
		/// </summary>
		private readonly object _lock = new object();

		/// <summary>
		/// Resolves every dependency from the Mvx container when the object is built, so these
		/// services must be registered before it is created. IUserDialogs is wrapped in Lazy and
		/// resolved only when OpenService first needs it.
		/// </summary>
		public BannersContainer()
		{
			_commonObjectsService = Mvx.GetSingleton<ICommonObjectsService>();
			_targetPlatform = Mvx.Resolve<ITargetPlatform>();
			_bannersContentProvider = Mvx.Resolve<IBannersContentProvider>();
			_feedContentProvider = Mvx.Resolve<IFeedContentProvider>();
			_userDialogs = new Lazy<IUserDialogs>(() => Mvx.Resolve<IUserDialogs>());
			_metrica = Mvx.Resolve<IMetrica>();
			_version = GetType().GetTypeInfo().Assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// Gives the position of SelectedBanner in Banners. It falls back to 0 when either is null
		/// or when the selected banner is no longer in the list, for example after it was closed.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				if (Banners != null && SelectedBanner != null && Banners.Contains(SelectedBanner))
				{
					return Banners.IndexOf(SelectedBanner);
				}
				return 0;
			}
		}

		/// <summary>
		/// Evaluated again on each access, so the collection that is used follows whether the
		/// session currently has an access token.
		/// </summary>
		private bool _isUnauthorized => !Session.Instance.AccessToken.HasValue();

		protected ITargetPlatform TargetPlatform => _targetPlatform;

		/// <summary>
		/// Platform part of the disclaimer requests.
		/// </summary>
		protected virtual string DisclaimerPlatformMnemonic => _targetPlatform.DeviceType;

		/// <summary>
		/// Comma-joined list of targeting groups. For example, a DeviceType of "iOS" gives
		/// "dashboard,dashboard_ios,dashboard_critical". GetTargetingBanners sends banners of the
		/// last group to CriticalBanner and returns the others.
		/// </summary>
		public virtual string MainTargetMnemonic => $"dashboard,dashboard_{Mvx.Resolve<ITargetPlatform>().DeviceType.ToLower()},dashboard_critical";

		/// <summary>
		/// Has no "dashboard_critical" group, so a successful, non-empty targeting response for
		/// this list sets CriticalBanner to null.
		/// </summary>
		public virtual string UnauthorizedTargetMnemonic => $"unauthorized,unauthorized_{Mvx.Resolve<ITargetPlatform>().DeviceType.ToLower()}";

		public ICommand BannerSelectCommand
		{
			get
			{
				// Each command is created on first read and cached, so bindings keep getting the
				// same instance.
				_bannerSelectCommand = _bannerSelectCommand ?? new MvxCommand<Banner>(DoBannerSelectCommand);
				return _bannerSelectCommand;
			}
		}

		public ICommand CriticalBannerSelectCommand
		{
			get
			{
				// Reads CriticalBanner when the command runs, not when it is created, so it uses
				// whichever critical banner is current at that moment.
				_criticalBannerSelectCommand = _criticalBannerSelectCommand ?? new MvxCommand(() => { DoBannerSelectCommand(CriticalBanner); });
				return _criticalBannerSelectCommand;
			}
		}

		public ICommand BannersCloseCommand
		{
			get
			{
				_bannersCloseCommand = _bannersCloseCommand ?? new MvxCommand<Banner>(DoBannersCloseCommand);
				return _bannersCloseCommand;
			}
		}

		public ICommand BannerSubscribeCommand
		{
			get
			{
				_bannerSubscribeCommand = _bannerSubscribeCommand ?? new MvxCommand<Banner>(DoSubscribeCommand);
				return _bannerSubscribeCommand;
			}
		}

		/// <summary>
		/// Asks for confirmation and, if the user agrees, subscribes the banner on the server. On
		/// success it updates the banner in place and publishes the change. Both the command and
		/// the SecondaryItemSelected delegate from PrepareSubscribe lead here.
		/// </summary>
		private async void DoSubscribeCommand(Banner obj)
		{
			bool isConfirm = await Mvx.Resolve<IUserDialogs>().ConfirmAsync(StringResources.Banners_SubscribeConfirmText, null, StringResources.Subscribe, StringResources.Cancel);
			if (isConfirm)
			{
				// For mnemonics that start with "SMU_SERVICE", the banner code is appended. For
				// example, mnemonic "SMU_SERVICE_X" with code "42" is sent as "SMU_SERVICE_X_42";
				// other mnemonics are sent unchanged.
				string mnemonic = obj.Mnemonic.StartsWith("SMU_SERVICE") ? obj.Mnemonic + "_" + obj.Code : obj.Mnemonic;
				BaseServiceResponse response = await _bannersContentProvider.SubscribeDisclaimer(obj.Id, mnemonic);
				// A null response counts as an error. An error code of "409" gets the
				// already-subscribed message; any other error gets the generic failure alert.
				if (response?.HasError ?? true)
				{
					if (response?.Error.Code == "409")
					{
						Mvx.Resolve<IUserDialogs>().Alert(StringResources.Banners_AlreadySubscribed, null, StringResources.OK);
					}
					else
					{
						Mvx.Resolve<IUserDialogs>().Alert(StringResources.Banners_SubscribeError, null, StringResources.OK);
					}
				}
				else
				{
					obj.IsSubscribed = true;
					obj.Text = obj.Text.HasValue() ? obj.Text + "<br/>" + StringResources.Banners_WeNotifyWhenOk : StringResources.Banners_WeNotifyWhenOk;
					// The banner changed in place rather than in the collection, so the counter is
					// bumped by hand; otherwise RaiseBannersProperyChanged would find the versions
					// equal and skip the notification.
					_bannersCollectionVersion++;
					RaiseBannersProperyChanged();
				}
			}
		}

		private void DoBannerSelectCommand(Banner banner)
		{
			// A null banner, or a banner without a Selected delegate, does nothing when tapped.
			banner?.Selected?.Invoke();
		}

		/// <summary>
		/// Removes the banner from the current collection, publishes the change and reports a close
		/// event. Only with an access token is the close then persisted: targeting-level banners
		/// are closed on the server, and any other banner has its mnemonic appended to
		/// Settings.ClosedTargetingBannersMnemonics, which AddPermissionDisabledBanners reads.
		/// Without a token, RemoveBanner persists the close itself through RemovedUnauthBannerIds.
		/// </summary>
		private void DoBannersCloseCommand(Banner banner)
		{
			RemoveBanner(banner);
			RaiseBannersProperyChanged();

			MetricaParameter parameter = new MetricaParameter
			{
				Parameters = { { _isUnauthorized ? MetrikaEvents.SupportFormsParams.MnemonicNA : MetrikaEvents.SupportFormsParams.Mnemonic, banner.Mnemonic } }
			};
			_metrica.ReportEvent(MetrikaEvents.TargetBannerClose, parameter);

			if (!Session.Instance.AccessToken.HasValue())
			{
				return;
			}

			if (banner.Level == BanerLevel.TARGETING)
			{
				_bannersContentProvider.CloseTargetingBanners(banner.Mnemonic);
				return;
			}
			// A null setting is treated as an empty list, so the first close writes an array with
			// one entry.
			List<string> bannersMnemonics = Settings.ClosedTargetingBannersMnemonics == null ? new List<string>() : Settings.ClosedTargetingBannersMnemonics.ToList();
			bannersMnemonics.Add(banner.Mnemonic);
			Settings.ClosedTargetingBannersMnemonics = bannersMnemonics.ToArray();
		}

		/// <summary>
		/// Requests the V2 disclaimers. When the request fails or returns nothing, it falls back to
		/// CheckPopupBanners but returns false whatever the fallback does. Otherwise it returns
		/// true only if some disclaimer makes it open the block screen.
		/// </summary>
		public async Task<bool> CheckPopupBannersV2()
		{
			BaseServiceResponse<List<BannerNewVersion>> v1 = await _bannersContentProvider.GetDisclaimersV2(DisclaimerPlatformMnemonic, _version, CommonDisclaimersMnemonicV2);
			if (v1.HasError || v1.Data == null || !v1.Data.Any())
			{
				await CheckPopupBanners();
				return false;
			}
			// Sorted by Level ascending. The first disclaimer whose first message has AppType
			// "person" becomes MainBannerNewVersion and opens the block screen; the rest are
			// ignored.
			List<BannerNewVersion> banners = v1.Data.OrderBy(x => x.Level).ToList();
			foreach (BannerNewVersion item in banners)
			{
				string appType = item.Messages.Select(x => x.Message).FirstOrDefault()?.AppType;
				if (appType == "person")
				{
					MainBannerNewVersion = item;
					ShowViewModel<AppBlockViewModel>(new { bannerV2 = true });
					return true;
				}
			}
			return false;
		}

		private async Task<bool> CheckPopupBanners()
		{

			// V1 path: the disclaimer with the lowest Level becomes MainBanner. The block screen
			// opens only if that banner carries Messages.
			BaseServiceResponse<List<Banner>> result = await _bannersContentProvider.GetDisclaimers(DisclaimerPlatformMnemonic, _version, CommonDisclaimersMnemonic);
			if (result.HasError || result.Data == null || !result.Data.Any())
			{
				return false;
			}
			MainBanner = result.Data.OrderBy(x => x.Level).FirstOrDefault();

			if (MainBanner != null && MainBanner.Messages != null)
			{
				ShowViewModel<AppBlockViewModel>(new { bannerV2 = false });
				return true;
			}
			return false;
		}


		/// <summary>
		/// Fetches banners for a single target and prepares their subscribe state, but does not add
		/// them to any collection. On an error or an empty result it returns an empty list rather
		/// than null.
		/// </summary>
		public async Task<List<Banner>> GetServiceBanners(string targetId)
		{
			BaseServiceResponse<List<Banner>> response = await _bannersContentProvider.GetTargetBanners(_targetPlatform.DeviceType, _version, targetId);
			if (!response.HasError && response.Data != null && response.Data != null && response.Data.Any())
			{
				foreach (Banner banner in response.Data)
				{
					PrepareSubscribe(banner);
				}
				return response.Data;
			}
			return new List<Banner>();
		}

		/// <summary>
		/// Same as GetServiceBanners, keyed by department instead of target.
		/// </summary>
		public async Task<List<Banner>> GetDepartmentBanners(string departmentId)
		{
			BaseServiceResponse<List<Banner>> response = await _bannersContentProvider.GetDepartmentBanners(_targetPlatform.DeviceType, _version, departmentId);
			if (!response.HasError && response.Data != null && response.Data != null && response.Data.Any())
			{
				foreach (Banner banner in response.Data)
				{
					PrepareSubscribe(banner);
				}
				return response.Data;
			}
			return new List<Banner>();
		}

		/// <summary>
		/// Full reload of the authorized list. It starts a fresh collection and marks loading as
		/// unfinished. It then adds hardcoded banners, either at once or when the profile loads,
		/// followed by main banners, targeting banners and the payment banner. Finally it publishes
		/// and sets AllBannersLoaded.
		/// </summary>
		public async Task GetBanners()
		{
			_banners = new ResettableObservableCollection<Banner>();
			AllBannersLoaded = false;
			// The hardcoded banners need the documents, personal data and vehicles objects to be
			// cached; GetHardcodeBanners checks the same three.
			if (_commonObjectsService.Contains<Documents>() && _commonObjectsService.Contains<PersonalData>() && _commonObjectsService.Contains<Vehicles>())
			{
				await AddHardcodeBanners();
				RaiseBannersProperyChanged();
			}
			else
			{
				// Deferred path: the callback may run after the rest of GetBanners has finished,
				// and AddBanner merges its banners into whatever the collection holds by then.
				Settings.SubscribeForProfileLoaded(async obj =>
				{
					await AddHardcodeBanners();
					RaiseBannersProperyChanged();
				});
			}

			BaseServiceResponse<List<Banner>> response = await _bannersContentProvider.GetMainBanners(_targetPlatform.DeviceType, _version);

			// A failed or empty main-banner response is skipped, and loading goes on with
			// targeting banners.
			if (!response.HasError && response.Data != null && response.Data.Any())
			{
				foreach (Banner banner in response.Data)
				{
					AddBanner(banner);
				}
			}

			// Get targeting mnemonics without CRITICAL
			List<Banner> allTargetingBanners = await GetTargetingBanners(MainTargetMnemonic);

			foreach (Banner targetingBanner in allTargetingBanners)
			{
				AddBanner(targetingBanner);
			}

			// Runs last so it can find a payment banner that is already in the list instead of
			// adding a second one.
			await CheckPaymentBanner();

			RaiseBannersProperyChanged();
			AllBannersLoaded = true;
		}

		/// <summary>
		/// A separate request that passes the access token as the unencoded "acc_t" query
		/// parameter. It returns the raw response and does not change any banner state.
		/// </summary>
		public async Task<BaseServiceResponse<ElectionResponse>> GetElectionBanners()
		{
			ElectionBannerGetRequest electionBannerGetRequest = new ElectionBannerGetRequest();
			return await electionBannerGetRequest.Execute(new JsonParameter
			{
				Name = "acc_t",
				Value = Session.Instance?.AccessToken,
				Type = ParameterType.QueryStringWithoutEncode
			});
		}

		/// <summary>
		/// Refreshes the list in place instead of rebuilding it. The wanted set is the targeting
		/// banners plus any hardcoded banner not already among them. Existing banners missing from
		/// that set are removed, except payment and election types and the critical, air-ticket,
		/// disclaimer and success levels, which come from other sources. Wanted banners that are
		/// missing are then added. Returns at once when GetBanners has not created the list.
		/// </summary>
		public async Task UpdateBanners()
		{
			if (Banners == null)
			{
				return;
			}

			List<Banner> toRemove = new List<Banner>();
			List<Banner> toAdd = new List<Banner>();

			// Get targeting mnemonics without CRITICAL
			List<Banner> allTargetingBanners = await GetTargetingBanners(MainTargetMnemonic);

			foreach (Banner banner in await GetHardcodeBanners())
			{
				// The comparer is built here with its type-check flag off, while the two passes
				// below build it with the flag on.
				if (!allTargetingBanners.Contains(banner, new BannerEqualityComparer(equalityCheckTypeApplied: false)))
				{
					allTargetingBanners.Add(banner);
				}
			}

			foreach (Banner banner in Banners)
			{
				if (banner.Type != BannerType.Payment && banner.Type != BannerType.Election && banner.Level != BanerLevel.Critical && banner.Level != BanerLevel.AirTicket && banner.Level != BanerLevel.Disclaimer && banner.Level != BanerLevel.Success)
				{
					if (!allTargetingBanners.Contains(banner, new BannerEqualityComparer(true)))
					{
						toRemove.Add(banner);
					}
				}
			}

			foreach (Banner targetingBanner in allTargetingBanners)
			{
				if (!Banners.Contains(targetingBanner, new BannerEqualityComparer(true)))
				{
					toAdd.Add(targetingBanner);
				}
			}

			// Changes are collected first and applied here, because adding to or removing from
			// Banners inside the foreach loops above would invalidate their enumerators.
			foreach (Banner banner in toRemove)
			{
				RemoveBanner(banner);
			}

			foreach (Banner targetingBanner in toAdd)
			{
				AddBanner(targetingBanner);
			}

			// The payment banner is exempt from the removal pass, so it is checked again here
			// against the feed.
			await CheckPaymentBanner();
			RaiseBannersProperyChanged();
		}

		/// <summary>
		/// Appends a notifications banner and a location banner when the matching permission check
		/// fails. A banner is skipped when its mnemonic is among the closed mnemonics that
		/// DoBannersCloseCommand stores. Both banners can be closed and lead to
		/// PermissionsOptionsViewModel.
		/// </summary>
		private async Task AddPermissionDisabledBanners(List<Banner> banners)
		{
			if (banners == null)
			{
				banners = new List<Banner>();
			}
			List<string> hiddenBannersMnemonics = Settings.ClosedTargetingBannersMnemonics.ToList();

			if (!await PermissionsCheckHelper.GetInstance().CheckComposedPermission(new ComposedPermission(PermissionType.Notification)))
			{
				if (!hiddenBannersMnemonics.Contains(HardcodeMnemonics.NOTIFICATIONS_DISABLED))
				{
					banners.Add(new Banner
					{
						Level = BanerLevel.Permission,

						Header = StringResources.Banner_Notifications_Header,
						Text = StringResources.Banner_Notifications_Text,
						Selected = () =>
						{
							ShowViewModel<PermissionsOptionsViewModel>();
						},
						Type = BannerType.Permission_Notification,
						Mnemonic = HardcodeMnemonics.NOTIFICATIONS_DISABLED,
						CanClose = true
					});
				}
			}

			if (!await PermissionsCheckHelper.GetInstance().CheckComposedPermission(new ComposedPermission(PermissionType.Location)))
			{
				if (!hiddenBannersMnemonics.Contains(HardcodeMnemonics.LOCATION_DISABLED))
				{
					banners.Add(new Banner
					{
						Level = BanerLevel.Permission,

						Header = Settings.UserDbRegion.IsNullOrEmpty() ? StringResources.Banner_Location_Header : StringResources.Banner_Location_Header2,
						Text = Settings.UserDbRegion.IsNullOrEmpty() ? StringResources.Banner_Location_Text : StringResources.Banner_Location_Text2,
						Selected = () =>
						{
							ShowViewModel<PermissionsOptionsViewModel>();
						},
						Type = BannerType.Permission_Location,
						Mnemonic = HardcodeMnemonics.LOCATION_DISABLED,
						CanClose = true
					});
				}
			}
		}

		/// <summary>
		/// Requests the listed targeting groups for the stored region and converts each banner,
		/// marking it closable and giving it a tap delegate chosen by its tap action. Banners from
		/// "dashboard_critical" go to CriticalBanner, where only the first one is kept; all other
		/// banners are returned. On an error or an empty response, the result is empty and
		/// CriticalBanner keeps its previous value.
		/// </summary>
		private async Task<List<Banner>> GetTargetingBanners(string mnemonic)
		{
			List<Banner> banners = new List<Banner>();
			BaseServiceResponse<List<TargetingBannersGroup>> response = await _bannersContentProvider.GetTargetingBanners(mnemonic, Settings.RegionEntry.Code);
			if (!response.HasError && response.Data.Any())
			{
				bool criticalSet = false;
				foreach (TargetingBannersGroup mainBannersGroup in response.Data)
				{
					if (mainBannersGroup != null)
					{
						foreach (TargetingBanner tb in mainBannersGroup.Banners)
						{
							Banner casted = tb;
							// Targeting banners are the ones the user may close (BannersCloseCommand).
							casted.CanClose = true;

							// A banner without a first parameter value gets no Selected delegate,
							// so tapping it does nothing.
							if (tb.FirstParamValue.HasValue())
							{
								switch (tb.BannerTapAction)
								{
									case BannerTapAction.Method:
										// Method action: FirstParamValue names a view model, and
										// the other params become navigation parameters. Params
										// whose value equals FirstParamValue and params with a
										// null key or value are left out. For example, params
										// {screen: "ProfileViewModel", id: "7"} with
										// FirstParamValue "ProfileViewModel" give {id: "7"}.
										casted.Selected = () =>
											{
												MetricaParameter parameter1 = new MetricaParameter
												{
													Parameters =
													{
												 { _isUnauthorized ? MetrikaEvents.SupportFormsParams.MnemonicNA : casted.Mnemonic, "OpenScreen_" + tb.FirstParamValue }
													}
												};
												_metrica.ReportEvent(
													mainBannersGroup.Group == "dashboard_critical"
														? MetrikaEvents.TargetingCriticalBannerClick
														: MetrikaEvents.TargetBannerClicked, parameter1);

												Dictionary<string, string> parameters =
													new Dictionary<string, string>(tb.Params.Count - 1);

												foreach (Param parameter in tb.Params.Where(x => x.Value != tb.FirstParamValue))
												{
													if (parameter.Value != null && parameter.Key != null)
													{
														parameters.Add(parameter.Key, parameter.Value);
													}
												}

												Type viewModelType;
												// The name is resolved through MvvmCross's name
												// lookup. If no view model has that name, the tap
												// only reports the metrics event.
												bool viewModelExists = Mvx.Resolve<IMvxViewModelByNameLookup>()
													.TryLookupByName(tb.FirstParamValue, out viewModelType);

												if (viewModelExists)
												{
													ICurrentViewModelPlugin currentViewModelPlugin;
													// The support-message screen is not navigated to.
													// When the current-view-model plugin resolves, its
													// WriteToSupportCommand runs with
													// "ServicesViewModel"; otherwise normal navigation
													// below is used.
													if (tb.FirstParamValue == typeof(SupportMessageDetailsViewModel).Name &&
													    Mvx.TryResolve(out currentViewModelPlugin))
													{
														currentViewModelPlugin.ViewModel.WriteToSupportCommand.Execute(
															"ServicesViewModel");
													}
													else
													{
														if (Session.Instance.AccessToken.HasValue())
														{
															// While passport verification is in progress or has
															// failed, the passport screen is swapped for
															// AutoVerificationViewModel.
															if (viewModelType.Name == typeof(VerificationPassportViewModel).Name &&
														   (Settings.VerifiсationInProgress || Settings.IsVerificationFailed))
															{
																ShowViewModel<AutoVerificationViewModel>();
															}
															else
															{
																ShowViewModel(viewModelType, parameters);
															}
														}
														else
														{
															// Without an access token, navigation goes through
															// the authorization check.
															CheckAuthAndShowViewModel(viewModelType, parameters);
														}

													}
												}
											};
										break;
									case BannerTapAction.Service:
										// Service action: after reporting, it opens the catalog
										// service whose target id is FirstParamValue.
										casted.Selected = async () =>
										{
											MetricaParameter parameter =
												new MetricaParameter
												{
													Parameters =
													{
												 { _isUnauthorized ? MetrikaEvents.SupportFormsParams.MnemonicNA : casted.Mnemonic, "OpenService_" + tb.FirstParamValue }
													}
												};
											_metrica.ReportEvent(
												mainBannersGroup.Group == "dashboard_critical"
													? MetrikaEvents.TargetingCriticalBannerClick
													: MetrikaEvents.TargetBannerClicked, parameter);

											await OpenService(tb.FirstParamValue);
										};
										break;
									case BannerTapAction.Link:
										// Link action: after reporting, it opens FirstParamValue
										// in the system browser.
										casted.Selected = async () =>
										{
											MetricaParameter parameter =
												new MetricaParameter
												{
													Parameters =
													{
														{ _isUnauthorized ? MetrikaEvents.SupportFormsParams.MnemonicNA : casted.Mnemonic, "OpenBrowser_" + tb.FirstParamValue }
													}
												};
											_metrica.ReportEvent(
												mainBannersGroup.Group == "dashboard_critical"
													? MetrikaEvents.TargetingCriticalBannerClick
													: MetrikaEvents.TargetBannerClicked, parameter);

											Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(tb.FirstParamValue);
										};
										break;
									case BannerTapAction.Unknown:
									default:
										break;
								}
							}

							if (mainBannersGroup.Group == "dashboard_critical")
							{
								// The display event is reported for each critical banner whose
								// code differs from the current CriticalBanner. Only the first
								// critical banner of the response is assigned.
								if (CriticalBanner == null || CriticalBanner.Code != casted.Code)
								{
									MetricaParameter parameter =
										new MetricaParameter
										{
											Parameters =
											{
													{ "mnemonic", casted.Mnemonic }
											}
										};
									_metrica.ReportEvent(MetrikaEvents.TargetingCriticalBannerDisplay, parameter);
								}
								if (!criticalSet)
								{
									CriticalBanner = casted;
									criticalSet = true;
								}
							}
							else
							{
								banners.Add(casted);
							}
						}
					}
				}
				// Reached only for a successful, non-empty response that had no critical banner,
				// so the previous one is cleared.
				if (!criticalSet)
				{
					CriticalBanner = null;
				}
			}
			return banners;
		}

		/// <summary>
		/// Loads the catalog, then looks up the service by target id and navigates to it. If the
		/// service is not found, a dialog offers to open the web portal instead. An id without a
		/// value returns before anything is loaded.
		/// </summary>
		public async Task OpenService(string serviceExtId)
		{
			if (!serviceExtId.HasValue())
			{
				return;
			}
			CatalogServicesContainer container = Mvx.Resolve<CatalogServicesContainer>();
			await container.LoadCatalog();
			Service service = null;
			service = container.GetServiceByTargetId(serviceExtId);

			if (service != null)
			{
				Navigator.Instance.NavigateService(service);
			}
			else
			{
				_userDialogs.Value.Confirm(new ConfirmConfig
				{
					CancelText = StringResources.Cancel,
					Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
					OkText = StringResources.GoTo,
					OnAction = c =>
					{
						if (c)
						{
							Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
						}
					}
				});
			}
		}

		/// <summary>
		/// When the deeplink pattern for the view model requires authorization, or no pattern is
		/// found (null becomes true), the target and its parameters are cached in
		/// Settings.BannerShowViewModelCache and the web login screen opens. Otherwise it navigates
		/// directly.
		/// </summary>
		private void CheckAuthAndShowViewModel(Type viewModel, Dictionary<string, string> vmParams)
		{
			if (Mvx.Resolve<IDeeplinkNavigationService>().GetPatternByViewModelType(viewModel)?.AuthorizationRequired ?? true)
			{
				Settings.BannerShowViewModelCache = new Tuple<Type, Dictionary<string, string>>(viewModel, vmParams);
				ShowViewModel<WebAuthViewModel>();
			}
			else
			{
				ShowViewModel(viewModel, vmParams);
			}
		}

		/// <summary>
		/// Builds banners locally. The verification banner is added only when the three profile
		/// objects are cached and the profile is a lite one. Permission banners are appended in
		/// every case.
		/// </summary>
		private async Task<List<Banner>> GetHardcodeBanners()
		{

			List<Banner> banners = new List<Banner>();
			if (_commonObjectsService.Contains<Documents>() && _commonObjectsService.Contains<PersonalData>() && _commonObjectsService.Contains<Vehicles>())
			{
				PersonalDataDecor personalData = new PersonalDataDecor(_commonObjectsService.GetObject<PersonalData>())
				{
					Documents = _commonObjectsService.GetObject<Documents>()
				};
				Vehicles vehicles = _commonObjectsService.GetObject<Vehicles>();
				bool isLiteProfile = personalData.IsLiteProfile;
				bool isStandard = personalData.IsStandardProfile;
				BannerType bannerType = BannerType.Permission_HardcodePassport_Bad;

				if (isLiteProfile)
				{
					banners.Add(new Banner
					{
						Level = BanerLevel.Permission,

						Header = StringResources.Banner_Text1,
						Text = StringResources.Banner_Text2,
						Selected = () =>
						{
							ShowViewModel<VerificationSnilsViewModel>();
						},
						Type = bannerType,
						Mnemonic = HardcodeMnemonics.PASSPORT_SNILS
					});
				}
			}

			await AddPermissionDisabledBanners(banners);

			return banners;
		}

		/// <summary>
		/// Adds the hardcoded banners when enabled and refreshes the list.
		/// </summary>
		protected virtual void InitializeHardcodedBanners(bool isEnabled)
		{
			// AddHardcodeBanners is started here without being awaited. It publishes by itself
			// after adding, so its banners still reach the UI if this method's own publish runs
			// first.
			if (!isEnabled)
				return;

			AddHardcodeBanners();
			RaiseBannersProperyChanged();
		}

		/// <summary>
		/// Every banner is shown unless a subclass decides otherwise.
		/// </summary>
		protected virtual bool CheckBannerVisible(Banner banner)
		{
			// AddBanner calls this before anything else, so a false result leaves the collections,
			// the version counter and the metrics untouched.
			return true;
		}

		/// <summary>
		/// Exceptions from the profile reads or permission checks are traced and swallowed, so they
		/// cannot break GetBanners or the profile-loaded callback that calls this method.
		/// </summary>
		protected async Task AddHardcodeBanners()
		{
			try
			{
				foreach (Banner banner in await GetHardcodeBanners())
				{
					AddBanner(banner);
				}
				RaiseBannersProperyChanged();

			}
			catch (Exception ex)
			{
				Mvx.Trace(MvxTraceLevel.Diagnostic, "Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Keeps one payment banner, found by its fixed mnemonic, in step with the feed. The banner
		/// is added when a New payment item exists since midnight fourteen days ago. It is removed
		/// when there is no such item or when the feed response or its items are missing.
		/// </summary>
		private async Task CheckPaymentBanner()
		{
			Banner paymentBanner = Banners.FirstOrDefault(x => x.Mnemonic == "PAYMENT_PAYMENT_PAYMENT");
			// Subtracting 14 days from DateTime.Now.Date gives a start at midnight; for example,
			// any time today gives midnight fourteen days earlier.
			BaseServiceResponse<GetFeedResponse> result = await _feedContentProvider.GetFeeds(20, null, DateTime.Now.Date - TimeSpan.FromDays(14), FeedType.Payment);
			if (result != null && result.Data != null && result.Data.Items != null)
			{
				if (result.Data.Items.Any(x => x.FeedType == FeedType.Payment && x.Status == FeedStatus.New))
				{
					if (paymentBanner == null)
					{
						AddBanner(new Banner
						{
							Level = BanerLevel.Info,
							Type = BannerType.Payment,
							Header = StringResources.Banner_Payment_Header,
							Text = StringResources.Banner_Payment_Text,
							Selected = () =>
							{
								ShowViewModel<FeedViewModel>(new { Index = 2, Mnemonic = "Payment" });
							},
							Mnemonic = "PAYMENT_PAYMENT_PAYMENT",
						});
						RaiseBannersProperyChanged();
					}
				}
				else
				{
					if (paymentBanner != null)
					{
						RemoveBanner(paymentBanner);
						RaiseBannersProperyChanged();
					}
				}
			}
			else
			{
				if (paymentBanner != null)
				{
					RemoveBanner(paymentBanner);
					RaiseBannersProperyChanged();
				}
			}
		}

		/// <summary>
		/// Adds a Banner to our Collection.
		/// </summary>
		/// <param name="banner">The banner that should be added.</param>
		private void AddBanner(Banner banner)
		{
			// Adds a banner to the collection for the current session, creating that collection if
			// needed, and prepares its subscribe state.
			if (!CheckBannerVisible(banner))
				return;

			lock (_lock)
			{
				if (_isUnauthorized && _unauthorizedBanners == null)
				{
					_unauthorizedBanners = new ResettableObservableCollection<Banner>();
				}
				else if (!_isUnauthorized && _banners == null)
				{
					_banners = new ResettableObservableCollection<Banner>();
				}

				ResettableObservableCollection<Banner> currentCollection = _isUnauthorized ? _unauthorizedBanners : _banners;

				PrepareSubscribe(banner);


				// A banner with an empty mnemonic is never stored, though an Error-level one still
				// reports the shown event below.
				if (!string.IsNullOrEmpty(banner.Mnemonic))
				{
					// These levels are appended without checking for duplicates, so repeated loads
					// can hold several banners with the same mnemonic.
					if (banner.Level == BanerLevel.Critical || banner.Level == BanerLevel.AirTicket || banner.Level == BanerLevel.Success || banner.Level == BanerLevel.Disclaimer)
					{
						currentCollection.Add(banner);
						currentCollection.Sort();

						_bannersCollectionVersion++;
						return;
					}
					// For other levels the mnemonic is the key. A new mnemonic is inserted; for a
					// known one, only the content of the existing instance is replaced, and only
					// when the new banner sorts before it (CompareTo < 0).
					Banner existed = currentCollection.FirstOrDefault(x => x.Mnemonic == banner.Mnemonic);

					if (existed == null)
					{
						currentCollection.Add(banner);
						currentCollection.Sort();

						_bannersCollectionVersion++;
					}
					else if (banner.CompareTo(existed) < 0)
					{
						// Если баннер уже существует - обновить только его контент, если он "лучше"
						existed.UpdateBannerContent(banner);
						currentCollection.Sort();

						_bannersCollectionVersion++;
					}

					// После этого контент будет пересоздаваться на UI слое, подставляясь на его место
				}

				// Error-level banners report the shown event every time they are passed in,
				// whether or not they were stored.
				if (banner.Level == BanerLevel.Error)
				{
					MetricaParameter parameter = new MetricaParameter
					{
						Parameters = { { _isUnauthorized ? MetrikaEvents.SupportFormsParams.MnemonicNA : MetrikaEvents.SupportFormsParams.Mnemonic, banner.Mnemonic } }
					};
					_metrica.ReportEvent(MetrikaEvents.TargetBannerShown, parameter);
				}
			}
		}

		/// <summary>
		/// Subscribed banners get the notify-when-ready text appended. Subscribable banners get a
		/// secondary action that runs the subscribe flow.
		/// </summary>
		private void PrepareSubscribe(Banner banner)
		{
			if (banner.IsSubscribed)
			{
				banner.Text = banner.Text.HasValue() ? banner.Text + "<br>" + StringResources.Banners_WeNotifyWhenOk : StringResources.Banners_WeNotifyWhenOk;
			}

			if (banner.CanSubscribe)
			{
				banner.SecondaryItemSelected = () => { DoSubscribeCommand(banner); };
			}
		}

		/// <summary>
		/// With a token, the banner is removed from the authorized list by instance; without one,
		/// removal goes through RemoveUnauthorizeBanner. The counter is bumped even when nothing
		/// was removed, so the next publish goes ahead.
		/// </summary>
		private void RemoveBanner(Banner banner)
		{
			lock (_lock)
			{
				if (!_isUnauthorized)
				{
					_banners?.Remove(banner);
				}
				else
				{
					RemoveUnauthorizeBanner(banner);
				}
			}
			_bannersCollectionVersion++;
		}

		private void RemoveUnauthorizeBanner(Banner banner)
		{
			// Only a closable banner that is in the list is removed. Its mnemonic is stored once
			// in Settings.RemovedUnauthBannerIds, so UnauthorizedBanners keeps hiding it after
			// later reloads.
			if (banner != null && _unauthorizedBanners != null && banner.CanClose && _unauthorizedBanners.Contains(banner))
			{
				List<string> removedIds = Settings.RemovedUnauthBannerIds;
				if (!string.IsNullOrEmpty(banner.Mnemonic) && !removedIds.Contains(banner.Mnemonic))
				{
					removedIds.Add(banner.Mnemonic);
					Settings.RemovedUnauthBannerIds = removedIds;
				}
				_unauthorizedBanners?.Remove(banner);
			}
		}

		/// <summary>
		/// Publishes the current collection when its version has changed. On Android and WinRT the
		/// collection is also force-reset so the views rebuild. Only the properties of the
		/// collection in use are raised.
		/// </summary>
		protected void RaiseBannersProperyChanged()
		{
			if (_lastUpdateBannersCollectionVersion == _bannersCollectionVersion)
			{
				return;
			}

			_lastUpdateBannersCollectionVersion = _bannersCollectionVersion;
			Mvx.Trace(MvxTraceLevel.Diagnostic, "Banners property changed called");
			ResettableObservableCollection<Banner> currentCollection = _isUnauthorized ? _unauthorizedBanners : _banners;

			if (_targetPlatform.IsAndroidPlatform() || _targetPlatform.Platform == Platform.WinRT)
			{
				currentCollection.ForceReset();
			}

			if (_isUnauthorized)
			{
				RaisePropertyChanged(() => UnauthorizedBanners);
				RaisePropertyChanged(() => IsUnauthorizedVisible);
			}
			else
			{
				RaisePropertyChanged(() => Banners);
				RaisePropertyChanged(() => IsBannersVisible);
			}

			if (_targetPlatform.Platform == Platform.WPF)
			{
				SelectedBanner = currentCollection.FirstOrDefault();
			}
		}

		/// <summary>
		/// Clears the authorized state through the property setters, so bindings and CriticalBanner
		/// observers are notified, and marks loading as unfinished.
		/// </summary>
		public void ResetBannersState()
		{
			Banners = new ResettableObservableCollection<Banner>();
			CriticalBanner = null;
			_bannersCollectionVersion = 0;
			AllBannersLoaded = false;
		}

		/// <summary>
		/// Reloads the unauthorized list. It clears the list, resets both counters and checks the
		/// V2 popup, setting Settings.ShowBanners when the popup opens. When disclaimers come back,
		/// only the last one is shown, with its text copied into the header, and targeting banners
		/// are not requested.
		/// </summary>
		public async Task GetUnauthorizedBanners()
		{
			_unauthorizedBanners?.Clear();

			_bannersCollectionVersion = 0;

			_lastUpdateBannersCollectionVersion = 0;

			bool version = await CheckPopupBannersV2();

			if (version)
			{
				Settings.ShowBanners = true;
			}


			BaseServiceResponse<List<Banner>> response = await _bannersContentProvider.GetDisclaimers(DisclaimerPlatformMnemonic, _version, UnauthorizedDisclaimersMnemonic);
			if (!response.HasError && response.Data != null && response.Data.Any())
			{
				Banner banner = response.Data.LastOrDefault();
				banner.Header = banner.Text;
				AddBanner(banner);
				RaiseBannersProperyChanged();
				return;
			}
			List<Banner> targetingBanners = await GetTargetingBanners(UnauthorizedTargetMnemonic);
			foreach (Banner banner in targetingBanners)
			{
				AddBanner(banner);
			}
			// The placeholder banner is added only when no targeting banner came back and the
			// disclaimer data is an empty list; a failed response with null data gets no
			// placeholder.
			if (targetingBanners.Count == 0 && response?.Data?.Count == 0)
			{
				AddBanner(new Banner
				{
					Level = BanerLevel.Permission,
					Header = "Проще, чем кажется",
					Type = BannerType.Unauth_Service_Banner,
					Mnemonic = "unauth_banner"
				});
			}
			RaiseBannersProperyChanged();

		}

		/// <summary>
		/// Mnemonics for locally built banners. Contains checks a value against the public constant
		/// fields of this type, found by reflection.
		/// </summary>
		public class HardcodeMnemonics
		{
			public const string PASSPORT_SNILS = "PassportSnils";
			public const string VEHICLES = "Vehicles";
			public const string NOTIFICATIONS_DISABLED = "NotificationDisabled";
			public const string LOCATION_DISABLED = "LocationDisabled";

			private List<string> GetConstants()
			{
				List<string> constants = new List<string>();
				foreach (var field in GetType().GetFields(MvvmCross.Platform.BindingFlags.Public | MvvmCross.Platform.BindingFlags.Static | MvvmCross.Platform.BindingFlags.FlattenHierarchy))
				{
					// IsLiteral with !IsInitOnly picks const fields and skips static readonly
					// ones; all four constants here are strings, so the cast holds.
					if (field.IsLiteral && !field.IsInitOnly)
					{
						constants.Add((string)field.GetValue(null));
					}
				}
				return constants;
			}

			public bool Contains(string mnemonicToMatch)
			{
				return GetConstants().Contains(mnemonicToMatch);
			}
		}

		/// <summary>
		/// Disclaimer mnemonics for the V1 and V2 popup requests and for the unauthorized
		/// disclaimer request.
		/// </summary>
		public const string CommonDisclaimersMnemonic = "SMU_COMMON";
		public const string CommonDisclaimersMnemonicV2 = "SMU_COMMON.V2";
		public const string UnauthorizedDisclaimersMnemonic = "SMU_NA";
	}
}
