/*
 * Manages the personal set of debt informers (Uin, Gibdd, Zendatra, Fssp), built on the shared
 * InformersContainer base. CreateInformers fills the shared _informers list once per user.
 * RefreshStates then loads order payments and the Gibdd, Zendatra and Fssp informers concurrently
 * while holding _updateSemaphore, keeping each running task in _tasks keyed by DebtType.
 * IsDebtTypeLoading and repeated RefreshStates calls read that dictionary to see, or await, a load
 * already in progress. LoadInformer applies a first response, and when that response came from
 * local cache, UpdateInformer fetches again in the background.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.Informers;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Entities.Base;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.ViewModels.Informers
{
	public class InformersContainer_Personal : InformersContainer
	{
		/// <summary>
		/// Yields null when there is no Zendatra informer or it is not a TaxInformerViewModel.
		/// </summary>
		public TaxInformerViewModel Tax
		{
			get
			{
				return GetInformerByType(DebtType.Zendatra) as TaxInformerViewModel;
			}
		}

		public override bool IsDebtTypeLoading(DebtType debtType = DebtType.All)
		{
			// A semaphore count of zero means a refresh holds it; only then are entries in _tasks
			// treated as running loads.
			if (_updateSemaphore.CurrentCount == 0 && _tasks != null)
			{
				if (debtType == DebtType.All)
				{
					// OrderPayments is excluded, so a pending order-payments check alone does not
					// count as loading.
					return _tasks.Any(x => x.Key != DebtType.OrderPayments);
				}
				return _tasks.ContainsKey(debtType);
			}
			return false;
		}

		public override IInformerEntityViewModel GetInformerByType(DebtType type)
		{
			switch (type)
			{
				// Uin has no case here, so asking for DebtType.Uin returns null even though
				// CreateInformers adds a Uin informer.
				case DebtType.Gibdd: return _informers.FirstOrDefault(x => x.InformerType == DebtType.Gibdd);
				case DebtType.Zendatra: return _informers.FirstOrDefault(x => x.InformerType == DebtType.Zendatra);
				case DebtType.Fssp: return _informers.FirstOrDefault(x => x.InformerType == DebtType.Fssp);
			}
			return null;
		}

		public override void CreateInformers()
		{
			// A changed Settings.ValnozoOid clears state so informers of the previous user are not
			// reused.
			if (_userOid != Settings.ValnozoOid)
			{
				ClearInformersState();
			}
			// Each Any check keeps repeated calls from adding duplicates of a type.
			if (!_informers.Any(x => x.InformerType == DebtType.Uin))
			{
				_informers.Add(new UinPayInformerViewModel { Status = ServiceInformerStatus.InitLoading });
			}
			if (!_informers.Any(x => x.InformerType == DebtType.Gibdd))
			{
				_informers.Add(new GibddInformerViewModel_Personal { Status = ServiceInformerStatus.InitLoading });
			}
			if (!_informers.Any(x => x.InformerType == DebtType.Zendatra))
			{
				_informers.Add(new TaxInformerViewModel { Status = ServiceInformerStatus.InitLoading });
			}
			if (!_informers.Any(x => x.InformerType == DebtType.Fssp))
			{
				_informers.Add(new JudicialInformerViewModel_Personal { Status = ServiceInformerStatus.InitLoading });
			}
			_userOid = Settings.ValnozoOid;
			RaisePropertyChanged(() => Informers);
		}

		public override async Task RefreshStates(bool withMetricaLog, DebtType debtType = DebtType.All)
		{
			// A caller asking for a type that is already loading awaits that running task instead
			// of starting a second refresh.
			if (_updateSemaphore.CurrentCount == 0 && _tasks.ContainsKey(debtType))
			{
				await _tasks[debtType];
				return;
			}
			await _updateSemaphore.WaitAsync();
			_tasks.Clear();
			try
			{
				// If any of the three informers is null, nothing is loaded and the semaphore is
				// just released.
				if (Gibdd != null && Tax != null && Judicial != null)
				{
					IsUpdateFailed = false;
					_updatedInformersCount = 0;
					if (_updateFailedNotificationTimer != null)
					{
						_updateFailedNotificationTimer.Cancel();
						_updateFailedNotificationTimer = null;
					}
					_tasks = new Dictionary<DebtType, Task>();
					Task[] allTasks;
					lock (_tasks)
					{
						// Each continuation removes its own key when its load ends, so _tasks
						// holds only loads still running; the lock keeps those removals from
						// interleaving with the adds.
						_tasks[DebtType.OrderPayments] = CheckOrderPayments().ContinueWith((d) =>
						{
							lock (_tasks) { _tasks.Remove(DebtType.OrderPayments); }
						});
						_tasks[DebtType.Gibdd] = LoadInformer<GibddFinesInformerResult>(Gibdd, withMetricaLog).ContinueWith((d) =>
						{
							lock (_tasks) { _tasks.Remove(DebtType.Gibdd); }
						});
						_tasks[DebtType.Zendatra] = LoadInformer<TaxDebtInformerResult>(Tax, withMetricaLog).ContinueWith((d) =>
							{
								lock (_tasks) { _tasks.Remove(DebtType.Zendatra); }
							});
						_tasks[DebtType.Fssp] = LoadInformer<JudicialDebtInformerResult>(Judicial, withMetricaLog).ContinueWith((d) =>
						{
							lock (_tasks) { _tasks.Remove(DebtType.Fssp); }
						});
						// The snapshot is taken inside the lock, so WhenAll receives all four
						// tasks even if some have already removed themselves.
						allTasks = _tasks.Values.ToArray();
					}
					await Task.WhenAll(allTasks);
					_tasks.Clear();
					RefreshCompletedAction();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are only traced, and execution falls through to the release.
				Mvx.Trace(ex.ToString());
			}
			_updateSemaphore.Release();
		}

		protected override async Task LoadInformer<TRequestType>(InformerEntityViewModel<TRequestType> informer, bool withMetricaLog)
		{
			// An informer that is already loading is skipped.
			if (informer.Status == ServiceInformerStatus.Loading && informer.Status != ServiceInformerStatus.Error)
			{
				return;
			}
			// Other statuses, such as a previous result, stay visible while the checks run.
			if (informer.Status == ServiceInformerStatus.None ||
				informer.Status == ServiceInformerStatus.InitLoading)
			{
				informer.Status = ServiceInformerStatus.Loading;
			}
			try
			{
				if (await informer.CheckNotActive())
				{
					informer.Status = ServiceInformerStatus.NotActive;
				}
				else
				{
					var parametersChanged = await informer.CheckParamsChanged();
					// Changed parameters or a failed last attempt clear the informer and reload
					// it. Otherwise a check 40 seconds ago, under one minute, returns early.
					if (parametersChanged || informer.Status == ServiceInformerStatus.Error)
					{
						ClearAndSetInformerStatus(informer, ServiceInformerStatus.Loading, false);
					}
					else
					{
						// Если мы обновились недавно - ничего не делаем.
						if (DateTime.Now - informer.LastCheckTime < TimeSpan.FromMinutes(1))
						{
							return;
						}
					}
					// UpdateInformer makes this same call with true as the second argument.
					var response = await _informersContentProvider.GetInformerV2<TRequestType>(informer.InformerType.ToString(), false);
					if (response != null && !response.HasError && response.Data != null && response.Data.InnerContent != null)
					{
						informer.SetResponse(response.Data);
						if (withMetricaLog)
						{
							ReportInformerStatusToMetrica(informer.InformerType, informer.Status);
						}
						informer.LastCheckTime = DateTime.Now;
						if (response.Data.IsFromLocalCache)
						{
							// UpdateInformer is not awaited, so this load and RefreshStates can
							// finish before the fresh data arrives.
							UpdateInformer(informer, parametersChanged, withMetricaLog);
						}
					}
					else
					{
						// Failures are counted through Updated(false) before the informer is
						// cleared into Error.
						Updated(false);
						ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, true);
					}
				}
				InvokeDataLoaded(informer.InformerType); 
			}
			catch (Exception)
			{
				// An exception leaves the informer in Error and raises no data-loaded
				// notification.
				informer.Status = ServiceInformerStatus.Error;
			}
		}

		protected override async void UpdateInformer<TResponseType>(InformerEntityViewModel<TResponseType> informer, bool loading, bool withMetricaLog)
		{
			try
			{
				// Without loading, the cached data stays on screen while the fresh request runs.
				if (loading)
				{
					ClearAndSetInformerStatus(informer, ServiceInformerStatus.Loading, withMetricaLog);
				}
				var response = await _informersContentProvider.GetInformerV2<TResponseType>(informer.InformerType.ToString(), true);
				if (response != null && !response.HasError && response.Data != null)
				{
					informer.SetResponse(response.Data);
					Updated(true);
					informer.LastCheckTime = DateTime.Now;
					InvokeDataLoaded(informer.InformerType);
				}
				else
				{
					// When not loading, a failed refresh keeps the cached data and its status.
					if (loading)
					{
						ClearAndSetInformerStatus(informer, ServiceInformerStatus.Error, withMetricaLog);
					}
					Updated(false);
				}
			}
			catch (Exception)
			{
				if (loading)
				{
					informer.Status = ServiceInformerStatus.Error;
				}
			}
		}
	}
}
