/*
 * Shows extra information for a catalog subservice using a CatalogServiceDetails object read from
 * the common-object store when the view loads. Assigning Details raises change notices for
 * IsAdditionalVisible and Gisdo as well, since both are computed from it. Two commands log an
 * analytics event first, then either open a help article or launch the external appeals page in a
 * browser.
 */
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels
{
    public class CatalogSubserviceAdditionalViewModel:BusyCapableViewModel
    {
        private CatalogSubservice _catalogSubservice;
        private CatalogServiceDetails _details;
        private MvxCommand _expertsCommentaryCommand;
        private MvxCommand _showFaqCommand;

        public CatalogSubservice CatalogSubservice
        {
            get { return _catalogSubservice; }
            set
            {
                _catalogSubservice = value;
                RaisePropertyChanged(() => CatalogSubservice);
            }
        }

        /// <summary>
        /// IsAdditionalVisible and Gisdo have no fields of their own, so they are raised here
        /// whenever Details changes.
        /// </summary>
        public CatalogServiceDetails Details
        {
            get { return _details; }
            set { 
                _details = value;
                RaisePropertyChanged(() => Details);
                RaisePropertyChanged(() => IsAdditionalVisible);
                RaisePropertyChanged(() => Gisdo);
            }
        }
		
        public bool IsAdditionalVisible
        {
            get
            {
                return Details != null || Details.Description.ProcedureTitle != null ||
                                           Details.Consulting.Appeal != null ||
                                           Details.Consulting.LegalActs.Items != null ||
                                           Details.Consulting.Participants != null ||
                                           Details.Consulting.LegalActs.Items.Any() ||
                                           Details.Consulting.Participants.Any();
            }
        }

        public ICommand ShowFaqCommand
        {
            get
            {
                _showFaqCommand = _showFaqCommand ?? new MvxCommand(DoShowFaqCommand);

                return _showFaqCommand;
            }
        }

        /// <summary>
        /// False when Details, its Description, or the flag itself is null.
        /// </summary>
        public bool Gisdo
        {
            get { return Details?.Description?.Gisdo ?? false; }
        }

        /// <summary>
        /// Logs the help-button event on the FGIS DO panel, then opens the fixed FAQ entry for that
        /// system.
        /// </summary>
        void DoShowFaqCommand()
        {
            ReportMetricaEvent(MetrikaEvents.FgisDoPanel, 
                                MetrikaEvents.Params.ServiceAdditionalInfo, 
                                MetrikaEvents.Params.HelpButton);
			ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.FgisDo });
        }

        private MvxCommand _showFgisdoCommand;

        public ICommand ShowFgisdoCommand
		{
            get
            {
                _showFgisdoCommand = _showFgisdoCommand ?? new MvxCommand(DoShowFgisdoCommand);

                return _showFgisdoCommand;
            }
        }

        /// <summary>
        /// The URL is FgisdoUrl followed by "appeals/new/?", then "userSelectedRegion=&lt;region
        /// code&gt;&amp;" only for an authorized user, then "service=&lt;ext id&gt;"; with region
        /// 77 and ext id 123 the query is "userSelectedRegion=77&amp;service=123", and without
        /// authorization just "service=123". Details.Passport must be set before this runs.
        /// </summary>
        void DoShowFgisdoCommand()
        {
            ReportMetricaEvent(MetrikaEvents.FgisDoPanel, 
                                MetrikaEvents.Params.ServiceAdditionalInfo, 
                                MetrikaEvents.Params.FgisDoButton);
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.FgisdoUrl
                                                          + "appeals/new/?"
                                                          + (IsUnauthorized
                                                              ? "" : $"userSelectedRegion={Helpers.Settings.RegionEntry.Code}&") 
                                                          + $"service={Details.Passport.CurrentServiceTargetExtId}");
        }

		/// <summary>
		/// Details is taken from the shared ICommonObjectsService, so the object must be stored
		/// there before this view loads; DataLoaded then follows.
		/// </summary>
		public override void ViewLoaded()
        {
            Details = Mvx.Resolve<ICommonObjectsService>().GetObject<CatalogServiceDetails>();
            DataLoaded();
        }

		public override string PageTitle
        {
            get { return StringResources.Additionally; }
        }
    }
}
