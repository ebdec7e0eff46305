/*
 * Keeps the dashboard informers of a business account (audit, traffic fines, judicial, order
 * payments, risk count) and refreshes their content. CreateInformers builds the list for the
 * current account and organization, clearing it first when either changed. RefreshStates runs one
 * guarded refresh at a time: it starts a task per informer type and stores it in _tasks under its
 * DebtType, and each task removes its own entry when it ends. IsDebtTypeLoading and later
 * RefreshStates callers read that map to report or await work already running. LoadInformer picks
 * a content provider by informer kind and maps the response to a ServiceInformerStatus, while
 * CheckOrderPayments and CheckKno add their informer at the front of the list when there is data
 * and remove it otherwise.
 */
using Acr.UserDialogs;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Platform;

using SolnoLor.Common.Business.ViewModels.Entities.Informers;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using SolnoLor.Entities.KND;
using SolnoLor.Entities.KNO;
using SolnoLor.Entities.Orders;
using SolnoLor.Entities.Orgs;
using SolnoLor.Utilities;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Services;

namespace SolnoLor.Common.Business.ViewModels.Informers
{
    public class InformersContainer_Business : InformersContainer
    {
        private readonly IKndContentProvider _kndContentProvider;
        private readonly IKnoBusinessContentProvider _knoBusinessContentProvider;
        /// <summary>
        /// Oid of the organization the list was last built for; CreateInformers compares it to
        /// detect a switch, and it stays null until a call with an organization.
        /// </summary>
        private string _orgOid;
        /// <summary>
        /// Сервис работы с общими объектами
        /// </summary>
        private readonly ICommonObjectsService _commonObjectsService;

        /// <summary>
        /// Инициализация экземпляра модели
        /// </summary>
        public InformersContainer_Business()
        {
            // The three services are resolved from the MvvmCross container here, so they must be
            // registered before this model is constructed.
            _kndContentProvider = Mvx.Resolve<IKndContentProvider>();
            _knoBusinessContentProvider = Mvx.Resolve<IKnoBusinessContentProvider>();
            _commonObjectsService = Mvx.Resolve<ICommonObjectsService>();
        }

        public string OrgOid => _orgOid;

        /// <summary>
        /// Null when no informer of type Audit is in the list or the one found is not an
        /// AuditInformerViewModel; RefreshStates uses this to decide whether to load the audit
        /// informer.
        /// </summary>
        public AuditInformerViewModel Audit => GetInformerByType(DebtType.Audit) as AuditInformerViewModel;

        /// <summary>
        /// Получить информер по типу из внутреннего состояния модели
        /// </summary>
        /// <param name="type">Тип информера</param>
        public override IInformerEntityViewModel GetInformerByType(DebtType type)
        {
            // Returns the first informer of the requested type. Only these four types are matched;
            // any other value, including DebtType.All and DebtType.OrderPayments, gives null even
            // if such an informer is in the list.
            switch (type)
            {
                case DebtType.Gibdd:
                    return _informers.FirstOrDefault(x => x.InformerType == DebtType.Gibdd);
                case DebtType.Audit:
                    return _informers.FirstOrDefault(x => x.InformerType == DebtType.Audit);
                case DebtType.Fssp:
                    return _informers.FirstOrDefault(x => x.InformerType == DebtType.Fssp);
                    case DebtType.KnoRisk:
                    return _informers.FirstOrDefault(x => x.InformerType == DebtType.KnoRisk);
            }

            return null;
        }

