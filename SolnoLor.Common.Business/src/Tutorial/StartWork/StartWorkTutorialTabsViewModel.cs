/*
 * Drives the start-of-work tutorial screen. It decides which tabs, header subtitle and tab-bar
 * visibility to show from the tutorial type and the server's report on the user's organisations
 * and registration requests. Activation and every RegisterIpSuccess message run UpdateState, which
 * asks the server again, may change the tutorial type, then rebuilds tabs and subtitle, repeating
 * each minute while the type is Organization_Wait. When the user already belongs to an
 * organisation, control leaves for organisation selection or the root screen after a token
 * refresh. One shared CancellationTokenSource, replaced by CancelTasks, ends that waiting loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using SolnoLor.Common.Business.Messages;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork.RegistrationIP;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Security;
using SolnoLor.Entities.Tutorial.StartWork;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.SAL.Requests.Tutorial.Registration;
using SolnoLor.SAL.Security;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.StartWork
{
	public class StartWorkTutorialTabsViewModel : BusyCapableViewModel
	{
		#region Private fields

		private readonly IProfileContentProvider _profileCp;
		private readonly IMvxMessenger _messanger;
        private readonly IAuthorizationVALNOZOContentProvider _authorizationValnozoContentProvider;
        private readonly PushUseCase _pushUseCase;
		private MvxCommand _hideRegistrationIsCompletePopup;
		/// <summary>
		/// Several methods write this backing field directly, which skips the tab rebuild and
		/// change notification done by the public setter.
		/// </summary>
		private StartWorkTutorialType _startWorkTutorialType;
		private StartWorkTutorialTabType _selectedStartWorkTutorialTabType;
		/// <summary>
		/// Set by the view; called with true on a new user's first activation and with false by
		/// HideRegistrationIsCompletePopup.
		/// </summary>
		public Action<bool> ShowRegistrationIsCompletePopup;
		/// <summary>
		/// Replaced, not reused, by CancelTasks; the messenger callback reads whichever source is
		/// current when a message arrives.
		/// </summary>
		private CancellationTokenSource cancellationSource = new CancellationTokenSource();
		private MvxCommand _exitCommand;
		string _headerTitle;
		/// <summary>
		/// Kept for the view model's lifetime because MvvmCross messenger subscriptions are weakly
		/// held and end once their token is collected.
		/// </summary>
		private MvxSubscriptionToken _subscription;
		private bool _tabBarIsVisible;
		private string OrgId;
		private bool CompletePinSetting;
        
        #endregion
        
        #region Properties
        
        private List<StartWorkTutorialTabItem> _tabItems = new List<StartWorkTutorialTabItem>();
        
        public override string PageTitle
		{
			get { return StringResources_Business.StartWorkTutorialTitle; }
		}
        
        public ICommand ExitCommand
		{
			get
			{
				// Created on first access and cached, so bindings always receive the same command
				// instance.
				_exitCommand = _exitCommand ?? new MvxCommand(async () => DoExitCommand());
				return _exitCommand;
			}
		}

		public ICommand HideRegistrationIsCompletePopup
		{
			get {
				_hideRegistrationIsCompletePopup = _hideRegistrationIsCompletePopup ?? new MvxCommand (async () => DoHideRegistrationIsCompletePopup ());
				return _hideRegistrationIsCompletePopup;
			}
		}

		private void DoHideRegistrationIsCompletePopup()
		{
			ShowRegistrationIsCompletePopup?.Invoke(false);
		}
		
		public string HeaderTitle {
			get { return _headerTitle; }
			set
			{
				_headerTitle = value;
				RaisePropertyChanged (() => HeaderTitle);
			}
		}
		
		public StartWorkTutorialType StartWorkTutorialType {
			
			get { return _startWorkTutorialType; }
			// Unlike direct writes to the field, this rebuilds the tab list before notifying, and
			// it notifies even when the value is unchanged.
			set
			{
				_startWorkTutorialType = value;
				InitTabItems ();
				RaisePropertyChanged (() => StartWorkTutorialType);
			}
			
		}

		public StartWorkTutorialTabType SelectedStartWorkTutorialTabType
		{
			get
			{
				return _selectedStartWorkTutorialTabType;
			}
			set
			{
				// Notifies only on a real change; HeaderTitle is raised too so a bound header
				// re-reads its value when the tab switches.
				if(_selectedStartWorkTutorialTabType!=value)
				{
					_selectedStartWorkTutorialTabType = value;
				RaisePropertyChanged (() => SelectedStartWorkTutorialTabType);
                RaisePropertyChanged (() => HeaderTitle);
            }
			}
		}
		
		public List<StartWorkTutorialTabItem> Tabs => _tabItems;
		
		public bool TabBarIsVisible {
			set 
			{
				_tabBarIsVisible = value;
				RaisePropertyChanged (() => TabBarIsVisible);
			}
			get{ return _tabBarIsVisible; }
		}

		public bool HasOrganisation { get; private set; }
		public string Ogrnip { get; private set; }
		public string Inn { get; private set; }

		#endregion

		#region Constructor

		public StartWorkTutorialTabsViewModel(IProfileContentProvider profileContentProvider, IMvxMessenger messenger, IAuthorizationVALNOZOContentProvider valnozoContentProvider, PushUseCase pushUseCase)
		{
			_profileCp = profileContentProvider;
			_messanger = messenger;
            _authorizationValnozoContentProvider = valnozoContentProvider;
            _pushUseCase = pushUseCase;
			// A success message restarts the refresh with the token current at that moment, so a
			// cancelled view does not restart it.
			_subscription = _messanger.Subscribe<RegisterIpSuccess> (sender => {
				UpdateState (cancellationSource.Token);
			});
		}

        #endregion

        #region Methods

        /// <summary>
        /// Sets only the backing field, so tabs are built later by UpdateState. On reload the
        /// default tab is Employee for Account or Person and Join for Organization; other types, or
        /// no reload, keep the current tab.
        /// </summary>
        public void Init(StartWorkTutorialType startWorkTutorialType, bool isReload)
		{
			_startWorkTutorialType = startWorkTutorialType;
			if (isReload)
			{
				switch (_startWorkTutorialType)
				{
					case StartWorkTutorialType.Account:
					case StartWorkTutorialType.Person:
					{
						_selectedStartWorkTutorialTabType = StartWorkTutorialTabType.Employee;
						break;
					}
					case StartWorkTutorialType.Organization:
					{
						_selectedStartWorkTutorialTabType = StartWorkTutorialTabType.Join;
						break;
					}
				}
			}
		}

        public override async void Activated ()
		{
			base.Activated ();
			if (Helpers.Settings.IsNewUser)
			{
                // The flag is cleared before the popup is shown, so the popup appears only once
                // per new user.
                Settings.IsNewUser = false;
                ShowRegistrationIsCompletePopup?.Invoke(true);
            }
            // Cancelling first ends any one-minute waiting loop left from an earlier activation
            // before a new one starts.
            CancelTasks();
			UpdateState (cancellationSource.Token);
		}


		/// <summary>
		/// The check runs only on entry, so a cancelled loop stops at its next pass, up to a minute
		/// after cancellation, because the delay itself takes no token.
		/// </summary>
		private async void UpdateState(CancellationToken cancellationToken)
		{
			if (cancellationToken.IsCancellationRequested)		
			{
				return;
			}
			
			// CheckOrganisations may change the tutorial type, so tabs and subtitle must be built
			// after it.
			await CheckOrganisations ();
			InitTabItems ();
			InitSubtitle ();
			if(StartWorkTutorialType==StartWorkTutorialType.Organization_Wait)
			{
				// While a registration request is pending, the server is asked again every minute
				// until the type changes or the token is cancelled.
				await Task.Delay (TimeSpan.FromMinutes (1));
				UpdateState (cancellationToken);
			}
		}

		private void CancelTasks ()
		{
			// An already cancelled source is left alone; either way a fresh source is created so
			// later calls get a live token.
			if (!cancellationSource.IsCancellationRequested) {
				cancellationSource.Cancel ();
				cancellationSource.Dispose ();
			}
			cancellationSource = new CancellationTokenSource ();
		}

		public override void ViewDisappearing()
		{
			base.ViewDisappearing();
			CancelTasks ();
		}

		
		#endregion

		#region Private methods

		/// <summary>
		/// Queries the server and puts the screen into one of four states; the order of the
		/// branches decides which state wins.
		/// </summary>
		private async Task CheckOrganisations()
		{
			var hasOrgResponse = await _profileCp.CheckHasOrgs(Helpers.Settings.ValnozoOid);
			// Runs before classification; it may fill Ogrnip, Inn and HasOrganisation.
			await CheckHasOrg(hasOrgResponse);
			var requestBody = Helpers.Settings.LastRegisterIpRequestBody;
			if (!hasOrgResponse.HasError)
			{
				// First branch: a request in status P or A from registration or default, or no
				// organisation, no MapReqs and a saved request with both INN and OGRN filled. The
				// user sees the failure dialog, the tabs are shown, and a waiting type returns to
				// Organization.
				if (hasOrgResponse.Data.Reqs.IsNotNullOrEmpty() && hasOrgResponse.Data.Reqs.Exists(req =>
					    (req.Status.Equals(RequestForServiceStatus.P) ||
					     req.Status.Equals(RequestForServiceStatus.A)) &&
					    (req.Marker == Marker.FromRegister || req.Marker == Marker.Default))
				    || (!hasOrgResponse.Data.HasOrg &&
				        hasOrgResponse.Data.MapReqs.IsNullOrEmpty() &&
				        !string.IsNullOrEmpty(requestBody.Inn) && !string.IsNullOrEmpty(requestBody.Ogrn)))
				{
					TabBarIsVisible = true;
					if(StartWorkTutorialType == StartWorkTutorialType.Organization_Wait)
						_startWorkTutorialType = StartWorkTutorialType.Organization;
					ShowCreateIpFailDialog();
				}
				else if(hasOrgResponse.Data.Reqs.IsNotNullOrEmpty() && hasOrgResponse.Data.Reqs.Exists(req =>
					        (req.Status.Equals(RequestForServiceStatus.Applied) ||
					         req.Status.Equals(RequestForServiceStatus.W) ||
					         req.Status.Equals(RequestForServiceStatus.WaitProofing) ||
					         req.Status.Equals(RequestForServiceStatus.ProofIdentity)) &&
					        (req.Marker == Marker.FromRegister || req.Marker == Marker.Default)))
					{
						// Second branch: a request still being processed or checked puts the
						// screen into waiting, with the tab bar hidden and only the Wait tab
						// selected.
						_startWorkTutorialType = StartWorkTutorialType.Organization_Wait;
						TabBarIsVisible = false;
						_selectedStartWorkTutorialTabType = StartWorkTutorialTabType.Wait;
					}
				else if (hasOrgResponse.Data.HasOrg || (hasOrgResponse.Data.Reqs.IsNotNullOrEmpty() && hasOrgResponse.Data.Reqs.Exists(req =>
					         req.Status.Equals(RequestForServiceStatus.C) &&
					         (req.Marker == Marker.FromRegister || req.Marker == Marker.Default))))
					{
						// Third branch: an existing organisation or a completed (C) request moves
						// the user on; the saved request is cleared and the tab rebuild in
						// UpdateState still runs afterwards.
						await CheckCurrentOrganization();
						Helpers.Settings.LastRegisterIpRequestBody = new RegistrationIpRequestBody(string.Empty, string.Empty);
						return;
					}
					else
					{
						TabBarIsVisible = true;
						if(StartWorkTutorialType == StartWorkTutorialType.Organization_Wait)
							_startWorkTutorialType = StartWorkTutorialType.Organization;
					}
			}
			else {
				// On a server error the tab bar is shown and the tutorial type is left as it was.
				TabBarIsVisible = true;
			}
		}

		private void ShowCreateIpFailDialog()
		{
			var isIos = Mvx.Resolve<Utilities.TargetPlatform.ITargetPlatform> ().Platform
			            == Utilities.TargetPlatform.Platform.iOS;
			var request = Helpers.Settings.LastRegisterIpRequestBody;
			// Non-empty values get a leading space so the formatted message reads naturally; an
			// empty value adds nothing.
			var ogrn = string.IsNullOrEmpty(request.Ogrn) ? "" : " " + request.Ogrn;
			var inn = string.IsNullOrEmpty(request.Inn) ? "" : " "+request.Inn;
            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
			{
				Title = StringResources_Business.RegisterIp_Registration_Fail_Title,
				Message = string.Format(StringResources_Business.RegisterIp_Registration_Fail_Message, inn, ogrn),
				CancelText =  isIos ? StringResources.Close.ToUpper() : StringResources.Close,
				OkText = isIos ? StringResources_Business.Change_Data.ToUpper() : StringResources_Business.Change_Data,
                OnAction = isOk =>
                {
					if(isOk)
						ShowViewModel<RegistrationIpViewModel>();
                }
			});
			// Cleared as soon as the dialog opens, without waiting for the user's choice, so the
			// saved-request condition cannot show the dialog again on the next refresh.
			Helpers.Settings.LastRegisterIpRequestBody = new RegistrationIpRequestBody(string.Empty, string.Empty);
		}
		
		private async void DoExitCommand()
		{
			ShowIndicator();
			// The revoke result is not checked; local authorization data is cleared only after the
			// call returns.
			await _authorizationValnozoContentProvider.RevokeRequest (Helpers.Settings.EntToken);
			HideIndicator ();
			Settings.ClearAuthorizationData ();
			ShowViewModel<LoginViewModel> ();
		}

		private void InitTabItems()
		{
			// The same list instance is cleared and refilled, then Tabs is raised so bindings
			// re-read it.
			_tabItems.Clear();
			
			switch (_startWorkTutorialType)
			{
				case StartWorkTutorialType.Organization_Wait:
				{
					_tabItems.Add(StartWorkTutorialTabItem.CreateWaitTabItem());
					break;
				}
				case StartWorkTutorialType.Organization:
				{
					_tabItems.Add(StartWorkTutorialTabItem.CreateJoinTabItem());
					_tabItems.Add(StartWorkTutorialTabItem.CreateAddTabItem());
					break;
				}
				case StartWorkTutorialType.Person:
				case StartWorkTutorialType.Account:
				// Any type not listed above, Organization_Wait and Organization aside, gets the
				// Employee and Manager tabs.
				default:
				{
					_tabItems.Add(StartWorkTutorialTabItem.CreateEmployeeTabItem());
					_tabItems.Add(StartWorkTutorialTabItem.CreateManagerTabItem());
					break;
				}
			}
			RaisePropertyChanged (() => Tabs);
		}

		private async Task CheckHasOrg(BaseServiceResponse<HasOrgsData> hasOrgResponse)
		{
			// The IP lookup runs only when the first response failed or reports no organisation;
			// otherwise the earlier Ogrnip, Inn and HasOrganisation values stay.
			if (hasOrgResponse.HasError || !hasOrgResponse.Data.HasOrg)
			{
				var isIpInOgripResponse = await _profileCp.CheckIpInOgrnip(Helpers.Settings.ValnozoOid);
				if (!isIpInOgripResponse.HasError && isIpInOgripResponse.Data != null && !string.IsNullOrEmpty(isIpInOgripResponse.Data.Ogrnip))
				{
					Ogrnip = isIpInOgripResponse.Data.Ogrnip;
					Inn = isIpInOgripResponse.Data.Inn;
					HasOrganisation = true;
				}
				else
				{
					// A failed lookup or an empty OGRNIP resets all three values.
					Ogrnip = null;
					Inn = null;
					HasOrganisation = false;
				}
			}
		}
		
		private void InitSubtitle()
		{
			// A type with no case here leaves the current header unchanged.
			switch(StartWorkTutorialType)
			{
				case StartWorkTutorialType.Account:
					HeaderTitle = StringResources_Business.StartworkTutorialSubtitle_Account;
					break;

				case StartWorkTutorialType.Person:
					HeaderTitle = StringResources_Business.StartworkTutorialSubtitle_Person;
					break;
				
				case StartWorkTutorialType.Organization:
					HeaderTitle = StringResources_Business.StartworkTutorialSubtitle_Organization;
					break;
				
				case StartWorkTutorialType.Organization_Wait:
					HeaderTitle = StringResources_Business.StartWorkTutorialSubtitle_Organization_Wait;
					break;
			}
		}

		private async Task CheckCurrentOrganization()
		{
			var provider = new OrganizationsContentProvider();
			ShowIndicator();
			var result = await provider.GetUserOrgs(Helpers.Settings.ValnozoOid);
			// On failure, Activated is passed as the retry action, which would rerun the whole
			// check.
			if (!CheckServiceResponse (result, Activated, StringResources_Business.Auth_ServiceError))
				return;
			var orgs = result.Data.Elements;
			Helpers.Settings.UserOrganizationCount = orgs.Count;
			HideIndicator ();
			// With several organisations, OrgId is preferred over the saved organisation; if
			// neither matches a returned Oid, the saved choice is dropped and the selection screen
			// opens with a logout button.
			if (orgs.Count > 1) {
				CompletePinSetting = true;
				if ((OrgId.HasValue () || Helpers.Settings.UserOrganization != null)) {
					Mvx.Resolve<ICommonObjectsService> ().Clear ();
					var orgToShow = orgs.FindLast (o => o.Oid == (OrgId.HasValue () ? OrgId : Helpers.Settings.UserOrganization.Oid));
					if(orgToShow != null)
						await ShowRoot(orgToShow);
					else
					{
						Helpers.Settings.UserOrganization = null;
						ReportMetricaEvent(MetrikaEvents.ChoiceOrganizationScreenOpen, MetrikaEvents.Params.Pincode, MetrikaEvents.Params.From);
						ShowViewModel<SelectOrganizationViewModel> (new SelectOrganizationViewModel.Parameter () {LeftButtonIsLogout = true});
					}
				}
				else {
					Helpers.Settings.UserOrganization = null;
					ReportMetricaEvent(MetrikaEvents.ChoiceOrganizationScreenOpen, MetrikaEvents.Params.Pincode, MetrikaEvents.Params.From);
					ShowViewModel<SelectOrganizationViewModel> (new SelectOrganizationViewModel.Parameter () {LeftButtonIsLogout = true});
				}
			}
			else if (orgs.Count == 1) {
				CompletePinSetting = true;
				var org = orgs.FirstOrDefault ();
				// An inactive single organisation shows an alert; closing it clears authorization
				// and returns to login.
				if (!org.Active) {
					UserDialogs.Instance.Alert (new AlertConfig () {
						Message = string.Format("Доступ к организации «{0}» заблокирован. Обратитесь к администратору организации", org.ShortName),
						OkText = StringResources.Close,
						OnAction = () => {
							Helpers.Settings.ClearAuthorizationData ();
							ShowViewModel<LoginViewModel> ();
						}
					});
				}
				else
					await ShowRoot (org);
			}
			else {
				ReportMetricaEvent(MetrikaEvents.RegistrationScreenOpen, MetrikaEvents.Params.ConfirmedAl20, MetrikaEvents.Params.UserType);
				// With no organisations, this screen is reopened as Organization with reload, so
				// Init selects the Join tab.
				ShowViewModel<StartWorkTutorialTabsViewModel>(new {startWorkTutorialType = StartWorkTutorialType.Organization, isReload = true});
			}
		}

		private async Task ShowRoot(UserOrganization organization)
		{
			var platformService = Mvx.Resolve<Utilities.TargetPlatform.ITargetPlatform> ();

			// Saved before the refresh so the chosen organisation stays set while the request
			// runs.
			Helpers.Settings.UserOrganization = organization;
			
			ShowIndicator ();
			
			var result = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider> ().RefreshToken (Helpers.Settings.ValnozoOid, Session.Instance.AccessToken, 
				Helpers.Settings.DeviceAuthId,
				platformService.DeviceName, platformService.DeviceType, Helpers.Settings.EntToken, organization.Oid, organization.BranchOid);
			
			// A 401 clears authorization and sends the user to login with LogOut set; other errors
			// go to CheckServiceResponse, which is given the pincode screen as its callback.
			if (result.HasError && result.Error.Code == "401") {
				Settings.ClearAuthorizationData ();
				ShowViewModel<LoginViewModel> (new {LogOut = true});
				return;
			}
			
			HideIndicator ();
			if (CheckServiceResponse (result, () => ShowViewModel<UserPincodeViewModel>()))
			{
				ShowViewModel<RootViewModel> ();
			}
		}

		#endregion
	}

}
