/*
 * Loads and shows the details of one traffic fine. Init stores the identifiers, and each
 * activation fetches the details, starts the photo download and geocodes the offense address.
 * PhotoVisible depends on the injected PhotoContainer's loading state, so this class listens to
 * its PropertyChanged from construction and on activation, and stops listening on deactivation.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using MvvmCross.Plugins.Location;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Geps
{
	public class GepsGibddFineDetailsViewModel :  BusyCapableViewModel
	{
		#region Attributes
		IInformersContentProvider _informersContentProvider;
		
		string _uin;
		string _md5;
		
		GibddDetailsContent _gibddDetailsContent;
		
		ObservableCollection<MvxCoordinates> _coordinates;
		bool _addressGeocoded;
		
		IYandexContentProvider _yandexContentProvider;
		#endregion

		#region Properties
		public override string PageTitle => StringResources.PaymentDetails_ViolationInfo;
		public string ArticleName { get; set; }
		public PhotoContainer PhotoContainer { get; }

		public GibddDetailsContent GibddDetailsContent
		{
			get { return _gibddDetailsContent; }
			set
			{
				_gibddDetailsContent = value;
				RaisePropertyChanged(() => GibddDetailsContent);
			}
		}

		/// <summary>
		/// LoadAttachments needs the department code and car number as well as md5 and uin, so both
		/// must be non-empty.
		/// </summary>
		public bool CanLoadPhoto =>
			GibddDetailsContent != null &&
			GibddDetailsContent.HasPhoto &&
			GibddDetailsContent.DeptCode.HasValue() &&
			GibddDetailsContent.CarNumber.HasValue();

		/// <summary>
		/// No setter raises a change for this value; PhotoContainerOnPropertyChanged raises it when
		/// loading finishes or fails.
		/// </summary>
		public bool PhotoVisible => CanLoadPhoto && PhotoContainer.Attachments != null &&
		                            PhotoContainer.Attachments.Any() && 
		                            !PhotoContainer.LoadingError;
		
		public bool AddressGeocoded
		{
			get { return _addressGeocoded; }
			set
			{
				_addressGeocoded = value;
				RaisePropertyChanged(() => AddressGeocoded);
			}
		}

		public ObservableCollection<MvxCoordinates> Coordinates
		{
			get { return _coordinates; }
			set
			{
				_coordinates = value;
				RaisePropertyChanged(() => Coordinates);
			}
		}
		#endregion

		public GepsGibddFineDetailsViewModel(IInformersContentProvider informersContentProvider, IYandexContentProvider yandexContentProvider, PhotoContainer photoContainer)
		{
			_informersContentProvider = informersContentProvider;
			_yandexContentProvider = yandexContentProvider;
			PhotoContainer = photoContainer;
			// Clearing attachments keeps PhotoVisible false until this fine's photos arrive.
			PhotoContainer.Attachments = null;
			
			PhotoContainer.PropertyChanged += PhotoContainerOnPropertyChanged;
		}

		public void Init(string uin, string md5, string articleName)
		{
			_uin = uin;
			_md5 = md5;
			ArticleName = articleName;
		}

		public override async void Activated()
		{
			base.Activated();

			// Removing the handler first keeps it attached only once, since the constructor
			// already subscribed and Activated can run many times.
			PhotoContainer.PropertyChanged -= PhotoContainerOnPropertyChanged;
			PhotoContainer.PropertyChanged += PhotoContainerOnPropertyChanged;

			// If either identifier is empty, nothing is requested and the page stays empty.
			if (_uin.HasValue() && _md5.HasValue())
			{
				ShowIndicator(StringResources.Loading);
				var response = await _informersContentProvider.GetGibddDetails(_uin, _md5);
				HideIndicator();

				// A failed response check runs the callback, which closes this view model.
				if (CheckServiceResponse(response, () => {Close(this);}))
				{
					GibddDetailsContent = response.Data.Content;

					// Attachments already shown from an earlier activation are not downloaded
					// again.
					if (!PhotoVisible && CanLoadPhoto)
					{
						PhotoContainer.LoadAttachments(_md5, _uin, GibddDetailsContent.CarNumber, GibddDetailsContent.DeptCode);
					}

					TryGetLocation();
					DataLoaded();
				}
			}
		}

		public override void Deactivated()
		{
			base.Deactivated();

			if (PhotoContainer != null)
			{
				PhotoContainer.PropertyChanged -= PhotoContainerOnPropertyChanged;
			}
		}
		
		void PhotoContainerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only these two names trigger a refresh; other PhotoContainer changes are ignored.
			if (e.PropertyName == "LoadingError" || e.PropertyName == "IsLoading")
			{
				RaisePropertyChanged(() => PhotoVisible);
			}
		}
		
		async void TryGetLocation()
		{
			if (GibddDetailsContent != null &&
			    GibddDetailsContent.Offense.HasValue() &&
			    AddressGeocoded == false)
			{
				ShowIndicator(StringResources.Loading);
				
				var response = await _yandexContentProvider.GeocodeAddressString(GibddDetailsContent.Offense);
				var coordinatesList = MapCoordinatesHelper.ConvertYandexGeocodeResponse(response);
				// A null conversion leaves Coordinates unchanged. AddressGeocoded becomes true
				// only for a non-empty collection, so an empty lookup is retried on the next
				// activation.
				if (coordinatesList != null)
				{
					Coordinates = coordinatesList.ToObservableCollection();
				}
				
				HideIndicator();
				// Raised here as well so the view refreshes even when the setter was not called.
				RaisePropertyChanged(() => Coordinates);

				AddressGeocoded = Coordinates != null && Coordinates.Any();
			}
		}
	}
}
