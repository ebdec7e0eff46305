/*
 * Drives the Fssp judicial debts informer card. With a data provider it subscribes to full and
 * short loads. Full loads pass the Fssp section to SetResponse, which decorates it into groups and
 * debts. Short loads set the lite status and the summary. CheckNotActive reports the card inactive
 * when the stored personal data has no birth date.
 */
using System;
using System.Threading.Tasks;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class JudicialInformerViewModel : InformerEntityViewModel
    {
        /// <summary>
        /// For a card that is loaded on its own rather than through the shared data provider.
        /// </summary>
        public JudicialInformerViewModel()
        {
        }

        public JudicialInformerViewModel(InformersDataProvider informersDataProvider)
            : base(informersDataProvider)
        {
            informersDataProvider.DataLoaded += DataLoaded;
            informersDataProvider.DataLoadedShort += DataLoadedShort;
        }

        private void DataLoaded(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformersCommonResponse> e)
        {
            var isDataFromCache = ((InformersDataProvider)sender)._isFromLocalCache;
            // Parsed as (last load failed and came from the local cache) or this response failed;
            // an error keeps the previous groups and debts.
            if (((InformersDataProvider)sender)._isLastHasError && isDataFromCache || e.HasError)
                Status = ServiceInformerStatus.Error;
            else
            {
                SetResponse(e.Data.Fssp);
                Status = ServiceInformerStatus.Ok;
            }
        }

        private void DataLoadedShort(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformerShortResponse> e)
        {
            if (e.HasError || e.Data != null && e.Data.HasError)
            {
                var error = e.HasError ? e.Error : e.Data.Error;
                // Code 6001 shows the card as empty and any other code as an error; e.Error is
                // used before e.Data.Error.
                StatusLite = error.Code.Equals("6001")
                    ? ServiceInformerStatus.Empty
                    : ServiceInformerStatus.Error;
                return;
            }

            // A null Data, Result or Fssp passes null on to HandleDataLoadedShort.
            HandleDataLoadedShort(e.Data?.Result?.Fssp);
        }

        #region Properties
        
        public override int SortIndex
        {
            get
            {
                // Example: a short result with Amount 75 and the reset flag off gives 4; otherwise
                // the result is 54.
                return ShortResult == null || ShortResult.Amount == 0 || Helpers.Settings.NeedResetInformersOrder
                           ? 54
                           : 4;
            }
        }

        public override bool IsVisible { get { return true; } }

        public override string Title { get { return StringResources.LawDebts; } }

        public override DebtType InformerType
        {
            get { return DebtType.Fssp; }
        }

        public InformerSection<global::SolnoLor.Entities.CustomServices.JudicalDebt> Response { get; protected set; }

        private bool _noBirthDate;
        public bool NoBirthDate
        {
            get { return _noBirthDate; }
            set
            {
                _noBirthDate = value;
                RaisePropertyChanged(() => NoBirthDate);
            }
        }


        #endregion

        #region Methods
        public override async Task<bool> CheckNotActive()
        {
            var auth = await ProfileComponent.GetPersonalData();

            // The flag is set through its property so bindings are notified, and the same value is
            // returned, so a missing birth date means inactive.
            NoBirthDate = !auth.BirthDate.HasValue;
            return NoBirthDate;
        }


        public void SetResponse(InformerSection<global::SolnoLor.Entities.CustomServices.JudicalDebt> response)
        {
            // A null section clears the card through ResetData; an exception from the decorator is
            // only traced, with Response already replaced but the old groups and debts left in
            // place.
            try
            {
                Response = response;
                if (Response != null)
                {
                    var decorator = new InformersFsspDecor(response);
                    _groups = decorator.Groups;
                    _debts = decorator.Debts;
                    RaisePropertyChanged(() => Debts);
                }
                else
                    ResetData();
            }
            catch (Exception)
            {
                MvvmCross.Platform.Mvx.Trace("Unable validate informer");
            }
        }
        #endregion
    }
}