        /// <summary>
        /// Создать набор информеров
        /// </summary>
        public override void CreateInformers()
        {
            // State is cleared when the user oid differs, when there is no organization, or when
            // the organization's Oid differs from the remembered one. As _orgOid starts null, the
            // first call with an organization whose Oid is set also clears.
            if (_userOid != Settings.ValnozoOid || Settings.UserOrganization == null || _orgOid != Settings.UserOrganization.Oid)
            {
                //Аккаунт переключился или изменилась организация - надо скинуть значения информеров
                ClearInformersState();
            }

            //Если мы представитель проверим, какой точный список информеров необходимо показать.
            if (!(Settings.UserOrganization?.BranchOid.HasValue() ?? false))
            {
                //Показать КНД
                if (_informers.All(x => x.InformerType != DebtType.Audit))
                {
                    // This block runs when the organization is null or HasValue() on its BranchOid
                    // is false; the ?? false makes a missing organization count as having no
                    // branch. Each add is guarded by an All check, so repeated calls do not add a
                    // second informer of a type already present.
                    _informers.Add(new AuditInformerViewModel
                    {
                        Status = ServiceInformerStatus.Initial
                    });
                }

                //Показать ГИБДД
                if (_informers.All(x => x.InformerType != DebtType.Gibdd))
                {
                    // The traffic fines and judicial informers share _informersDataProvider, which
                    // RefreshStates calls directly to refresh them.
                    _informers.Add(new GibddInformerViewModel(_informersDataProvider)
                    {
                        Status = ServiceInformerStatus.Initial
                    });
                }

                //Показать ФССП
                if (_informers.All(x => x.InformerType != DebtType.Fssp))
                {
                    // New informers start as Initial; LoadInformer switches Initial to Loading
                    // before it requests data.
                    _informers.Add(new JudicialInformerViewModel_Business(_informersDataProvider)
                    {
                        Status = ServiceInformerStatus.Initial
                    });
                }
            }

            // Stored after the reset check so the next call compares against this account. With no
            // organization _orgOid keeps its old value, but the next call still clears because of
            // the null organization test.
            _userOid = Settings.ValnozoOid;
            if (Settings.UserOrganization != null)
            {
                _orgOid = Settings.UserOrganization.Oid;
            }

            // Raised even when nothing was added, so bound views re-read the list after a possible
            // clear.
            RaisePropertyChanged(() => Informers);
        }

        /// <summary>
        /// Загружается ли типа долга
        /// </summary>
        /// <param name="debtType">Тип долга</param>
        /// <returns></returns>
        public override bool IsDebtTypeLoading(DebtType debtType = DebtType.All)
        {
            // A zero CurrentCount means a refresh holds the semaphore; outside a refresh the
            // answer is false. With All it tells whether any task is pending, otherwise whether
            // that type's entry remains. Entries remove themselves as tasks end, so with audit
            // done and traffic fines running, Audit gives false, Gibdd true and All true.
            if (_updateSemaphore.CurrentCount == 0 && _tasks != null)
            {
                if (debtType == DebtType.All)
                {
                    return _tasks.Any();
                }
                return _tasks.ContainsKey(debtType);
            }
            return false;
        }

