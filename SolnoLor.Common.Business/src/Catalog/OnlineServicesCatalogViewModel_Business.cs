/*
 * Decides what happens when a business user picks an online service. The user's organization type
 * and the service's recipient types choose between opening the service and showing an explanation
 * screen. The list of the user's organizations and their access rights come from the shared object
 * cache. The explanation screen receives the passport serialized to JSON together with a variant
 * that says why the service is unavailable.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Orgs;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using System.Linq;

namespace SolnoLor.Common.Business.ViewModels.Catalog
{
    public class OnlineServicesCatalogViewModel_Business : OnlineServicesCatalogViewModel
    {
		readonly IMetrica _metrica;
		readonly ICommonObjectsService _commonObjectsService;
	    readonly IOrganizationsContentProvider _organizationsContentProvider;

		public OnlineServicesCatalogViewModel_Business(IServiceContentProvider serviceContentProvider,
			IMetrica metrica, ICommonObjectsService commonObjectsService, IOrganizationsContentProvider organizationsContentProvider) : base(serviceContentProvider)
	    {
			_metrica = metrica;
			_commonObjectsService = commonObjectsService;
	        _organizationsContentProvider = organizationsContentProvider;
	    }

		/// <summary>
		/// Does nothing when there is no current organization or the passport is null. Branches are
		/// checked in order and the first match wins, so a service listing both LEGAL and PERSON
		/// opens normally.
		/// </summary>
		protected override void DoSelectServiceCommand(Passport passport)
	    {
			var orgs = _commonObjectsService.GetObject<UserOrgsListResponse>();
            var rights = _commonObjectsService.GetObject<AccessRights>().Rights;

			if (Settings.UserOrganization != null && passport != null)
			{
			    // Only Legal and Self organizations are screened; every other type goes straight
			    // to the service.
			    if (Settings.UserOrganization.Type == Type.Legal || Settings.UserOrganization.Type == Type.Self)
			    {
			        if (passport.Service.Any(x => x.ServiceRecipients.Contains("LEGAL")))
			        {
			            GoToServiceDetails(passport);
			        }
			        else if (passport.Service.Any(x => x.ServiceRecipients.Contains("SOLE_PROPRIETOR")))
			        {
			            // A sole-proprietor service is explained differently depending on whether
			            // the user also has a sole-proprietor organization.
			            if (orgs.Elements.Any(x => x.Type == Type.SoleProprietor))
			            {
			                // The variant follows the user's access rights. Rights outside these
			                // cases lead to no navigation.
			                switch (rights)
			                {
			                    case EmployeeAccessRights.EmployeeWithDraftsAccess:
			                    case EmployeeAccessRights.Allow:
			                    case EmployeeAccessRights.Limited:
			                        GoToNotAvailable(passport, ServiceNotAvailableViewModel.Variant.SoleProprietorWithDraftsAccess);
			                        break;
			                    case EmployeeAccessRights.ProfileAdmin:
			                        GoToNotAvailable(passport, ServiceNotAvailableViewModel.Variant.SoleProprietorAdmin);
			                        break;
			                    case EmployeeAccessRights.WithoutAccess:
			                        GoToNotAvailable(passport, ServiceNotAvailableViewModel.Variant.SoleProprietorWithoutAccess);
			                        break;
			                }
			            }
			            else
			            {
			                GoToNotAvailable(passport, ServiceNotAvailableViewModel.Variant.NotSoleProprietor);
			            }
			        }
			        else if (passport.Service.Any(x => x.ServiceRecipients.Contains("PERSON")) ||
			                 passport.Service.Any(x => x.ServiceRecipients.Contains("PERSON_CONFIRMED")) ||
			                 passport.Service.Any(x => x.ServiceRecipients.Contains("PERSON_LIGHT")))
			        {
			            // Any of the three person recipient kinds marks the service as for
			            // individuals only.
			            GoToNotAvailable(passport, ServiceNotAvailableViewModel.Variant.PersonOnly);
			        }

			        else if (passport.Service.Any(x => x.ServiceRecipients.Contains("FOREIGNER")))
			        {
			            // Only users who have a Foreigner organization get a screen. Otherwise the
			            // selection has no visible effect.
			            if (orgs.Elements.Any(x => x.Type == Type.Foreigner))
			            {
                            GoToNotAvailable(passport, ServiceNotAvailableViewModel.Variant.Foreigner);
			            }
			        }
			    }
			    else
			    {
			        GoToServiceDetails(passport);
			    }
			}
        }

		void GoToServiceDetails(Passport passport)
		{
			// Reports the screen-open event with the first service that has a target id, and skips
			// the event if none has one.
			var sendMetric = passport.Service.FindAll(x => !string.IsNullOrEmpty(x.ServiceTargetExtId));
			if (sendMetric.Count > 0)
			{
				var serv = sendMetric.First();
				var metrica = new MetricaParameter
				{
					Parameters = { { MetrikaEvents.MobileParamName, serv?.ServiceTargetExtId } }
				};
				_metrica.ReportEvent(MetrikaEvents.ServiceScreenOpen, metrica);
			}

			Navigator.Instance.NavigatePassport(passport);
		}

		void GoToNotAvailable(Passport passport, ServiceNotAvailableViewModel.Variant variant)
		{
			// The passport travels as JSON because the navigation parameter carries it as a
			// string.
			var serv = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(passport);

			var parameter = new ServiceNotAvailableViewModel.Parameter
			{
				ServiceName = passport.Title,
				Variant = variant,
				Serialized = serv
			};

			ShowViewModel<ServiceNotAvailableViewModel>(parameter);
		}
    }
}
