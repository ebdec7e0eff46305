/*
 * Keeps the app's debt informer view models, one per DebtType, and drives their loading.
 * CreateInformers fills the collection once per user. It adds only the types that are missing, and
 * it clears old data when the stored user oid changes. The typed properties then look informers up
 * by type. RefreshStates and TryRefreshPrimaryData pass the shared load to one
 * InformersDataProvider, which every informer except Uin receives. LoadInformer and UpdateInformer
 * fetch single informers through the content provider, count each ended load with Updated and
 * raise DataLoaded, while SetNeedForceUpdate makes the next primary load skip cached answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SolnoLor.Common.Component;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities;
using SolnoLor.Entities.Informers;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;

namespace SolnoLor.Common.ViewModels.Informers
{
    public class InformersContainer : MvxNotifyPropertyChanged
    {
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IPaymentContentProvider _paymentContentProvider;
        private readonly IProfileContentProvider _profileContentProvider;
        private List<Payment> _payments;
        /// <summary>
        /// Oid of the user the informers were created for; CreateInformers compares it with
        /// Settings.ValnozoOid to decide whether old data must be cleared.
        /// </summary>
        protected string _userOid;
        protected IInformersContentProvider _informersContentProvider;
        private bool _isUpdateFailed;
        /// <summary>
        /// Number of informer loads ended since the last RefreshStates, successful or not;
        /// RefreshStates sets it back to zero.
        /// </summary>
        protected int _updatedInformersCount;
        /// <summary>
        /// Cancelled and dropped at the start of each RefreshStates round.
        /// </summary>
        protected Timer _updateFailedNotificationTimer;
        private IProfileComponent _profileComponent;
        /// <summary>
        /// Set back to null by ClearInformersState.
        /// </summary>
        private DateTime? _orderPaymentsLastCheckTime;
        /// <summary>
        /// Set by SetNeedForceUpdate, passed to LoadData by TryRefreshPrimaryData, and cleared only
        /// after RefreshStates completes its shared load without an exception.
        /// </summary>
        private bool _needForceUpdate;
        /// <summary>
        /// Created once per container and handed to every informer made in CreateInformers except
        /// Uin, so they all share this one provider instance.
        /// </summary>
        protected readonly InformersDataProvider _informersDataProvider;
        private List<IBaseDebtGroup> _allGroups;

        public event EventHandler<InformerStatusEventArgs> InformerStatusChanged;

        protected ObservableCollection<IInformerEntityViewModel> _informers =
            new ObservableCollection<IInformerEntityViewModel>();

        /// <summary>
        /// Loads of the current refresh round by debt type; each load removes its own entry when it
        /// ends. The semaphore lets one round run at a time.
        /// </summary>
        protected Dictionary<DebtType, Task> _tasks = new Dictionary<DebtType, Task>();
        /// <summary>
        /// Initial and maximum count are both 1; IsDebtTypeLoading reads a CurrentCount of 0 as a
        /// round being in progress.
        /// </summary>
        protected readonly System.Threading.SemaphoreSlim _updateSemaphore = new System.Threading.SemaphoreSlim(1, 1);
        protected readonly SolnoLor.Utilities.Interfaces.IMetrica _metrica;
        /// <summary>
        /// Resolves its services from the Mvx container, so they must be registered before a
        /// container is constructed.
        /// </summary>
        public InformersContainer()
        {
            _informersContentProvider = Mvx.Resolve<IInformersContentProvider>();
            _commonObjectsService = Mvx.Resolve<ICommonObjectsService>();
            _profileContentProvider = Mvx.Resolve<IProfileContentProvider>();
            _paymentContentProvider = Mvx.Resolve<IPaymentContentProvider>();
            _profileComponent = Mvx.Resolve<IProfileComponent>();
            _informersDataProvider = new InformersDataProvider();
            _metrica = Mvx.Resolve<SolnoLor.Utilities.Interfaces.IMetrica>();
        }

        public ObservableCollection<IInformerEntityViewModel> Informers
        {
            get
            {
                // Filtered and sorted on each read: hidden informers are left out and the rest are
                // ordered by SortIndex. After _informers changes, RaisePropertyChanged is what
                // makes bindings read the list again.
                return
                    _informers.Where(x => x.IsVisible)
                              .OrderBy(x => x.SortIndex)
                              .ToObservableCollection();
            }
            set
            {
                // The assigned collection becomes the backing store with hidden items included;
                // the getter still filters it on each read.
                _informers = value;
                RaisePropertyChanged(() => Informers);
            }
        }

        /// <summary>
        /// ШтрафыГИБДД
        /// </summary>
        public GibddInformerViewModel Gibdd
        {
            get
            {
                // Found by type on each read; null until CreateInformers has added this type, or
                // if the informer of that type is a different class.
                return GetInformerByType(DebtType.Gibdd) as GibddInformerViewModel;
            }
        }

        /// <summary>
        /// Налоги
        /// </summary>
        public TaxInformerViewModel Tax
        {
            get
            {
                return GetInformerByType(DebtType.Zendatra) as TaxInformerViewModel;
            }
        }

        /// <summary>
        /// Задолженности
        /// </summary>
        public JudicialInformerViewModel Judicial
        {
            get
            {
                return GetInformerByType(DebtType.Fssp) as JudicialInformerViewModel;
            }
        }

        /// <summary>
        /// Null until CreateInformers has added the OrderPayments informer.
        /// </summary>
        public OrderPaymentsInformerViewModel OrderPayments
        {
            get
            {
                return GetInformerByType(DebtType.OrderPayments) as OrderPaymentsInformerViewModel;
            }
        }

        /// <summary>
        /// Жкх
        /// </summary>
        public AccountInformerViewModel Accounts
        {
            get
            {
                return GetInformerByType(DebtType.Bill) as AccountInformerViewModel;
            }
        }

        private List<IBaseDebtGroup> AllGroups
        {
            get { return _allGroups; }
        }

        public Error Error { get; set; }

        public InformerResultContainer Result { get; set; }

        public InformerSettings InformerSettings { get; set; }

        /// <summary>
        /// Updated turns this true when any load fails, and only the start of RefreshStates turns
        /// it back to false, so one failure marks the whole round.
        /// </summary>
        public bool IsUpdateFailed
        {
            get { return _isUpdateFailed; }
            set
            {
                _isUpdateFailed = value;
                RaisePropertyChanged(() => IsUpdateFailed);
            }
        }

        /// <summary>
        /// Raised with the informer's type by InvokeDataLoaded after every LoadInformer and after
        /// each successful UpdateInformer.
        /// </summary>
        public event EventHandler<DebtType> DataLoaded;
        public event EventHandler PaymentsLoaded;
        /// <summary>
        /// Raised after RefreshStates finishes its shared load, or by a derived container through
        /// RefreshCompletedAction.
        /// </summary>
        public event EventHandler RefreshCompleted;

        public void ClearInformersState()
        {
            foreach (var informerEntityViewModel in _informers)
            {
                // The Uin informer keeps its status; every other informer shows Loading until new
                // data arrives.
                if (informerEntityViewModel.InformerType != DebtType.Uin)
                {
                    informerEntityViewModel.StatusLite = ServiceInformerStatus.Loading;
                }
            }

            Informers.Clear();

            // CreateInformers calls this when the user oid changes, so these values from the
            // previous user are dropped.
            InformerSettings = null;
            Result = null;
            Error = null;
            _orderPaymentsLastCheckTime = null;
            RaisePropertyChanged(() => Informers);
        }

        /// <summary>
        /// Returns the first informer of the type, or null when the type is null or no informer
        /// matches.
        /// </summary>
        public virtual IInformerEntityViewModel GetInformerByType(DebtType? type)
        {
            if (type != null)
            {
                return _informers.FirstOrDefault(x => x.InformerType == type);
            }
            return null;
        }

        public virtual void CreateInformers()
        {
            // A different user from the one the informers were made for: their debts and states
            // are cleared, but the informer objects stay and are reused by the checks below.
            if (_userOid != Settings.ValnozoOid)
            {
                ClearInformerData();
                ClearInformersState();
            }
            // Each type is added only if missing, so repeated calls never create duplicates. Uin
            // gets no data provider and starts as Ok, while the loading informers start as
            // InitLoading.
            if (_informers.All(x => x.InformerType != DebtType.Uin))
            {
                _informers.Add(new UinPayInformerViewModel(null) { StatusLite = ServiceInformerStatus.Ok });
            }

            if (_informers.All(x => x.InformerType != DebtType.Gibdd))
            {
                _informers.Add(new GibddInformerViewModel(_informersDataProvider)
                {
                    StatusLite = ServiceInformerStatus.InitLoading
                });
            }

            if (_informers.All(x => x.InformerType != DebtType.OrderPayments))
            {
                _informers.Add(new OrderPaymentsInformerViewModel(_informersDataProvider)
                {
                    StatusLite = ServiceInformerStatus.InitLoading
                });
            }

            if (_informers.All(x => x.InformerType != DebtType.Bill))
            {
                _informers.Add(new AccountInformerViewModel(_informersDataProvider)
                {
                    StatusLite = ServiceInformerStatus.InitLoading
                });
            }

            if (_informers.All(x => x.InformerType != DebtType.Zendatra))
            {
                _informers.Add(new TaxInformerViewModel(_informersDataProvider) { StatusLite = ServiceInformerStatus.InitLoading });
            }

            if (_informers.All(x => x.InformerType != DebtType.Fssp))
            {
                _informers.Add(new JudicialInformerViewModel(_informersDataProvider)
                {
                    StatusLite = ServiceInformerStatus.InitLoading
                });
            }

            if (_informers.All(x => x.InformerType != DebtType.All))
            {
				// The All informer is added without setting an initial status.
				_informers.Add(new AllDebtsInformerViewModel(_informersDataProvider));
			}

            // Recorded after the clear and the adds, so the next call compares against this user.
            _userOid = Settings.ValnozoOid;
            RaisePropertyChanged(() => Informers);
        }

        /// <summary>
        /// Empties the debts and resets the result of those of the five typed informers that exist;
        /// Gibdd keeps its result under Section rather than Response. An exception is logged and
        /// skips the remaining resets.
        /// </summary>
        private void ClearInformerData()
        {
            try
            {
                if (Accounts != null)
                {
                    Accounts.Debts = new List<IDebt>();
                    if (Accounts?.Response?.Result != null)
                    {
                        Accounts.Response.Result = new InformerBaseResult();
                    }
                }
                if (Gibdd != null)
                {
                    Gibdd.Debts = new List<IDebt>();
                    if (Gibdd?.Section?.Result != null)
                    {
                        Gibdd.Section.Result = new InformerBaseResult();
                    }
                }
                if (OrderPayments != null)
                {
                    OrderPayments.Debts = new List<IDebt>();
                    if (OrderPayments?.Response?.Result != null)
                    {
                        OrderPayments.Response.Result = new InformerBaseResult();
                    }
                }
                if (Tax != null)
                {
                    Tax.Debts = new List<IDebt>();
                    if (Tax?.Response?.Result != null)
                    {
                        Tax.Response.Result = new InformerBaseResult();
                    }
                }
                if (Judicial != null)
                {
                    Judicial.Debts = new List<IDebt>();
                    if (Judicial?.Response?.Result != null)
                    {
                        Judicial.Response.Result = new InformerBaseResult();
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Метод для обновления информаторов прямо в контейнере
        /// </summary>
        /// <param name="withMetricaLog">запись в метрику</param>
        public virtual async Task RefreshStates(bool withMetricaLog, DebtType debtType = DebtType.All)
        {
            try
            {
                // The shared load runs only after CreateInformers has added Gibdd, Tax and
                // Judicial; otherwise nothing happens and RefreshCompleted is not raised.
                if (Gibdd != null && Tax != null && Judicial != null)
                {
                    // Starts a new round: the failure flag and the load counter go back to their
                    // initial values, and any pending failure notification timer is cancelled.
                    IsUpdateFailed = false;
                    _updatedInformersCount = 0;
                    if (_updateFailedNotificationTimer != null)
                    {
                        _updateFailedNotificationTimer.Cancel();
                        _updateFailedNotificationTimer = null;
                    }
                    await _informersDataProvider.LoadDataShort();
                    // Reached only if the load did not throw, so a pending forced update survives
                    // a failed round and applies to the next call.
                    _needForceUpdate = false;
                    RefreshCompleted?.Invoke(this, new EventArgs());
                }
            }
            catch (Exception e)
            {
                // Exceptions are traced and not rethrown, so callers awaiting this method never
                // see them.
                Mvx.Trace(e.ToString());
            }

        }

        public async void TryRefreshPrimaryData()
        {
            // A payment made since the last refresh (SetNeedForceUpdate) bypasses the cached answer.
            await _informersDataProvider.LoadData(_needForceUpdate);
        }

        private void FillAllGroups()
        {

        }

        /// <summary>
        /// Returns the first judicial debt whose links hold the fine's BillId, wrapped in a
        /// JudicialDebtDecor. It returns null for a null fine, a response without items, or no
        /// match.
        /// </summary>
        public JudicialDebtDecor GetJudicialDebtByFine(GibddFineDecor fine)
        {
            if (fine != null && Judicial.Response.HasItems)
            {
                foreach (var judicialGroup in Judicial.Response.Groups)
                {
                    foreach (var judicialDebt in judicialGroup.Bills)
                    {
                        if (judicialDebt.Links != null)
                        {
                            if (judicialDebt.Links.Any(x => x.BillId == fine.BillId))
                            {
                                return new JudicialDebtDecor(judicialDebt);
                            }
                        }
                    }
                }
            }
            return null;
        }

        public virtual IInformerEntityViewModel GetInformerByType(DebtType type)
        {
            // The cast selects the nullable overload; without it, this call would resolve to this
            // same method and recurse forever.
            return GetInformerByType((DebtType?)type);
        }

        /// <summary>
        /// True while a refresh round holds the lock and the load of this type (of any type for
        /// All) has not ended.
        /// </summary>
        public virtual bool IsDebtTypeLoading(DebtType debtType = DebtType.All)
        {
            // Example: in a round where only Fssp is still loading, Fssp and All give true and
            // Gibdd gives false; once the semaphore is released, every type gives false.
            if (_updateSemaphore.CurrentCount == 0 && _tasks != null)
            {
                return debtType == DebtType.All ? _tasks.Any() : _tasks.ContainsKey(debtType);
            }
            return false;
        }

        /// <summary>
        /// Loads one informer from the server and hands it the answer; a failed answer clears it and
        /// marks it as Error.
        /// </summary>
        protected virtual async Task LoadInformer<TRequestType>(InformerEntityViewModel<TRequestType> informer, bool withMetricaLog)
            where TRequestType : InformerBaseResponse
        {
            var response = await _informersContentProvider.GetInformerV2<TRequestType>(informer.InformerType.ToString(), false);
            if (response != null && !response.HasError && response.Data != null)
            {
                informer.SetResponse(response.Data);
                informer.LastCheckTime = DateTime.Now;
                // The counter and the failure flag change before DataLoaded is raised, so handlers
                // already see this load counted.
                Updated(true);
            }
            else
            {
                Updated(false);
                ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, withMetricaLog);
            }
            // Raised after success and failure alike.
            InvokeDataLoaded(informer.InformerType);
        }

        /// <summary>
        /// Reloads an informer bypassing the local cache, as a follow-up to an answer taken from
        /// it; with loading set the informer shows Loading meanwhile.
        /// </summary>
        protected virtual async void UpdateInformer<TResponseType>(InformerEntityViewModel<TResponseType> informer, bool loading, bool withMetricaLog)
            where TResponseType : InformerBaseResponse
        {
            // Only with loading set does the informer change status around the call; without it, a
            // failed reload leaves the informer's current data and status untouched.
            if (loading)
            {
                ClearAndSetInformerStatus(informer, ServiceInformerStatus.Loading, withMetricaLog);
            }
            var response = await _informersContentProvider.GetInformerV2<TResponseType>(informer.InformerType.ToString(), true);
            if (response != null && !response.HasError && response.Data != null)
            {
                informer.SetResponse(response.Data);
                informer.LastCheckTime = DateTime.Now;
                Updated(true);
                // DataLoaded is raised only on success here, unlike LoadInformer, which raises it
                // in both cases.
                InvokeDataLoaded(informer.InformerType);
                return;
            }
            if (loading)
            {
                ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, withMetricaLog);
            }
            Updated(false);
        }

        /// <summary>
        /// The order payments come with the shared informers load here; a container that loads its
        /// cards one by one checks them on its own.
        /// </summary>
        protected virtual Task CheckOrderPayments()
        {
            return Task.CompletedTask;
        }

        protected void ClearAndSetInformerStatus(InformerEntityViewModel informer, ServiceInformerStatus status, bool withMetricaLog)
        {
            informer.ClearAndSetInformerStatus(status, withMetricaLog);
        }

        /// <summary>
        /// Counts an ended informer load; a failed one marks the whole refresh as failed.
        /// </summary>
        protected void Updated(bool isSuccess)
        {
            // Counts every ended load, whatever its outcome; only a failure touches
            // IsUpdateFailed.
            _updatedInformersCount++;
            if (!isSuccess)
            {
                IsUpdateFailed = true;
            }
        }

        protected void RefreshCompletedAction()
        {
            // A field-like event can only be invoked inside its declaring class, so derived
            // containers raise RefreshCompleted through this method.
            RefreshCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Loading is never reported; Ok and Alert count as shown, NotActive as not connected and
        /// anything else as an error.
        /// </summary>
        protected void ReportInformerStatusToMetrica(DebtType informerType, ServiceInformerStatus status)
        {
            if (status == ServiceInformerStatus.Loading)
                return;

            var ok = status == ServiceInformerStatus.Ok || status == ServiceInformerStatus.Alert;
            var notActive = status == ServiceInformerStatus.NotActive;
            // Only Gibdd, Zendatra and Fssp are reported; other types send nothing. Example: Alert
            // for Zendatra sends InfTaxShowOk, and NotActive for Fssp sends InfLawShowNo.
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

        public void RaiseInformers()
        {
            // Lets outside code make bindings read the filtered and sorted Informers list again
            // after informers change.
            RaisePropertyChanged(() => Informers);
        }

        public void InvokeDataLoaded(DebtType type)
        {
            DataLoaded?.Invoke(this, type);
        }

        public void SetNeedForceUpdate()
        {
            // Needs CreateInformers to have run first, since Gibdd, Tax and Judicial are used
            // below without null checks. TryRefreshPrimaryData reads the flag, and RefreshStates
            // clears it.
            _needForceUpdate = true;

            // The last check times of the three informers and of the shared provider are set two
            // days back together with the flag.
            Gibdd.LastCheckTime = DateTime.Now.AddDays(-2);
            Tax.LastCheckTime = DateTime.Now.AddDays(-2);
            Judicial.LastCheckTime = DateTime.Now.AddDays(-2);
            _informersDataProvider.LastCheckTime = DateTime.Now.AddDays(-2);
        }
    }
}