        /// <summary>
        /// Обновить информеры
        /// </summary>
        /// <returns></returns>
        public override async Task RefreshStates(bool withMetricaLog, DebtType debtType = DebtType.All)
        {
            //Если загруженность для типа информера есть уже - ждем её
            if (_updateSemaphore.CurrentCount == 0 && _tasks.ContainsKey(debtType))
            {
                // A caller asking for a type that is already loading waits for that task instead
                // of queueing a second full refresh. DebtType.All is never stored as a key, so a
                // call with All goes on to the semaphore.
                await _tasks[debtType];
                return;
            }

            // Refreshes run one after another: a second caller waits here until the running
            // refresh releases the semaphore at the end.
            await _updateSemaphore.WaitAsync();
            _tasks.Clear();
            try
            {
                // Resets the failure flag and counter and cancels any pending failure notification
                // timer before the new round starts.
                IsUpdateFailed = false;
                _updatedInformersCount = 0;

                _updateFailedNotificationTimer?.Cancel();
                _updateFailedNotificationTimer = null;

                _tasks = new Dictionary<DebtType, Task>();

                if (Audit != null)
                {
                    // Each stored task is a ContinueWith whose continuation removes the key when
                    // the load ends, succeeded or faulted. The lock around the assignment makes a
                    // continuation running on another thread wait until the key is stored, so its
                    // Remove cannot run first and leave an entry behind.
                    lock (_tasks) _tasks[DebtType.Audit] = LoadInformer(Audit, withMetricaLog).ContinueWith(d =>
                    {
                        lock (_tasks) _tasks.Remove(DebtType.Audit);
                    });
                }

                if (Gibdd != null)
                {
                    // Traffic fines and judicial are both refreshed by LoadDataShort on the shared
                    // data provider, started once for each key, not through LoadInformer.
                    lock (_tasks) _tasks[DebtType.Gibdd] = _informersDataProvider.LoadDataShort().ContinueWith(d =>
                    {
                        lock (_tasks) _tasks.Remove(DebtType.Gibdd);
                    });
                }

                if (Judicial != null)
                {
                    lock (_tasks) _tasks[DebtType.Fssp] = _informersDataProvider.LoadDataShort().ContinueWith(d =>
                    {
                        lock (_tasks) _tasks.Remove(DebtType.Fssp);
                    });
                }

                // Order payments are checked on every refresh without needing an informer in
                // advance; CheckOrderPayments creates or removes it.
                lock (_tasks) _tasks[DebtType.OrderPayments] = CheckOrderPayments().ContinueWith(d =>
                {
                    lock (_tasks) _tasks.Remove(DebtType.OrderPayments);
                });

                //Отдельно от остальных. Определим, пригласили ли нас в какую-нибудь организацию.
                var employeeRights = _commonObjectsService.Contains<AccessRights>() ? _commonObjectsService.GetObject<AccessRights>().Rights : EmployeeAccessRights.WithoutAccess;
                // The risk count is requested only for Declarations, FULL or Payments rights; any
                // other value leaves KnoRisk out of this round.
                if (employeeRights == EmployeeAccessRights.Declarations ||
                    employeeRights == EmployeeAccessRights.FULL ||
                    employeeRights == EmployeeAccessRights.Payments)
                {
                    lock (_tasks) _tasks[DebtType.KnoRisk] = CheckKno().ContinueWith(d =>
                    {
                        lock (_tasks) _tasks.Remove(DebtType.KnoRisk);
                    });
                }

                Task[] pending;
                // The values are copied under the lock because continuations remove entries
                // meanwhile. WhenAll waits on the continuation tasks, which complete normally when
                // a load faults, so a failed load does not throw here.
                lock (_tasks) pending = _tasks.Values.ToArray();
                await Task.WhenAll(pending);

                // Emptied so IsDebtTypeLoading reports nothing pending while the completion
                // callback runs.
                _tasks.Clear();

                RefreshCompletedAction();
            }
            catch (Exception e)
            {
                // Exceptions are only traced; RefreshCompletedAction is skipped for that round.
                Mvx.Trace(e.ToString());
            }

            // Outside the try so the semaphore is released after success and after a caught
            // exception; without it every later refresh would wait forever.
            _updateSemaphore.Release();
        }

