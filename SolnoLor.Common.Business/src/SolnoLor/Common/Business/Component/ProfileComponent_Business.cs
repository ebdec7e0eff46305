/*
 * Business override of profile loading that lists the vehicles of the current user's organization.
 * It makes one provider request and maps each element to a Car with a 1-based index. It returns
 * null when the request fails.
 */
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Component;
using System.Threading.Tasks;
using SolnoLor.Entities.CustomServices;
using System.Collections.Generic;
using SolnoLor.Common.Messages;
using MvvmCross.Platform;

namespace SolnoLor.Common.Business.Component
{
	public class ProfileComponent_Business : ProfileComponent
	{
		public ProfileComponent_Business(ICommonObjectsService commonObjectsService, IProfileContentProvider profileContentProvider, IMvxMessenger mvxMessenger) : base(commonObjectsService, profileContentProvider, mvxMessenger)
		{
		}

		public async override Task<List<Car>> LoadCarsInfo()
		{
			// Fixed request arguments; only what this single request returns is loaded.
			var r = 1;
			var count = 30;


			var result = await _profileContentProvider.GetVehiclesOrg(Helpers.Settings.UserOrganization.Oid, r, count);
			// A null response, null data or an error flag all give null, unlike a successful
			// response with no elements, which gives an empty list.
			if (result == null || result.Data == null || result.Data.HasError)
				return null;

			var cars = new List<Car>();

			foreach (var card in result.Data.Elements) 
			{
				cars.Add(new Car 
					{
					Index = cars.Count+1,
					Number = card.NumberPlate,
					RegNumber =  card.RegCertificate !=null ? card.RegCertificate.Series+card.RegCertificate.Number : string.Empty
					});
			}

			return cars;
		}
	}
}
