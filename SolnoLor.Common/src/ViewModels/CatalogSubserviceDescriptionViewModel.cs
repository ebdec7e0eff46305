/*
 * Shows the description page for a catalog subservice and tells the view which sections of it have
 * content. ViewLoaded takes the CatalogServiceDetails held by the resolved ICommonObjectsService
 * and assigns it through the Details setter. That setter raises change notifications for Details
 * and for each computed flag, because the flags have no storage of their own. Each flag walks a
 * nullable path through Details and returns false as soon as a link is missing.
 */
using MvvmCross.Platform;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;
using System.Linq;

namespace SolnoLor.Common.ViewModels
{
    public class CatalogSubserviceDescriptionViewModel : BusyCapableViewModel
    {
        #region Fields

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
                // Every Has flag and IsDescriptionVisible is computed from Details, so each must
                // be re-raised here. A new flag left off this list would not refresh its bindings.
                _details = value;
                RaisePropertyChanged(() => Details);
                RaisePropertyChanged(() => HasCategories);
                RaisePropertyChanged(() => HasOrderingFields);
                RaisePropertyChanged(() => HasPayment);
                RaisePropertyChanged(() => HasReason);
                RaisePropertyChanged(() => HasResult);
                RaisePropertyChanged(() => HasTimeTerm);
                RaisePropertyChanged(() => IsDescriptionVisible);
            }
        }

        public override string PageTitle
        {
            get { return StringResources.ServiceDescription; }
        }

        public bool IsDescriptionVisible
        {
            // True if any one section has content. For example, details holding only Results text
            // make HasResult, and so this property, true.
            get { return HasOrderingFields || HasPayment || HasTimeTerm || HasCategories || HasReason || HasResult; }
        }

        public bool HasOrderingFields
        {
            get
            {
                if (Details == null || Details.Ordering == null) return false;
                var ordering = Details.Ordering;
                // The ordering section counts if it has description text or either
                // communication-form list has at least one item.
                return ordering.Description.HasValue() || ordering.InCommForms.Any() || ordering.OutCommForms.Any();
            }
        }

        public bool HasPayment
        {
            get
            {
                if (Details == null || Details.Description == null || Details.Description.PaymentInfo == null || Details.Description.PaymentInfo.Payments == null) return false;
                // A payment entry counts only if its title, description or value has a value. A
                // list made up only of blank entries gives false.
                return Details.Description.PaymentInfo.Payments.Any(x => x.Title.HasValue() || x.Description.HasValue() || x.Value.HasValue());
            }
        }

        public bool HasTimeTerm
        {
            get
            {
                if (Details == null || Details.Description == null || Details.Description.TimeTerm == null || Details.Description.TimeTerm.Terms == null) return false;
                return Details.Description.TimeTerm.Terms.HasValue();
            }
        }

        public bool HasCategories
        {
            get
            {
                if(Details == null || Details.Description == null || Details.Description.Recipients == null) return false;
                return Details.Description.Recipients.Any();
            }
        }

        public bool HasReason
        {
            get
            {
                if (Details == null || Details.Description == null || Details.Description.ReasonsInfo == null) return false;
                // RejectReasons may be null, and common info alone is enough to show the reasons
                // section.
                return Details.Description.ReasonsInfo.CommonInfo.HasValue() || (Details.Description.ReasonsInfo.RejectReasons != null && Details.Description.ReasonsInfo.RejectReasons.Description.HasValue());
            }
        }

        public bool HasResult
        {
            get
            {
                if (Details == null || Details.Description == null) return false;
                return Details.Description.Results.HasValue();
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Details is assigned before DataLoaded is called, so the flags are already notified by
        /// then.
        /// </summary>
        public override void ViewLoaded()
        {
            Details = Mvx.Resolve<ICommonObjectsService>().GetObject<CatalogServiceDetails>();
            DataLoaded();
        }

        #endregion
    }
}
