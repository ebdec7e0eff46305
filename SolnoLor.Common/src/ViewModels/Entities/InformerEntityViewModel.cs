/*
 * Keeps the state behind one debt informer tile for data binding: totals, a discount flag, debts,
 * groups and two statuses, each raising change notifications. Assigning ShortResult runs
 * UpdateTotalsFromShortResult, which sets HasDiscount, Total and OriginalTotal. Setting Total
 * stamps LastUpdate and derives StatusLite, Alert when positive and Ok otherwise, and StatusLite
 * in turn refreshes InfoString, Title and IsBusy. Loading goes through the InformersDataProvider
 * passed to the constructor. Subclasses supply visibility, sort index, title, debt type and the
 * not-active check, and CompareTo puts alerting informers first, then orders by debt type.
 */
using System;
using SolnoLor.Common.Interfaces;
using SolnoLor.Entities.Informers;
using SolnoLor.Utilities.Helpers;
using System.Threading.Tasks;
using System.Linq;
using SolnoLor.ContentProviders.Face;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Entities.Base;
using SolnoLor.Utilities.Interfaces;
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.Component;
using SolnoLor.SAL.Security;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Common.ViewModels.Entities
{
	public abstract class InformerEntityViewModel : MvxNavigatingObject, IInformerEntityViewModel
	{
        private DateTime? _discountDate;
        private double _total;
        private DateTime? _lastUpdate;
        private bool _hasDiscount;
        private double _originalTotal;

        protected List<IBaseDebtGroup> _groups;

        private InformerShortResult _shortResult;
        /// <summary>
        /// Starts two days in the past so the one-minute throttle in LoadInformer cannot skip the
        /// first load.
        /// </summary>
        public DateTime LastCheckTime { get; set; } = DateTime.Now.AddDays(-2);
        private ServiceInformerStatus _status = ServiceInformerStatus.None;
        private ServiceInformerStatus _statusLite = ServiceInformerStatus.None;
        protected List<IDebt> _debts = new List<IDebt>();
        /// <summary>
        /// Snapshot of the previous debt list, kept so TransportSelectedFlags can carry selection
        /// over to a newly assigned list.
        /// </summary>
        private IDebt[] _oldDebts;
        /// <summary>
        /// Only the second constructor assigns this; the parameterless one leaves it null.
        /// </summary>
        protected InformersDataProvider _informersDataProvider;
        /// <summary>
        /// When this returns true, LoadInformer sets Status to NotActive and skips its guarded data
        /// request.
        /// </summary>
        public abstract Task<bool> CheckNotActive();

        /// <summary>
        /// Whether the parameters the informer was loaded for changed since, which forces a reload;
        /// by default they never do.
        /// </summary>
        public virtual Task<bool> CheckParamsChanged()
        {
            return Task.FromResult(false);
        }

        protected readonly IMetrica _metrica;

        /// <summary>
        /// Resolves the profile component from the MvvmCross container.
        /// </summary>
        public InformerEntityViewModel()
        {
            ProfileComponent = Mvx.Resolve<IProfileComponent>();
        }

        public InformerEntityViewModel(InformersDataProvider informersDataProvider)
        {
            ProfileComponent = Mvx.Resolve<IProfileComponent>();

            _informersDataProvider = informersDataProvider;
        }


        /// <summary>
        /// HasDiscount is true only when OriginalAmount is a number and differs from Amount: Amount
        /// 500 with OriginalAmount 1000 gives HasDiscount true, Total 500 and an OriginalTotal of
        /// 1000. A NaN original gives false, and OriginalTotal then reads back as Total. A null
        /// result clears everything, and Total 0 drives StatusLite to Ok.
        /// </summary>
        protected void UpdateTotalsFromShortResult()
        {
            if(ShortResult != null)
            {
                HasDiscount = !double.IsNaN(ShortResult.OriginalAmount) && ShortResult.Amount != ShortResult.OriginalAmount;
                Total = ShortResult.Amount;
                OriginalTotal = ShortResult.OriginalAmount;
            }
            else
            {
                HasDiscount = false;
                Total = 0;
                OriginalTotal = 0;
            }
        }
        /// <summary>
        /// The setter recomputes the totals before announcing its own change, so bindings see
        /// matching totals when ShortResult updates.
        /// </summary>
        public InformerShortResult ShortResult 
            { 
                get => _shortResult;
                protected set
            {
                    _shortResult = value;
                    UpdateTotalsFromShortResult();
                    RaisePropertyChanged(() => ShortResult);
                }
        }

        protected IProfileComponent ProfileComponent { get; set; }

        public abstract bool IsVisible { get; }
        public abstract int SortIndex { get; }

        /// <summary>
        /// Logs a metric event with the lower-cased type name, sets Status to Loading, then
        /// navigates to DebtsViewModel with the filter "All" or the informer's type name; nothing
        /// is awaited.
        /// </summary>
        public virtual async void InformerSelect(bool withFilter = true)
        {
            Mvx.Resolve<IMetrica>().ReportEvent(string.Format(MetrikaEvents.Params.NavigatedByDebtsType, InformerType.ToString().ToLower()));
            Status = ServiceInformerStatus.Loading;
            if(!withFilter)
            {
                ShowViewModel<DebtsViewModel>(new { filter = "All" });
            }
            else
            {
                ShowViewModel<DebtsViewModel>(new { filter = InformerType.ToString() });
            }

        }


        /// <summary>
        /// Derived from StatusLite, not Status; the StatusLite setter raises its change
        /// notification.
        /// </summary>
        public bool IsBusy => StatusLite == ServiceInformerStatus.Loading || StatusLite == ServiceInformerStatus.InitLoading;
        /// <summary>
        /// Switching to NotActive also clears HasDiscount, so an inactive informer never shows a
        /// discount.
        /// </summary>
        public virtual ServiceInformerStatus Status 
        { 
            get => _status;
            set
            {
                _status = value;

                if (_status == ServiceInformerStatus.NotActive)
                    HasDiscount = false;

                RaisePropertyChanged(() => Status);
            }
        }
        /// <summary>
        /// Also notifies InfoString, Title and IsBusy, because those values are read from
        /// StatusLite.
        /// </summary>
        public virtual ServiceInformerStatus StatusLite
        {
            get => _statusLite;
            set
            {
                _statusLite = value;
                if (_statusLite == ServiceInformerStatus.NotActive)
                    HasDiscount = false;

                RaisePropertyChanged(() => StatusLite);
                RaisePropertyChanged(() => InfoString);
                RaisePropertyChanged(() => Title);
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Fixed value per type: OrderPayments gives 30 only when Total differs from OriginalTotal,
        /// which, through the OriginalTotal getter, requires HasDiscount. Gibdd gives 50, and every
        /// other type gives 0.
        /// </summary>
        public double DiscountConst 
        {
            get
            {
                switch (InformerType)
                {
                    case DebtType.OrderPayments:
                        return Total == OriginalTotal ? 0 : 30;

                    case DebtType.Gibdd:
                        return 50;
                }

                return 0;
            }
        }

        public abstract string Title { get; }

        /// <summary>
        /// For NotActive, the text is chosen by type, and types without their own text get an empty
        /// string. Alert shows Total formatted with the ruble sign. Loading, None and other
        /// statuses give an empty string.
        /// </summary>
        public virtual string InfoString
        {
            get
            {
                switch (StatusLite)
                {
                    case ServiceInformerStatus.NotActive:
                        switch (InformerType)
                        {
                            case DebtType.Gibdd:
                                return StringResources.Informers_GibddNotActive;
                            case DebtType.Zendatra:
                                return StringResources.Informers_TaxNotActive;
                            case DebtType.Fssp:
                                return StringResources.Informers_FsspNotActive;
                            default:
                                return string.Empty;
                        }
                    case ServiceInformerStatus.Ok:
                        return StringResources.Informers_NotFound;

                    case ServiceInformerStatus.Alert:
                        return $"{TextHelper.SumToStringFrendly(Total, false)} ₽";

                    case ServiceInformerStatus.Error:
                        return StringResources.Error;

                    default:
                        return string.Empty;
                }
            }
        }

        public virtual bool HasDiscount 
        { 
            get => _hasDiscount;
            set 
            {
                _hasDiscount = value;
                RaisePropertyChanged(() => HasDiscount);
            }
        }

        /// <summary>
        /// Every assignment, even of the same value, restamps LastUpdate and recomputes StatusLite,
        /// so assigning 0 turns a NotActive or Loading StatusLite into Ok. Callers that need
        /// NotActive must set it after Total.
        /// </summary>
        public double Total 
        { 
            get => _total; 
            set
            {
                _total = value;
                LastUpdate = DateTime.Now;

                StatusLite = _total > 0 ? ServiceInformerStatus.Alert : ServiceInformerStatus.Ok;

                RaisePropertyChanged(() => Total);
                RaisePropertyChanged(() => Status);
                RaisePropertyChanged(() => InfoString);
            }
        }

        /// <summary>
        /// Returns the stored value only while HasDiscount is true; otherwise it mirrors Total, so
        /// HasDiscount must be set before this is read.
        /// </summary>
        public double OriginalTotal
        {
            get => HasDiscount ? _originalTotal : Total;
            set
            {
                _originalTotal = value;
                RaisePropertyChanged(() => OriginalTotal);
            }
        }

        public DateTime? DiscountDate 
        { 
            get => _discountDate;
            set
            {
                _discountDate = value;
                RaisePropertyChanged(() => DiscountDate);
            }
        }

        public DateTime? LastUpdate 
        { 
            get => _lastUpdate; 
            set
            {
                _lastUpdate = value;
                RaisePropertyChanged(() => LastUpdate);
            }
        }


        public List<IDebt> Debts 
        { 
            get=>_debts;
            set
            {
                _debts = value;
                RaisePropertyChanged(() => Debts);
            }
        }
        public List<IBaseDebtGroup> Groups 
        {
            get => _groups;
            set
            {
                _groups = value;
                RaisePropertyChanged(() => Groups);
            }
        }
        public abstract DebtType InformerType { get; }

        /// <summary>
        /// Compares on Status, not StatusLite. Example: this Alert and other Ok returns -1, so this
        /// sorts first. When both or neither alert, the DebtType enum values decide, and equal
        /// types return 0.
        /// </summary>
        public int CompareTo(IInformerEntityViewModel other)
        {
            var thisAlert = Status == ServiceInformerStatus.Alert;
            var otherAlert = other.Status == ServiceInformerStatus.Alert;

            if (thisAlert == otherAlert)
            {
                if (InformerType != other.InformerType)
                    return InformerType > other.InformerType ? 1 : -1;
                else
                    return 0;
            }
            else if (!thisAlert)

                return 1;
            else
                return -1;
        }

        public event EventHandler<InformerStatusEventArgs> InformerStatusChanged;


        /// <summary>
        /// A None or InitLoading status becomes Loading first, and the guarded block is skipped
        /// when Status is already Loading on entry. An Error status is cleared to Loading with
        /// zeroed totals before retrying; otherwise a call within one minute of LastCheckTime
        /// returns early. Any exception sets Error.
        /// </summary>
        private async Task LoadInformer<TRequestType>(
            bool withMetricaLog)
            where TRequestType : InformerBaseResponse, new()
        {
            if (Status != ServiceInformerStatus.Loading || Status == ServiceInformerStatus.Error)
            {
                if (Status == ServiceInformerStatus.None || Status == ServiceInformerStatus.InitLoading)
                    Status = ServiceInformerStatus.Loading;
                try
                {
                    if (await CheckNotActive())
                    {
                        Status = ServiceInformerStatus.NotActive;
                    }
                    else
                    {
                        if (Status == ServiceInformerStatus.Error)
                            ClearAndSetInformerStatus(ServiceInformerStatus.Loading, false);
                        else if ((DateTime.Now - LastCheckTime) < TimeSpan.FromMinutes(1))
                            return;

                        await _informersDataProvider.LoadData();
                    }
                }
                catch (Exception ex)
                {
                    Status = ServiceInformerStatus.Error;
                }
            }

            // Reached whenever the one-minute early return is not taken, including when the
            // guarded block was skipped or ended in NotActive or Error.
            await _informersDataProvider.LoadData();
        }

        /// <summary>
        /// A null result is treated as an inactive service. ShortResult is cleared first, because
        /// clearing it sets Total to 0, which turns StatusLite to Ok; NotActive is set after it.
        /// </summary>
        protected void HandleDataLoadedShort(InformerShortResult shortResult)
        {
            if (shortResult != null)
            {
                ShortResult = shortResult;
                StatusLite = shortResult.Total != 0 ? ServiceInformerStatus.Alert : ServiceInformerStatus.Ok;
            }
            else
            {
                ShortResult = null;
                StatusLite = ServiceInformerStatus.NotActive;
            }
        }

        /// <summary>
        /// Setting Total to 0 also turns StatusLite to Ok as a side effect. A Loading status is
        /// never reported, because ReportInformerStatusToMetrica ignores it.
        /// </summary>
        public void ClearAndSetInformerStatus(ServiceInformerStatus status, bool withMetricaLog)
        {
            HasDiscount = false;
            Total = 0;
            Status = status;
            if(withMetricaLog)
                ReportInformerStatusToMetrica(InformerType, status);
        }

        /// <summary>
        /// Debts are matched by BillId: each previously selected debt marks the first new debt with
        /// the same BillId. Flags are only set, never cleared. On the first call there is no
        /// snapshot, so the list is only recorded for the next call.
        /// </summary>
        private void TransportSelectedFlags()
        {
            if(_debts != null)
            {
                if (_oldDebts != null)
                {
                    foreach (var oldDebt in _oldDebts)
                    {
                        if (oldDebt.IsSelected)
                        {
                            var newDebt = _debts.FirstOrDefault(x => x.BillId == oldDebt.BillId);
                            if (newDebt != null)
                                newDebt.IsSelected = true;
                        }
                    }
                }

                _oldDebts = _debts.ToArray();
            }

        }

        /// <summary>
        /// Total = 0 leaves StatusLite at Ok. With HasDiscount false, OriginalTotal reads back as
        /// Total whatever is stored.
        /// </summary>
        protected void ResetData()
        {
            Debts = new List<IDebt>();
            HasDiscount = false;
            Total = 0;
            OriginalTotal = 0;
            Groups = new List<IBaseDebtGroup>();
        }

        /// <summary>
        /// Ok and Alert both count as success. Any other status except Loading and NotActive, such
        /// as Error, None or InitLoading, reports the error event. Types other than the three
        /// listed report nothing.
        /// </summary>
        private void ReportInformerStatusToMetrica(DebtType informerType, ServiceInformerStatus status)
        {
            if (status == ServiceInformerStatus.Loading)
                return;

            var ok = status == ServiceInformerStatus.Ok || status == ServiceInformerStatus.Alert;
            var notActive = status == ServiceInformerStatus.NotActive;

            switch (informerType)
            {
                case DebtType.Gibdd:
                    _metrica.ReportEvent(ok ? MetrikaEvents.InfFineShowOk : notActive ? MetrikaEvents.InfFineShowNo : MetrikaEvents.InfFineShowError);
                    break;
                case DebtType.Zendatra:
                    _metrica.ReportEvent(ok ? MetrikaEvents.InfTaxShowOk : notActive ? MetrikaEvents.InfTaxShowNo : MetrikaEvents.InfTaxShowError);
                    break;
                case DebtType.Fssp:
                    _metrica.ReportEvent(ok ? MetrikaEvents.InfLawShowOk : notActive ? MetrikaEvents.InfLawShowNo : MetrikaEvents.InfLawShowError);
                    break;
            }

        }
    }
}