        /// <summary>
        /// Загружает информер данных
        /// </summary>
        /// <typeparam name="TRequestType">Тип загружаемых данных</typeparam>
        /// <param name="informer">Информер, в который нужно загрузить данные</param>
        /// <param name="withMetricaLog">True, если нужно логнуть событие в аналитику</param>
        protected override async Task LoadInformer<TRequestType>(InformerEntityViewModel<TRequestType> informer, bool withMetricaLog)
        {
            // An informer already in Loading is skipped, so two loads of the same informer do not
            // overlap.
            if (informer.Status != ServiceInformerStatus.Loading || informer.Status == ServiceInformerStatus.Error)
            {
                // Only Updating and Initial switch to Loading here; Content, NoContent, Hidden and
                // Error keep their status until the response decides.
                if (informer.Status == ServiceInformerStatus.Updating || informer.Status == ServiceInformerStatus.Initial)
                {
                    //При обновлении отображаем иконку загрузки
                    informer.Status = ServiceInformerStatus.Loading;
                }

                try
                {
                    // An inactive informer is hidden and no request is sent, though
                    // InvokeDataLoaded still fires below.
                    if (await informer.CheckNotActive())
                    {
                        informer.Status = ServiceInformerStatus.Hidden;
                    }
                    else
                    {
                        var parameters = await informer.CheckParamsChanged();
                        // Changed parameters or a previous Error force a reload: the informer is
                        // cleared and shown as Loading.
                        if (parameters || informer.Status == ServiceInformerStatus.Error)
                        {
                            ClearAndSetInformerStatus(informer, ServiceInformerStatus.Loading, false);
                        }
                        //Если запрос завершился с ошибкой,
                        //то данные лучше пересчитать если с тех пор прошло больше минуты
                        else if (DateTime.Now - informer.LastCheckTime < TimeSpan.FromMinutes(1))
                        {
                            // Otherwise a recent result is kept: with LastCheckTime 40 seconds ago
                            // the method returns here, 70 seconds ago it reloads. This return also
                            // skips InvokeDataLoaded.
                            return;
                        }

                        //Проверим, какой у нас информер. Если у нас КНД, то запросим бы КНД, если ГИБДД - ГИБДД
                        if (informer is AuditInformerViewModel)
                        {
                            // Only a null response counts as failure on this path; the data is
                            // wrapped in AuditInformerResult before SetResponse and
                            // SetTypeResponse.
                            var auditResponse = await _kndContentProvider.GetInformerContent();
                            if (auditResponse != null)
                            {
                                var informerResponse = new AuditInformerResult
                                {
                                    Content = auditResponse.Data
                                };
                                var auditViewModel = informer as AuditInformerViewModel;
                                auditViewModel.SetResponse(informerResponse);
                                await auditViewModel.SetTypeResponse();
                                informer.LastCheckTime = DateTime.Now;
                                // Content when any of the three totals is positive, for example 0,
                                // 0 and 3; all three at zero gives NoContent.
                                if (
                                    informerResponse.Content.TotalCurrent > 0 ||
                                    informerResponse.Content.TotalLast > 0 ||
                                    informerResponse.Content.TotalUpcoming > 0)
                                    informer.Status = ServiceInformerStatus.Content;
                                else
                                    informer.Status = ServiceInformerStatus.NoContent;
                            }
                            else
                            {
                                // A failed request reports the update as failed and leaves the
                                // informer in Error.
                                Updated(false);
                                ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, true);
                            }

                            // Audit metrics are sent whatever withMetricaLog is: a shown result
                            // counts request and show as success, Hidden counts a failed show, and
                            // any other status, such as Error, counts both as failed.
                            switch (informer.Status)
                            {
                                case ServiceInformerStatus.Content:
                                case ServiceInformerStatus.NoContent:
                                    _metrica.ReportEvent(MetrikaEvents.InformerKnd, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Request, MetrikaEvents.Params.Success } } });
                                    _metrica.ReportEvent(MetrikaEvents.InformerKnd, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Show, MetrikaEvents.Params.Success } } });
                                    break;
                                case ServiceInformerStatus.Hidden:
                                    _metrica.ReportEvent(MetrikaEvents.InformerKnd, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Show, MetrikaEvents.Params.Fail } } });
                                    break;
                                default:
                                    _metrica.ReportEvent(MetrikaEvents.InformerKnd, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Show, MetrikaEvents.Params.Fail } } });
                                    _metrica.ReportEvent(MetrikaEvents.InformerKnd, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Request, MetrikaEvents.Params.Fail } } });
                                    break;
                            }
                        }
                        else if (informer is KnoRisksInformerViewModel)
                        {
                            // The risk informer is filled from the risk count; a zero count hides
                            // it instead of giving NoContent, and no metrics are sent on this
                            // path.
                            var response = await _knoBusinessContentProvider.GetRisksInfromerCount();
                            if (response != null)
                            {
                                var informerResponse = new KnoRisksInformerResult
                                {
                                    Content = response.Data,
                                };
                                var KnoRisksViewModel = informer as KnoRisksInformerViewModel;
                                KnoRisksViewModel.SetResponse(informerResponse);
                                informer.LastCheckTime = DateTime.Now;
                                if (informerResponse.Content.risksCount > 0)
                                    informer.Status = ServiceInformerStatus.Content;
                                else
                                    informer.Status = ServiceInformerStatus.Hidden;
                            }
                            else
                            {
                                Updated(false);
                                ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, true);
                            }
                        }
                        else
                        {
                            // Other informers use the generic content provider, keyed by the
                            // informer type's name, with false as second argument; the follow-up
                            // in UpdateInformer passes true. A response counts only with no error,
                            // data and inner content.
                            var informerResponse = await _informersContentProvider.GetInformerV2<TRequestType>(informer.InformerType.ToString(), false);
                            if (informerResponse != null && !informerResponse.HasError && informerResponse.Data != null && informerResponse.Data.InnerContent != null)
                            {
                                informer.SetResponse(informerResponse.Data);
                                if (withMetricaLog)
                                {
                                    // Logged with the status SetResponse left, and only when the
                                    // caller asked for metrics.
                                    ReportInformerStatusToMetrica(informer.InformerType, informer.Status);
                                }

                                informer.LastCheckTime = DateTime.Now;
                                // For a locally cached result, UpdateInformer is started without
                                // being awaited to fetch fresh data; parameters is passed as its
                                // loading flag, so the informer shows Loading again only when its
                                // parameters changed.
                                if (informerResponse.Data.IsFromLocalCache)
                                {
                                    UpdateInformer(informer, parameters, withMetricaLog);
                                }
                            }
                            else
                            {
                                Updated(false);
                                ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, true);
                            }
                        }
                    }
                    // Fires after each branch above, including hidden and failed ones, but not
                    // after the early return or an exception.
                    InvokeDataLoaded(informer.InformerType);
                }
                catch (Exception)
                {
                    // An exception leaves the informer in Error without Updated or
                    // InvokeDataLoaded being called.
                    informer.Status = ServiceInformerStatus.Error;
                }
            }
        }

        /// <summary>
        /// Обновление информера со старшего потока. Необходимо для обновления некешированных значений информера сразу после отображения его в кешированных значениях
        /// </summary>
        /// <typeparam name="TResponseType">Тип информера</typeparam>
        /// <param name="informer">Информер</param>
        /// <param name="loading">Нужно ли отображать, что данные загружаются</param>
        /// <param name="withMetricaLog">True, если нужно логнуть событие в аналитику</param>
        protected override async void UpdateInformer<TResponseType>(InformerEntityViewModel<TResponseType> informer, bool loading, bool withMetricaLog)
        {
            // Being async void, this cannot be awaited and an escaping exception would not reach
            // the caller, so all work sits in this try.
            try
            {
                if (loading)
                {
                    ClearAndSetInformerStatus(informer, ServiceInformerStatus.Loading, withMetricaLog);
                }

                var informerResponse = await _informersContentProvider.GetInformerV2<TResponseType>(informer.InformerType.ToString(), true);
                // Unlike LoadInformer, success here needs no InnerContent, only a response without
                // error and with data.
                if (informerResponse != null && !informerResponse.HasError && informerResponse.Data != null)
                {
                    informer.SetResponse(informerResponse.Data);
                    Updated(true);
                    informer.LastCheckTime = DateTime.Now;
                    InvokeDataLoaded(informer.InformerType);
                    return;
                }
                // A failure shows Error only when the informer was put in Loading above; otherwise
                // cached content stays visible. Updated(false) follows either way, but an
                // exception skips it.
                if (loading)
                {
                    ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, withMetricaLog);
                }
                Updated(false);
            }
            catch (Exception)
            {
                if (loading)
                {
                    informer.Status = ServiceInformerStatus.Error;
                }
            }
        }

        /// <summary>
        /// Загрузить платежи по заказам
        /// </summary>
        protected override async Task CheckOrderPayments()
        {
            // The existing order payments informer, null when none is in the list.
            var insformer = Informers.FirstOrDefault(x => x.InformerType == DebtType.OrderPayments) as OrderPaymentsInformerViewModel;

            var informerResponse = await Mvx.Resolve<IOrderContentProvider>().GetOrderPayments();
            if (informerResponse != null && !informerResponse.HasError)
            {
                // The update flag is cleared only on a successful response; a failed request
                // leaves it as it was.
                Settings.NeedUpdateDashboardOrderPayments = false;
                if (informerResponse.Data.OrderPayments.Any())
                {
                    // With payments present the informer is created on demand and inserted at
                    // index 0 so it leads the list; this path returns before the metrics below.
                    if (insformer == null)
                    {
                        insformer = new OrderPaymentsInformerViewModel();
                        Informers.Insert(0, insformer);
                        RaisePropertyChanged(() => Informers);
                    }

                    insformer.SetResponse(informerResponse.Data);
                    return;
                }
                else
                {
                    // An empty payment list announces the load and then falls through, so metrics
                    // are reported and the informer, if any, is removed.
                    InvokeDataLoaded(DebtType.OrderPayments);
                }
            }

            // Reached on an empty list or a failed request. The status before removal picks the
            // events; with no informer the status is null and lands in default, reporting request
            // and show as failed.
            switch (insformer?.Status)
            {
                case ServiceInformerStatus.Hidden:
                    _metrica.ReportEvent(MetrikaEvents.InformerTax, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Show, MetrikaEvents.Params.Fail } } });
                    break;
                case ServiceInformerStatus.Content:
                case ServiceInformerStatus.NoContent:
                    _metrica.ReportEvent(MetrikaEvents.InformerTax, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Request, MetrikaEvents.Params.Success } } });
                    _metrica.ReportEvent(MetrikaEvents.InformerTax, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Show, MetrikaEvents.Params.Success } } });
                    break;
                default:
                    _metrica.ReportEvent(MetrikaEvents.InformerTax, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Show, MetrikaEvents.Params.Fail } } });
                    _metrica.ReportEvent(MetrikaEvents.InformerTax, new MetricaParameter { Parameters = { { MetrikaEvents.Params.Request, MetrikaEvents.Params.Fail } } });
                    break;
            }

            if (insformer != null)
            {
                // Removed whatever its status, so a failed request also drops an informer that
                // showed payments before.
                Informers.Remove(insformer);
            }
        }

        /// <summary>
        /// Загрузить типы рисков КНО
        /// </summary>
        private async Task CheckKno()
        {
            // Risks are requested before the list is searched; this path reports no metrics.
            var response = await _knoBusinessContentProvider.GetRisksInfromerCount();

            var insformer = Informers.FirstOrDefault(x => x.InformerType == DebtType.KnoRisk) as KnoRisksInformerViewModel;
            if (response != null && !response.HasError)
            {
                // A positive count creates the informer at the front if needed and marks it
                // Content; a count of 2 shows it, 0 does not.
                if (response.Data.risksCount > 0)
                {
                    if (insformer == null)
                    {
                        insformer = new KnoRisksInformerViewModel();
                        Informers.Insert(0, insformer);
                        RaisePropertyChanged(() => Informers);
                    }
                    var informerResponse = new KnoRisksInformerResult
                    {
                        Content = response.Data,
                    };
                    insformer.SetResponse(informerResponse);
                    insformer.LastCheckTime = DateTime.Now;
                    insformer.Status = ServiceInformerStatus.Content;
                    return;
                }
                else
                {
                    if (insformer != null)
                    {
                        // A zero count hides the informer and announces the load, then falls
                        // through to removal.
                        insformer.Status = ServiceInformerStatus.Hidden;
                    }
                    InvokeDataLoaded(DebtType.KnoRisk);
                }
            }
            
            // Also reached when the request failed or returned an error; then the informer is
            // removed without InvokeDataLoaded being raised.
            if (insformer != null)
            {
                Informers.Remove(insformer);
            }
        }
    }
}
