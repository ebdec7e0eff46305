using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using Newtonsoft.Json;
using SolnoLor.Common.Business.ViewModels.Informers;
using SolnoLor.Common.Business.ViewModels.Vehicle;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Extensions;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Utilities.Helpers;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Business.ViewModels.CustomServices
{
  public class DebtsViewModel_Business : DebtsViewModel
  {
    MvxCommand _gotoCarsListCommand;

    public event System.EventHandler<InformerStatusEventArgs> _informerStatusChangedHandler;

    public DebtsViewModel_Business(IMvxMessenger messenger, IProfileContentProvider profileContentProvider, 
                                  InformersContainer informersContainer, IPaymentContentProvider paymentContentProvider,
                                  ICommonObjectsService commonObjectsService)
      : base(messenger, profileContentProvider, informersContainer, paymentContentProvider, commonObjectsService)
    {
      _informersContainer = informersContainer;

      //Informer
      _informerStatusChangedHandler = (sender, args) =>
      {
        if (args.Status == ServiceInformerStatus.Loading)
        {
          ShowIndicator(StringResources.Loading);
        }
        else
        {
          HideIndicator();
        }
      };
      informersContainer.InformerStatusChanged += _informerStatusChangedHandler;
    }

    public override void ViewDestroy()
    {
      _informersContainer.InformerStatusChanged -= _informerStatusChangedHandler;
#if !__iOS__ && !__ANDROID__
      if (Mvx.Resolve<SolnoLor.Utilities.TargetPlatform.ITargetPlatform>().Platform != SolnoLor.Utilities.TargetPlatform.Platform.WP &&
          Mvx.Resolve<SolnoLor.Utilities.TargetPlatform.ITargetPlatform>().Platform != SolnoLor.Utilities.TargetPlatform.Platform.WinRT)
      {
        Close(this);
      }
#endif
      base.ViewDestroy();
    }

    public override List<IGrouping<string, GibddFineDecor>> FinesGroups
    {
      get
      {
        if (InformersContainerBusiness.OrgOid != Settings.UserOrganization?.Oid)
        {
          return new List<IGrouping<string, GibddFineDecor>>();
        }

        if (OpenTab != "regional" )
        {
          return _informersContainer?.Gibdd?.FinesGroups;
        }
        else
        {
          return _informersContainer?.Gibdd?.RegionalFinesGroups;
        }
      }
    }

    private InformersContainer_Business InformersContainerBusiness => (InformersContainer_Business)_informersContainer;

    public override Dictionary<DebtType, ActionSheetOption> GetOptionsDebt()
    {
      return new Dictionary<DebtType, ActionSheetOption>
      {
        [DebtType.Gibdd] = new ActionSheetOption(StringResources.Gibdd_Autofines, () => { this.CurrentFilter = DebtType.Gibdd; }),
        [DebtType.Fssp] = new ActionSheetOption(StringResources.DebtFsspFilter, () => { this.CurrentFilter = DebtType.Fssp; }),
        [DebtType.All] = new ActionSheetOption(StringResources.DebtsFilterAll, () => { this.CurrentFilter = DebtType.All; ReportMetricaEvent(MetrikaEvents.ClearInformerFilter); })
      };
    }

    public override bool IsGroupingVisible => CurrentFilter == DebtType.Gibdd;
    
    public override bool FilterDisabled => !_currentFilter.HasValue || _currentFilter == DebtType.All;

    public override bool IsHintVisible => !Debts.Any();

    public override string Total
    {
      get
      {
        double total = 0;
        if (InformersContainerBusiness.OrgOid == Settings.UserOrganization?.Oid)
        {
          var tmpInformer = InformersContainerBusiness.GetInformerByType(_currentFilter ?? DebtType.All);
          if (tmpInformer != null)
          {
            if (tmpInformer.Status == ServiceInformerStatus.ServiceError || tmpInformer.Status == ServiceInformerStatus.OuterError)
            {
              return "???";
            }
            if (tmpInformer.Debts != null)
            {
              if (OpenTab == "regional" && _currentFilter == DebtType.Gibdd)
              {
                return TextHelper.SumToStringFrendly(tmpInformer.Debts.Where(x => x.SelectedByWhiteList).Sum(x => x.ViolationSumDouble));
              }
              else
              {
                return TextHelper.SumToStringFrendly(tmpInformer.Debts.Where(x => !x.SelectedByWhiteList || _currentFilter != DebtType.Gibdd).Sum(x => x.ViolationSumDouble));
              }
            }
            return TextHelper.SumToStringFrendly(tmpInformer.Total);
          }
          if(NoSearchParams)
          {
            return "???";
          }
          else
          {
            total = Debts.Sum(x => x.ViolationSumDouble);
          }

        }
        
        return TextHelper.SumToStringFrendly(total);
      }
    }

    public override string OriginalTotal
    {
      get
      {
        double total = 0;
        if (InformersContainerBusiness.OrgOid == Settings.UserOrganization?.Oid)
        {
          var tmpInformer = InformersContainerBusiness.GetInformerByType(_currentFilter ?? DebtType.All);
          if (tmpInformer != null)
          {
            if (tmpInformer.Status == ServiceInformerStatus.ServiceError || tmpInformer.Status == ServiceInformerStatus.OuterError)
            {
              return "???";
            }
            if (tmpInformer.Debts != null)
            {
              if (OpenTab == "regional" && _currentFilter == DebtType.Gibdd)
              {
                return TextHelper.SumToStringFrendly(tmpInformer.Debts.Where(x => x.SelectedByWhiteList && x.OriginalSum.HasValue).Sum(x => x.OriginalSum.Value));
              }
              else
              {
                return TextHelper.SumToStringFrendly(tmpInformer.Debts.Where(x => (!x.SelectedByWhiteList || _currentFilter != DebtType.Gibdd) && x.OriginalSum.HasValue).Sum(x => x.OriginalSum.Value));
              }
            }
            return TextHelper.SumToStringFrendly(tmpInformer.OriginalTotal);
          }
          if(NoSearchParams)
          {
            return "???";
          }
          else
          {
            if(InformersContainerBusiness?.Gibdd?.Section?.HasItems == true)
              total += InformersContainerBusiness.Gibdd.OriginalTotal;
            if(InformersContainerBusiness?.Judicial?.Response?.HasItems == true)
              total += InformersContainerBusiness.Judicial.OriginalTotal;
          }
        }
        return TextHelper.SumToStringFrendly(total);
      }
    }

    public override string OpenTab
    {
      get
      {
        if (InformersContainerBusiness.OrgOid != Settings.UserOrganization?.Oid) return "";

        return _openTab;
      }
      set
      {
        if (_openTab != value)
        {
          _openTab = value;
          if (_openTab == "payments")
          {
            //Заменили табу регионал на вкладку оплаченные, теперь регионал идет в неоплаченные при фильтрации Б, для логов делаем так
            ReportMetricaEvent(MetrikaEvents.DebtsEvents, string.Format(MetrikaEvents.Params.DebtTabFilter, CurrentFilter, OpenTab), MetrikaEvents.Params.Tabs);
          }
          if (_openTab == "regional")
          {
            ReportMetricaEvent(MetrikaEvents.DebtsEvents, MetrikaEvents.Params.OtherPayments, MetrikaEvents.Params.Tabs);
          }
          RaisePropertyChanged(() => OpenTab);
          RaisePropertyChanged(() => IsGroupingVisible);
          RaisePropertyChanged(() => IsNoDataVisible);
          RaiseDebtsAndTotalPropertyChanged();
        }
      }
    }

    public override DebtType? CurrentFilter
    {
      get { return _currentFilter ?? (_currentFilter = DebtType.All); }
      set
      {
        if (value == _currentFilter) return;

        _currentFilter = value;
        if (_informersContainer.IsDebtTypeLoading(_currentFilter ?? DebtType.All))
        {
          ShowIndicator();
        }
        else
        {
          HideIndicator();
        }
        if (_currentFilter != null)
        {
          switch (_currentFilter)
          {
            case DebtType.Gibdd:
              ReportMetricaEvent(MetrikaEvents.InformerAuto, MetrikaEvents.Params.Filter, MetrikaEvents.Params.Navigated);
              break;
            case DebtType.Fssp:
              ReportMetricaEvent(MetrikaEvents.InformerFssp, MetrikaEvents.Params.Filter, MetrikaEvents.Params.Navigated);
              break;
          }
        }
        RaisePropertyChanged(() => CurrentFilter);
        RaisePropertyChanged(() => PageTitle);
        RaisePropertyChanged(() => TabsList);
        RaisePropertyChanged(() => IsGroupingVisible);
        RaiseDebtsAndTotalPropertyChanged();
      }
    }

    public new Dictionary<string, string> TabsList
    {
      get
      {
        this.GetUnpaidDeptsForTab(OpenTab ?? "debts");
        var dInf = _informersContainer.GetInformerByType(_currentFilter ?? DebtType.Gibdd);

        switch (CurrentFilter)
        {
          case DebtType.Gibdd:
#pragma warning disable 1720
            if (HasRegionalDebts)
#pragma warning restore 1720
            {
              return new Dictionary<string, string>
              {
                {
                  "debts",
                  $"{StringResources.Gibdd.ToUpper()} ({dInf.Debts.Count(x => !x.SelectedByWhiteList)})"
                },
                {
                  "regional",
                  $"{StringResources.Regions.ToUpper()} ({dInf.Debts.Count(x => x.SelectedByWhiteList)})"
                }
              };
            }
            else
            {
              _openTab = "debts";
              return new Dictionary<string, string>
              {
                {
                  "debts",
                  StringResources.Gibdd.ToUpper()
                }
              };
            }
        }
        
        return new Dictionary<string, string>();
      }
    }

    public override ObservableCollection<IDebt> Debts
    {
      get
      {
        if (InformersContainerBusiness.OrgOid != Settings.UserOrganization?.Oid)
        {
          return new ObservableCollection<IDebt>();
        }

        var summaryInf = _informersContainer.GetInformerByType(_currentFilter ?? DebtType.All);
        if (summaryInf != null)
        {
          if (_currentFilter == DebtType.Gibdd)
          {
            if (OpenTab == "regional")
            {
              return summaryInf.Debts
                .Where(x => x.SelectedByWhiteList)
                .ToObservableCollection();
            }
            else
            {
              return summaryInf.Debts
                .Where(x => !x.SelectedByWhiteList)
                .ToObservableCollection();
            }
          }
          return summaryInf.Debts.ToObservableCollection();
        }

        var result = new ObservableCollection<IDebt>();

        if (InformersContainerBusiness?.Gibdd?.Debts != null)
          result.AddRange(InformersContainerBusiness.Gibdd.Debts);
        if (InformersContainerBusiness?.Judicial?.Debts != null)
          result.AddRange(InformersContainerBusiness.Judicial.Debts);
        return result;
      }
    }

    //Activated

    public override void Activated()
    {
      base.Activated();
      if (!IsDataLoaded)
      {
        ShowIndicator(StringResources.Loading);
      }
      else
      {
        HideIndicator();
      }
    }
    
    //Go to cars list

    public ICommand GoToCarsListCommand
    {
      get
      {
        _gotoCarsListCommand = _gotoCarsListCommand ?? new MvxCommand(DoShowCarsListCommand);
        return _gotoCarsListCommand;
      }
    }

    private void DoShowCarsListCommand()
    {
      ShowViewModel<VehicleListViewModel>();
    }
    
    public override bool NoSearchParams => false;

    public override bool IsNoDataVisible
    {
      get
      {
        if (IsDataLoaded == true )
        {
          if (CurrentFilter == DebtType.Gibdd)
          {
            if (!IsGrouped)
            {
              return Debts.Count == 0;
            }
            else
            {
              return FinesGroups.Count == 0 && !HasFinesGroups;
            }
          }
          else
          {
            return Debts.Count == 0;
          }
        }
        return false;
      }
    }

    public override bool IsPayByUinVisible => false;
  }
}
