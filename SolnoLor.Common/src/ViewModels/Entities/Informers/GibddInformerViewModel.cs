/*
 * Drives the Gibdd fines informer card. With a data provider it subscribes to full and short
 * loads. Full loads pass the GibddFine section to SetResponse, which decorates it into groups and
 * debts and splits the fines into white-listed and other lists, each grouped by car number. Short
 * loads set the lite status and the summary. CheckNotActive reads the stored profile to decide its
 * result, setting NoDrivingLicense and NoCars along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Informers;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Extensions;
using GibddFine = SolnoLor.Entities.CustomServices.GibddFine;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class GibddInformerViewModel : InformerEntityViewModel<GibddFinesInformerResult>
    {
        /// <summary>
        /// For a card that is loaded on its own rather than through the shared data provider.
        /// </summary>
        public GibddInformerViewModel()
        {
        }

        public GibddInformerViewModel(InformersDataProvider informersDataProvider) : base(informersDataProvider)
        {
            informersDataProvider.DataLoaded += DataLoaded;
            informersDataProvider.DataLoadedShort += DataLoadedShort;
        }

        private void DataLoaded(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformersCommonResponse> e)
        {
            var isDataFromCache = ((InformersDataProvider)sender)._isFromLocalCache;
            // Parsed as (last load failed and came from the local cache) or this response failed;
            // on error the previous section and fine groups stay as they are.
            if (((InformersDataProvider)sender)._isLastHasError && isDataFromCache || e.HasError)
                Status = ServiceInformerStatus.Error;
            else
            {
                SetResponse(e.Data.GibddFine);
                Status = ServiceInformerStatus.Ok;
            }
        }

        private void DataLoadedShort(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformerShortResponse> e)
        {
            if (e.HasError || e.Data != null && e.Data.HasError)
            {
                var error = e.HasError ? e.Error : e.Data.Error;
                // Code 6001 maps to an empty card and any other code to an error; e.Error takes
                // precedence over e.Data.Error.
                StatusLite = error.Code.Equals("6001")
                    ? ServiceInformerStatus.Empty
                    : ServiceInformerStatus.Error;
                return;
            }

            // A null Data, Result or Fine passes null on; visibility is not changed here, since
            // IsVisible is always true.
            HandleDataLoadedShort(e.Data?.Result?.Fine);
        }

        #region Props

        private bool _drivingLicenceNotSpecified;
        private bool _carsNotSpecified;
        private InformerSection<GibddFine> _response;

        public InformerSection<GibddFine> Section
        {
            get { return _response; }
            protected set { _response = value; }
        }

        /// <summary>
        /// Set only by the first SetResponse overload; Section holds the decorated source of the
        /// groups and fine lists.
        /// </summary>
        public override GibddFinesInformerResult Response { get; protected set; }

        /// <summary>
        /// Visible fines not selected by the white list, one group per car number.
        /// </summary>
        public List<IGrouping<string, GibddFineDecor>> FinesGroups { get; protected set; } = new List<IGrouping<string, GibddFineDecor>>();

        /// <summary>
        /// Fines selected by the white list, one group per car number.
        /// </summary>
        public List<IGrouping<string, GibddFineDecor>> RegionalFinesGroups { get; protected set; } = new List<IGrouping<string, GibddFineDecor>>();

        #endregion

        public override string Title
        {
            get { return StringResources.Gibdd_AutofinesInformer; }
        }

        public override int SortIndex
        {
            get
            {
                // Example: a short result with Amount 300 and the reset flag off gives 2; a
                // missing short result, a zero amount or the flag set gives 52.
                return ShortResult == null || ShortResult.Amount == 0 || Helpers.Settings.NeedResetInformersOrder
                           ? 52
                           : 2;
            }
        }

        public override bool IsVisible { get { return true; } }

        public bool NoDrivingLicense
        {
            get { return _drivingLicenceNotSpecified; }
            set
            {
                _drivingLicenceNotSpecified = value;
                RaisePropertyChanged(() => NoDrivingLicense);
            }
        }

        public bool NoCars
        {
            get { return _carsNotSpecified; }
            set
            {
                _carsNotSpecified = value;
                RaisePropertyChanged(() => NoCars);
            }
        }

        public override DebtType InformerType
        {
            get
            {
                return DebtType.Gibdd;
            }
        }

        public override async Task<bool> CheckNotActive()
        {
            // The three profile loads run one after another, and the setters below raise change
            // notifications for both warning flags before the result is returned.
            var drivingLicence = await ProfileComponent.LoadDriverLicence();
            var cars = await ProfileComponent.LoadCarsInfo();

            var auth = await ProfileComponent.GetPersonalData();

            NoDrivingLicense = !drivingLicence.HasValue();
            NoCars = cars.IsNullOrEmpty();

            if (auth.IsLiteProfile)
            {
                // The condition reduces to NoCars, so a lite profile is inactive exactly when no
                // cars are stored, whatever the licence state; a full profile always gives false.
                if ((NoDrivingLicense && NoCars) || NoCars)
                    return true;
            } 
            return false;
        }

        #region Methods

        /// <summary>
        /// Only stores the typed result; unlike the section overload it builds no groups and raises
        /// no notification.
        /// </summary>
        public override void SetResponse(GibddFinesInformerResult response)
        {
            Response = response;
        }

        public void SetResponse(InformerSection<GibddFine> response)
        {
            try
            {
                Section = response;
                if (Section != null)
                {
                    var decorator = new InformersFineDecor(response);
                    _groups = decorator.Groups;
                    _debts = decorator.Debts;
                    var fines = _debts.OfType<GibddFineDecor>().ToList();
                    // A null car number is grouped under an empty key, so fines without a car
                    // still form one group. Example: three non-white-listed fines for cars A, A
                    // and null give two groups, A with two fines and one with the empty key.
                    FinesGroups = fines.Where(x => !x.SelectedByWhiteList).GroupBy(x => x.CarNumber ?? string.Empty).Select(ToFinesGroup).ToList();
                    RegionalFinesGroups = fines.Where(x => x.SelectedByWhiteList).GroupBy(x => x.CarNumber ?? string.Empty).Select(ToFinesGroup).ToList();
                    // Only Debts is announced; FinesGroups and RegionalFinesGroups are
                    // auto-properties whose setters raise nothing.
                    RaisePropertyChanged(() => Debts);
                }
                else
                    ResetData();
            }
            catch (Exception)
            {
                // The exception is only traced; Section is already replaced, while the lists set
                // before the failure keep their new values and the rest keep their earlier ones.
                MvvmCross.Platform.Mvx.Trace("Unable validate informer");
            }
        }

        /// <summary>
        /// One car's fines as the group the debts list shows, titled by the car number.
        /// </summary>
        private static IGrouping<string, GibddFineDecor> ToFinesGroup(IGrouping<string, GibddFineDecor> fines)
        {
            // LinkedParams repeats the car number as GibddFinesFormParams, so whoever receives the
            // group gets the car number both as its key and as form parameters.
            var group = new FinesGroup { Key = fines.Key, LinkedParams = new global::SolnoLor.Entities.CustomServices.GibddFinesFormParams { CarNumber = fines.Key } };
            group.AddRange(fines);
            return group;
        }
        #endregion
    }
}
