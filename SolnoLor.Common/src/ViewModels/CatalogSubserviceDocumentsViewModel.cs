/*
 * Shows the documents section of a catalog service's details, which are read from the common
 * objects service when the view loads. Three read-only flags are derived from Details, so the
 * Details setter raises all of them whenever it is assigned.
 */
using System.Linq;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.OfflineServices;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels
{
    public class CatalogSubserviceDocumentsViewModel : BusyCapableViewModel
    {
        #region private fields
        
        private CatalogSubservice _catalogSubservice;
        private CatalogServiceDetails _details;

        #endregion
        
        #region Properties

        public CatalogSubservice CatalogSubservice
        {
            get { return _catalogSubservice; }
            set
            {
                _catalogSubservice = value;
                RaisePropertyChanged(() => CatalogSubservice);
            }
        }

        public CatalogServiceDetails Details
        {
            get { return _details; }
            set
            {
                _details = value;
                RaisePropertyChanged(() => Details);
                RaisePropertyChanged(() => IsDocumentsInDocsVisible);
                RaisePropertyChanged(() => IsDocumentsVisible);
                RaisePropertyChanged(() => IsDocumentsScenariosVisible);
            }
        }

        public bool IsDocumentsVisible
        {
            // True when either list below has at least one entry.
            get { return IsDocumentsInDocsVisible || IsDocumentsScenariosVisible; }
        }

        public bool IsDocumentsInDocsVisible
        {
            // False when Details, Docs or InDocs is null, or when InDocs is empty.
            get { return Details?.Docs?.InDocs != null && Details.Docs.InDocs.Any(); }
        }
        public bool IsDocumentsScenariosVisible
        {
            // Same rule as the in-docs flag, applied to the scenarios list.
            get { return Details?.Docs?.Scenarios != null && Details.Docs.Scenarios.Any(); }
        }

        #endregion

        #region Lifetime

        public override void ViewLoaded()
        {
            // Assigning through the setter is what refreshes all three visibility flags.
            Details = Mvx.Resolve<ICommonObjectsService>().GetObject<CatalogServiceDetails>();
            DataLoaded();
        }


        public override string PageTitle
        {
            get { return StringResources.Documents; }
        }
        
        #endregion
    }
}
