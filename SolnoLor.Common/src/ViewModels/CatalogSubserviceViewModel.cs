/*
 * Shows the details card of one catalog service and decides how the user can obtain it. Init
 * stores the identifiers, and ViewLoaded uses them in order: it fetches the details for the
 * current region, asks whether online application is possible, and resolves a service that can be
 * opened inside the app. That result, together with the details, sets the action label and the
 * choice GetServiceCommand makes: log in, navigate in-app, or confirm opening a web page. The
 * loaded details are handed to ICommonObjectsService before SubserviceLoaded fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;


namespace SolnoLor.Common.ViewModels
{
	public class CatalogSubserviceViewModel
		: BusyCapableViewModel
	{
		#region Fields

		/// <summary>
		/// Starts true and is cleared only when the online check returns an error;
		/// IsGoToServiceVisible reads it last, after its other conditions pass.
		/// </summary>
		private bool _isGoToServiceVisible = true;
		private ICatalogContentProvider _catalogContentProvider;
		private IMetrica _metrica;

		CatalogServiceDetails _details;
		/// <summary>
		/// Set in ViewLoaded from CatalogServicesContainer; non-null means the service can be
		/// opened in the app instead of through a web page.
		/// </summary>
		Service _availableService;

		private MvxCommand _additionalCommand;
		private MvxCommand _contactsCommand;
		private MvxCommand _descriptionCommand;
		private MvxCommand _documentsCommand;
		private MvxCommand _goToDepartmentCommand;
		private MvxCommand _getServiceCommand;
		private MvxCommand _goToSupportCommmand;
		private string _regionId;
		/// <summary>
		/// Underscore form, used for the details request and navigation; _checkPassportServiceId
		/// holds the slash form used by the online check.
		/// </summary>
		private string _passportServieId;
		private string _checkPassportServiceId;
		private string _subserviceId;

		private string _getService;

		/// <summary>
		/// These constants are compared against AdditionalAttributes names and values.
		/// </summary>
		public const string EqueueAlterMnemonic = "EQUEUE_ALTER_URL";
		public const string ServiceRecipient = "SERVICE_RECIPIENT";
		public const string PersonRecipient = "PERSON";

		public Action SubserviceLoaded;

		#endregion

		#region Constructors

		public CatalogSubserviceViewModel(
			ICatalogContentProvider catalogContentProvider,
			IMetrica metrica)
		{
			_catalogContentProvider = catalogContentProvider;
			_metrica = metrica;
		}

		#endregion

		#region Properties

		public override string PageTitle
		{
			get { return StringResources.Details; }
		}

		public CatalogServiceDetails Details
		{
			get
			{
				return _details;
			}
			set
			{
				// Several properties are computed from Details, so they are raised here as well.
				_details = value;
				RaisePropertyChanged(() => Details);
				RaisePropertyChanged(() => ServiceProvidesBy);
				RaisePropertyChanged(() => IsServiceProvidesBy);
				RaisePropertyChanged(() => IsGoToServiceVisible);
			}
		}

		public string ServiceProvidesBy
		{
			// Uses the last state organisation, the same one DoGoToDepartmentCommand opens; gives
			// an empty string when there are none.
			get { return Details?.StateOrgs?.LastOrDefault()?.Title ?? string.Empty; }
		}

		public bool IsServiceProvidesBy
		{
			get { return Details?.StateOrgs?.Any() == true; }
		}

		public string GetService
		{
			get { return _getService; }
			set
			{
				_getService = value;
				RaisePropertyChanged(() => GetService);
			}
		}

		public bool IsAvailableService
		{
			get
			{
				return _availableService != null;
			}
		}

		public bool IsPersonService
		{
			get
			{
				if (_details?.AdditionalAttributes != null)
				{
					var serviceRecipient = _details.AdditionalAttributes.FirstOrDefault(x => x.Name == ServiceRecipient);
					if (serviceRecipient == null)
					{
						return false;
					}

					// The recipient value is split on commas and must contain an exact "PERSON"
					// piece: "ORG,PERSON" gives true, but "ORG, PERSON" gives false because of the
					// leading space.
					var recipients = serviceRecipient.Value?.ToString()?.Split(',');
					return recipients?.Any(x => x == PersonRecipient) == true;
				}

				return false;
			}
		}

		public bool IsGoToServiceVisible
		{
			get
			{
				// A route must exist (online ordering, an in-app service, or the alternate queue
				// attribute); it must also be a person service, and the online check must not have
				// failed.
				if (Details?.Description?.Online == true || _availableService != null || (Details != null && Details.AdditionalAttributes != null && Details.AdditionalAttributes.Any(x => x.Name == EqueueAlterMnemonic)))
				{
					if (IsPersonService)
					{
						return _isGoToServiceVisible;
					}

					return false;
				}

				return false;
			}
		}

		public bool IsLoginVisible
		{
			get
			{
				return IsUnauthorized && _availableService != null;
			}
		}

		public ICommand ContactsCommand
		{
			get
			{
				// Created lazily once and reused on later reads.
				_contactsCommand = _contactsCommand ?? new MvxCommand(DoContactsCommand);
				return _contactsCommand;
			}
		}

		public ICommand AdditionalCommand
		{
			get
			{
				_additionalCommand = _additionalCommand ?? new MvxCommand(DoAdditionalCommand);
				return _additionalCommand;
			}
		}

		public ICommand DescriptionCommand
		{
			get
			{
				_descriptionCommand = _descriptionCommand ?? new MvxCommand(DoDescriptionCommand);
				return _descriptionCommand;
			}
		}

		public ICommand DocumentsCommand
		{
			get
			{
				_documentsCommand = _documentsCommand ?? new MvxCommand(DoDocumentsCommand);
				return _documentsCommand;
			}
		}

		public ICommand GoToDepartmentCommand
		{
			get
			{
				_goToDepartmentCommand = _goToDepartmentCommand ?? new MvxCommand(DoGoToDepartmentCommand);
				return _goToDepartmentCommand;
			}
		}

		public ICommand GetServiceCommand
		{
			get
			{
				_getServiceCommand = _getServiceCommand ?? new MvxCommand(DoGetServiceCommand);
				return _getServiceCommand;
			}
		}

		#endregion

		#region Methods

		protected override void DoHeadsetCommand(string parameter)
		{
			// Ignores the incoming parameter and always sends a route built from the passport id.
			base.DoHeadsetCommand(string.Format("CatalogSubservice?serviceEpguId={0}", _passportServieId));
		}

		public void Init(string subserviceId, string passportServieId, string passportEpguId, string serviceEpguId, string checkServiceId)
		{
			_subserviceId = subserviceId;
			// Example: "10_20" becomes "10/20" for the online check.
			_checkPassportServiceId = passportServieId?.Replace("_", "/");

			// When both ids are given, for example "5" and "7", the passport id becomes "5_7", and
			// passportServieId is ignored for requests.
			if (passportEpguId.HasValue() && serviceEpguId.HasValue())
			{
				_passportServieId = String.Format("{0}_{1}", passportEpguId, serviceEpguId);
			}
			else
			{
				_passportServieId = passportServieId;
			}
		}

		/// <summary>
		/// Automatic reporting is disabled because ViewLoaded sends its own event with parameters.
		/// </summary>
		protected override bool AutoReportToMetricaOnActivated
		{
			get
			{
				return false;
			}
		}

		public override async void ViewLoaded()
		{
			base.ViewLoaded();

			ShowIndicator(StringResources.Loading);
			_regionId = Settings.RegionEntry.Code;

			try
			{
				BaseServiceResponse<CatalogServiceDetails> response = await _catalogContentProvider.GetOnlineServiceNew(_regionId, _passportServieId);

				// Details are assigned only when CheckServiceResponse accepts the response;
				// otherwise they stay null, and the label block below is skipped.
				if (CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_FrguService))
				{
					this.Details = response.Data;
				}
			}
			catch
			{
				// After the error handler is shown, execution still continues with the check and
				// label logic below.
				OnError(StringResources.ApiError, () => Close(this));
			}

			// This call is outside the try block and runs whether or not the details request
			// succeeded.
			var response2 = await _catalogContentProvider.CheckOnlineServiceNew(_checkPassportServiceId);

			if (response2 != null)
			{
				if (response2.Data?.Error != null)
				{
					_isGoToServiceVisible = false;
					// Converts HTML line breaks into plain-text sentences for the alert.
					var error = response2?.Data?.Error.Replace("<br>", ".\n");

					Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig
					{
						Title = "Подача заявления невозможна",
						Message = error,
						OkText = StringResources.OK
					});
				}
			}

			MetricaParameter parameter = new MetricaParameter();
			// PageTitle is the fixed Details resource, so this value does not vary per service.
			parameter.Parameters.Add("serviceName", PageTitle);
			ReportMetricaEvent(MetrikaEvents.CatalogFrguDetails, parameter, Settings.IsUserAuthorizedOnDevice);

			// Published before SubserviceLoaded and before the commands open related view models,
			// which are shown without parameters.
			Mvx.Resolve<ICommonObjectsService>().SetObject(Details);

			if (SubserviceLoaded != null)
			{
				SubserviceLoaded();
			}


			var services = Mvx.Resolve<CatalogServicesContainer>();
			var id = _subserviceId?.Split(new string[] { " ", "_" }, StringSplitOptions.RemoveEmptyEntries)[0];
			// Looks up using slashes, for example "5_7" becomes "5/7".
			_availableService = services.GetServiceByEpguId(_passportServieId?.Replace('_', '/'));

			if (Details != null)
			{
				// Priority order: the login prompt, then the portal link when there is no in-app
				// service, then the in-app label. If none matches, GetService keeps its previous
				// value.
				if (IsLoginVisible)
				{
					GetService = StringResources.LoginInForGetService;
				}
				else if (_availableService == null)
				{
					// Assumes Description is present whenever Details is.
					if (Details.Description.Online)
					{
						GetService = StringResources.GetServiceOnEpgu;
					}
					else
					{
						var equeueAlter = Details.AdditionalAttributes?.Any(x => x.Name == EqueueAlterMnemonic);
						if (equeueAlter == true)
						{
							GetService = StringResources.DoEqueueOnEpgu;
						}
					}
				}
				else
				{
					// Services that open an electronic queue get the queue label instead of the
					// generic one.
					GetService = _availableService.OpenEqueue
									 ? StringResources.DoEqueue
									 : StringResources.GetService;
				}
			}

			DataLoaded();
			HideIndicator();

			// _availableService is a field, so bindings only learn of its change through these
			// notifications.
			RaisePropertyChanged(() => IsAvailableService);
			RaisePropertyChanged(() => GetService);
			RaisePropertyChanged(() => ServiceProvidesBy);
			RaisePropertyChanged(() => IsGoToServiceVisible);
		}

		private void DoDocumentsCommand()
		{
			// Each navigation command does nothing until Details has loaded.
			if (Details != null)
				ShowViewModel<CatalogSubserviceDocumentsViewModel>();
		}

		private void DoDescriptionCommand()
		{
			if (Details != null)
				ShowViewModel<CatalogSubserviceDescriptionViewModel>();
		}

		private void DoAdditionalCommand()
		{
			if (Details != null)
				ShowViewModel<CatalogSubserviceAdditionalViewModel>();
		}

		private void DoContactsCommand()
		{
			if (Details != null)
				ShowViewModel<CatalogSubserviceContactsViewModel>(new { passportServieId = _passportServieId });
		}

		private void DoGoToDepartmentCommand()
		{
			// Checks that at least one state organisation exists before taking the last one,
			// matching ServiceProvidesBy.
			if (Details != null && Details.StateOrgs.Any())
			{
				var stateOrg = Details.StateOrgs.Last();
				ShowViewModel<CatalogDepartmentServicesViewModel>(new
				{
					departmentId = stateOrg.Id,
					deptName = stateOrg.Title,
					regionId = Settings.RegionEntry.Code,
					hasNoDescriptionText = true
				});
			}
		}

		private async void DoGetServiceCommand()
		{
			// Branches mirror the label chosen in ViewLoaded: unauthenticated users with an in-app
			// service are sent to web login first.
			if (IsLoginVisible)
			{
				ShowViewModel<WebAuthViewModel>();
			}
			else if (_availableService != null)
			{
				MetricaParameter parameter = new MetricaParameter();
				parameter.Parameters.Add("mobile", _availableService.ServiceTargetExtId);
				_metrica.ReportEvent(MetrikaEvents.OpenServiceFromFrguCard, parameter);

				// Passes withoutCard so navigation goes to the service directly.
				await Navigator.Instance.NavigateService(_availableService, new Dictionary<string, string>() { { "withoutCard", "true" } });
			}
			else
			{
				// No in-app service: the user must confirm before leaving for the web.
				Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
				{
					CancelText = StringResources.Cancel,
					Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
					OkText = StringResources.GoTo,
					OnAction = (c) =>
					{
						if (c)
						{
							MetricaParameter parameter = new MetricaParameter();
							parameter.Parameters.Add("portal", _subserviceId);
							_metrica.ReportEvent(MetrikaEvents.OpenServiceFromFrguCard, parameter);

							// Online ordering wins over the alternate queue URL when both apply.
							// If neither applies, the event is still reported, but no page opens.
							if (c && _details.Description.Online)
							{
								// The ordering URL goes through GetAuthStringParams before
								// opening.
								Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(_details.Ordering.Url));
							}
							else if (_details.AdditionalAttributes?.Any(x => x.Name == EqueueAlterMnemonic) == true)
							{
								Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(_details.AdditionalAttributes.FirstOrDefault(x => x.Name == EqueueAlterMnemonic)?.Value?.ToString()));
							}
						}
					}
				});
			}
		}
		#endregion
	}
}
