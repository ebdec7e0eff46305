/*
 * Opens the web form screen for a catalog service, adding the service and passport ids to any
 * parameters the caller supplied.
 */
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.OnlineCatalog;
using System.Collections.Generic;

namespace SolnoLor.Common.Navigation
{
	public class ServiceNavigationObject : MvxNavigatingObject, INavigationObject<Service>
	{
		public async Task Navigate(Service service, Dictionary<string, string> additionalParams = null)
		{
			if (service != null)
			{
				if(additionalParams == null)
				{
					additionalParams = new Dictionary<string, string>();
				}
				// The caller's dictionary is changed in place, and Add throws ArgumentException if
				// it already holds either key.
				additionalParams.Add("serviceEpguId", service.EpguId);
				additionalParams.Add("passportEpguId", service.Passport.EpguId);
				ShowViewModel<WebFormServiceViewModel>(additionalParams);
			}
		}
	}
}
