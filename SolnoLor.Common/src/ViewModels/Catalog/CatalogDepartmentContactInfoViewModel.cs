/*
 * Shows a catalog department's contact details on top of the inherited contact actions, plus a
 * help page and an Fgisdo appeal form link. Init stores the department and region ids; ViewLoaded
 * uses them to fetch the details, so Init must run first. The loaded response then drives Gisdo
 * and the appeal URL.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Catalog;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using static SolnoLor.Common.Helpers.Settings;
using SolnoLor.Utilities;
using SolnoLor.Common.ViewModels.Support;

namespace SolnoLor.Common.ViewModels.Catalog
{
	public class CatalogDepartmentContactInfoViewModel : BaseContactActionsViewModel
	{
		private string _departmentId;
		private string _regionId;

		readonly ICatalogContentProvider _catalogContentProvider;

		public CatalogDepartmentContactInfoViewModel(ICatalogContentProvider catalogContentProvider)
		{
			_catalogContentProvider = catalogContentProvider;
		}

		private GetDepartamentDetailsResponse _departamentDetails;
		MvxCommand _showFaqCommand;
		MvxCommand _showFgisdoCommand;

		/// <summary>
		/// False until details are loaded; the DepartamentDetails setter raises this property's
		/// change because it is derived from those details.
		/// </summary>
		public bool Gisdo
		{
			get
			{
				return DepartamentDetails?.Gisdo ?? false;
			}
		}

		public GetDepartamentDetailsResponse DepartamentDetails
		{
			get
			{
				return _departamentDetails;
			}
			set
			{
				_departamentDetails = value;
				RaisePropertyChanged(() => Gisdo);
				RaisePropertyChanged(() => DepartamentDetails);
			}
		}

		public override string PageTitle
		{
			get
			{
				return StringResources.CatalogDepartmentServices_ContactInfo;
			}
		}

		public void Init(string departmentId, string regionId)
		{
			_departmentId = departmentId;
			_regionId = regionId;
		}

		public ICommand ShowFaqCommand
		{
			get
			{
				_showFaqCommand = this._showFaqCommand ?? new MvxCommand(DoShowFaqCommand);

				return _showFaqCommand;
			}
		}

		private void DoShowFaqCommand()
		{
			ReportMetricaEvent(MetrikaEvents.FgisDoPanel, MetrikaEvents.Params.DepartmentContactsInfo, MetrikaEvents.Params.HelpButton);

			ShowViewModel<SupportQuestionDetailsViewModel>(new SupportQuestionDetailsViewModel.NavObject(HardFaqLinks.FgisDo));
		}

		public ICommand ShowFgisdoCommand
		{
			get
			{
				_showFgisdoCommand = this._showFgisdoCommand ?? new MvxCommand(DoShowFgisdoCommand);

				return _showFgisdoCommand;
			}
		}

		private void DoShowFgisdoCommand()
		{
			ReportMetricaEvent(MetrikaEvents.FgisDoPanel, MetrikaEvents.Params.DepartmentContactsInfo, MetrikaEvents.Params.FgisDoButton);

			// The region parameter is added only for authorized users. With region code "78" and
			// department id "5" the query part is "appeals/new/?userSelectedRegion=78&org=5"; when
			// unauthorized it is "appeals/new/?org=5".
			var osRequestUrl = RequestUrls.FgisdoUrl + 
				"appeals/new/?" +
				(IsUnauthorized ? "" : $"userSelectedRegion={RegionEntry.Code}&") +
				$"org={DepartamentDetails.Id}";

			Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(osRequestUrl);
		}

		/// <summary>
		/// DataLoaded runs whether or not CheckServiceResponse accepts the response; on rejection
		/// DepartamentDetails keeps its previous value.
		/// </summary>
		public override async void ViewLoaded()
		{
			base.ViewLoaded();

			ShowIndicator(StringResources.Loading);
			var response = await _catalogContentProvider.GetDepartamentDetails(_departmentId, _regionId);
			HideIndicator();

			if (CheckServiceResponse(response))
			{
				DepartamentDetails = response.Data;
			}

			DataLoaded();
		}
	}
}
