/*
 * Opens the screen for a catalog passport. A meta passport goes to its meta service by group name,
 * one with several services to a complex details screen, and one with exactly one service straight
 * to that service's web form. A null passport, or a non-meta one whose Service list is null or
 * empty, opens nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Services;
using SolnoLor.Entities.OnlineCatalog;

namespace SolnoLor.Common.Navigation
{
	public class PassportNavigationObject : MvxNavigatingObject, INavigationObject<Passport>
	{
		public async Task Navigate(Passport passport, Dictionary<string, string> additionalParams = null)
		{
			if (passport != null)
			{
				if (passport.IsMeta)
				{
					ShowViewModel<MetaServiceViewModel>(new { metaCode = passport.GroupName });
				}
				else if (passport.Service != null && passport.Service.Count > 1)
				{
					ShowViewModel<ServiceDetailsComplexViewModel>(new { epguId = passport.EpguId });
				}
				else if (passport.Service != null && passport.Service.Count == 1)
				{
					ShowViewModel<WebFormServiceViewModel>(new { passportEpguId = passport.EpguId, serviceEpguId = passport.Service[0].EpguId });
				}
			}
		}
	}
}
