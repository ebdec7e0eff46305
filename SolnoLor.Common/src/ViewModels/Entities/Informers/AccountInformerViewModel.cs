/*
 * Keeps the bill informer card in step with the shared informers data provider. The constructor
 * subscribes to the provider's full and short load events. Full loads pass the Account section
 * through SetResponse, which decorates it into groups and debts. Short loads set the lite status,
 * pass the summary to HandleDataLoadedShort and decide visibility. The card stays hidden until a
 * short load brings an Account summary whose Total is nonzero.
 */
using System;
using System.Threading.Tasks;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class AccountInformerViewModel : InformerEntityViewModel
    {
        private bool _isVisible = true;

        public AccountInformerViewModel(InformersDataProvider informersDataProvider) : base(informersDataProvider)
        {
            informersDataProvider.DataLoaded += DataLoaded;
            informersDataProvider.DataLoadedShort += DataLoadedShort;
            // Overrides the true initializer, so the card is hidden from construction until
            // DataLoadedShort finds a nonzero total.
            _isVisible = false;
        }

        private InformerSection<global::SolnoLor.Entities.CustomServices.AccountDebt> _response;
        public InformerSection<global::SolnoLor.Entities.CustomServices.AccountDebt> Response
        {
            get { return _response; }
            protected set { _response = value; }
        }

        private void DataLoaded(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformersCommonResponse> e)
        {
            var isDataFromCache = ((InformersDataProvider)sender)._isFromLocalCache;
            // && binds tighter than ||, so this reads as (last load failed and the data came from
            // the local cache) or this response failed; either way SetResponse is skipped and the
            // previous groups stay as they are.
            if (((InformersDataProvider)sender)._isLastHasError && isDataFromCache || e.HasError)
                Status = ServiceInformerStatus.Error;
            else
            {
                SetResponse(e.Data.Account);
                Status = ServiceInformerStatus.Ok;
            }
        }

        private void DataLoadedShort(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformerShortResponse> e)
        {
            // Reset on every short load, so an error or a missing Account summary leaves the card
            // hidden.
            _isVisible = false;
            if (e.HasError || e.Data != null && e.Data.HasError)
            {
                var error = e.HasError ? e.Error : e.Data.Error;
                // Code 6001 is shown as an empty card and any other code as an error; e.Error
                // takes precedence over e.Data.Error when both are set.
                StatusLite = error.Code.Equals("6001")
                                 ? ServiceInformerStatus.Empty
                                 : ServiceInformerStatus.Error;
                return;
            }

            HandleDataLoadedShort(e.Data?.Result?.Account);

            if (e.Data?.Result?.Account != null)
                _isVisible = e.Data.Result.Account.Total != 0;
        }

        #region Properties

        public override async Task<bool> CheckNotActive()
        {
            return false;
        }

        public override string Title { get { return StringResources.Invoices; } }

        public override int SortIndex
        {
            // Example: a short result with Amount 120 and the reset flag off gives 5; a missing
            // short result, Amount 0 or the reset flag set gives 55.
            get { return ShortResult == null || ShortResult.Amount == 0 || Helpers.Settings.NeedResetInformersOrder ? 55 : 5; }
        }

        public override bool IsVisible
        {
            get { return _isVisible; }
        }

        public void SetResponse(InformerSection<global::SolnoLor.Entities.CustomServices.AccountDebt> response)
        {
            // A null section clears the card through ResetData; an exception from the decorator is
            // only traced, leaving Response already replaced while groups and debts keep their
            // earlier values.
            try
            {
                Response = response;
                if (Response != null)
                {
                    var decorator = new InformersAccountDecor(response);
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

        public override DebtType InformerType
        {
            get { return DebtType.Bill; }
        }
    }
}
