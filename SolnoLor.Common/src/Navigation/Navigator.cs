/*
 * Routes navigation requests for feed items, passports and catalog services to the
 * INavigationObject<T> the MvvmCross container holds for that entity type, looking it up on each
 * call. The static Instance is the shared entry point, though the public constructor allows
 * others.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.OnlineCatalog;

namespace SolnoLor.Common.Navigation
{
	public class Navigator
	{
		public static readonly Navigator Instance = new Navigator();

		public Navigator()
		{
		}

		public async Task Navigate(FeedItemDecor item, Dictionary<string, string> pms = null)
		{
			await Mvx.Resolve<INavigationObject<FeedItemDecor>>().Navigate(item, pms);
		}

		public async Task NavigatePassport(Passport item, Dictionary<string, string> pms = null)
		{
			await Mvx.Resolve<INavigationObject<Passport>>().Navigate(item, pms);
		}

		public async Task NavigateService(Service item, Dictionary<string, string> pms = null)
		{
			await Mvx.Resolve<INavigationObject<Service>>().Navigate(item, pms);
		}
	}
}
