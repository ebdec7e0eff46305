/*
 * Builds the list for one debt tab, either a single source or the combined tab, from the matching
 * informer in the informers container. It also drives selection, totals, the status banner and
 * navigation to the bill and details screens. PrepareSource copies the informer's debts into
 * _debts, wires each item to this tab's select command, selects them and raises change
 * notifications. The same rebuild runs again when the informer reports a Debts change or the
 * parent view model toggles grouping. While grouped, the view gets the informer's groups instead
 * of the flat list, so most selection members check both shapes.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using Acr.UserDialogs;
using Plugin.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.CustomServices.DebtsTabs
{
    /// <summary>
    /// Most members branch on CurrentFilter, which picks the informer, the banner rules, the
    /// select-all behaviour and the total formula for the tab.
    /// </summary>
    public class CommonDebtsTab : BaseDebtsTab
    {
        private bool _isGrouped;

        /// <summary>
        /// Flat working copy of the informer's debts, rebuilt by GenerateDebts and ordered so
        /// enabled debts come before disabled ones. Selection state lives on the IDebt items
        /// themselves, not in this list.
        /// </summary>
        private List<IDebt> _debts = new List<IDebt>();

        public CommonDebtsTab(DebtsViewModel debtsViewModel, string tab, string title, DebtType? currentFilter)
            : base(debtsViewModel, tab, title, currentFilter)
        {
            // Runs before the subscription below, so the first list comes from whatever the
            // informer already holds.
            PrepareSource();
            // Only an informer implementing IInformerEntityViewModel is followed; for any other
            // result nothing is subscribed and the list changes only through other rebuild paths.
            if (_informersContainer.GetInformerByType(currentFilter) is IInformerEntityViewModel informer)
                informer.PropertyChanged += InformerPropertyChanged;
        }

        private void InformerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Matches by name string, so the informer's own property must also be called Debts for
            // the rebuild to run.
            if (e.PropertyName.Equals(nameof(Debts)))
            {
                // Rebuilds _debts and the cached total first, so the view reads fresh data when it
                // handles the Source notification.
                GenerateDebts();
                RaisePropertyChanged(() => Source);
            }
        }

        protected override void HandleVmPropChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.HandleVmPropChanged(e);

            // Reacts to the parent view model's IsGrouped change. Leaving grouped mode re-applies
            // the select command, CanSelect and the Gibdd/Bill select-all rule to the flat items
            // before the view switches back to them.
            if (e.PropertyName.Equals(nameof(IsGrouped)))
            {
                if (!DebtsVM.IsGrouped)
                    PrepareDebtsForSelect(_debts);

                RaiseSelectedPropertyChanged();
                RaisePropertyChanged(() => Source);
            }
        }

        public override IEnumerable<object> Source
        {
            get
            {
                // Grouping is offered only when the parent has a true GroupedByType entry for this
                // filter. FilterGroupAvaliable reads CurrentFilter.Value, so this getter needs a
                // non-null filter.
                if (FilterGroupAvaliable)
                {
                    // Reading FinesGroups also re-prepares every group item for selection, so each
                    // Source read in grouped mode has that side effect.
                    return IsGrouped ? FinesGroups.Cast<object>() : Debts;                    
                }
                else
                {
                    return Debts;
                }

            }
        }

        public void PrepareSource()
        {
            // Order matters: selection must run on the freshly built list, and the notifications
            // go out only after both steps.
            GenerateDebts();
            SelectAllDebts();

            RaiseSourceAndWarningsPropertyChanged();
            RaiseSelectedPropertyChanged();
        }

        public override DebtsBannerState BannerState
        {
            get
            {
                // Исключительная ситуация
                if (_informersContainer.Error != null)
                {
                    // Container-wide error codes take priority over every other state. Any other
                    // code falls through to the per-tab checks below.
                    switch (_informersContainer.Error.Code)
                    {
                        case "6000":
                            return DebtsBannerState.GisGmpDisabled;

                        case "6001":
                            return DebtsBannerState.TooMuchDocuments;
                    }
                }

                // Snapshot of the flat list; every check below treats an empty list as the
                // no-debts case.
                var debts = _debts;

                // Ошибка
                switch (CurrentFilter)
                {
                    case DebtType.Gibdd:
                        if (_informersContainer.Gibdd.Status == ServiceInformerStatus.Error)
                            return DebtsBannerState.Error;
                        break;

                    case DebtType.Zendatra:
                        if (_informersContainer.Tax.Status == ServiceInformerStatus.Error)
                            return DebtsBannerState.Error;
                        break;

                    case DebtType.Fssp:
                        if (_informersContainer.Judicial.Status == ServiceInformerStatus.Error)
                            return DebtsBannerState.Error;
                        break;

                    case DebtType.OrderPayments:
                        if (_informersContainer.OrderPayments.Status == ServiceInformerStatus.Error)
                            return DebtsBannerState.Error;
                        break;

                    case DebtType.Bill:
                        if (_informersContainer.Accounts.Status == ServiceInformerStatus.Error)
                            return DebtsBannerState.Error;
                        break;

                    // On the combined tab the error banner appears only when all five informers
                    // are in error. A partial failure still shows the remaining results.
                    case DebtType.All:
                        if (_informersContainer.Gibdd.Status == ServiceInformerStatus.Error
                            && _informersContainer.Tax.Status == ServiceInformerStatus.Error
                            && _informersContainer.Judicial.Status == ServiceInformerStatus.Error
                            && _informersContainer.OrderPayments.Status == ServiceInformerStatus.Error
                            && _informersContainer.Accounts.Status == ServiceInformerStatus.Error)
                            return DebtsBannerState.Error;
                        break;

                    default:
                        break;
                }

                // Состояния упрощённого профиля
                if (_informersContainer.Tax.IsLiteProfile)
                {
                    // Under a lite tax profile these per-tab checks run first; tabs without a
                    // matching case go straight to the verification block.
                    switch (CurrentFilter)
                    {
                        case DebtType.Gibdd:
                            if (!_informersContainer.Gibdd.NoCars && _informersContainer.Gibdd.NoDrivingLicense && !debts.Any())
                                return DebtsBannerState.NoDrivingLicense;
                            break;

                        case DebtType.Zendatra:

                            break;

                        case DebtType.Fssp:
                            if (_informersContainer.Judicial.NoBirthDate && !debts.Any())
                                return DebtsBannerState.EditProfile;
                            else if (!debts.Any())
                                return DebtsBannerState.NoDebts;
                            break;

                        default:
                            break;
                    }

                    // Для состояний Верификации профиля
                    if (debts.Any())
                    {
                        // With debts present, the verification prompt shows unless verification is
                        // in progress. In that case control continues to the regular checks below.
                        if (!DebtsVM.VerIfInProgress)
                            return DebtsBannerState.VerificateProfileBanner;
                    }
                    else
                    {
                        // With no debts the lite profile always returns here, so the regular
                        // checks below are never reached for it.
                        if (DebtsVM.VerIfInProgress)
                            return DebtsBannerState.VerificationInProgress;
                        else if (DebtsVM.VerIfFailed)
                            return DebtsBannerState.VerificationFailed;
                        else
                            return DebtsBannerState.VerificateProfile;
                    }
                }

                switch (CurrentFilter)
                {
                    case DebtType.Gibdd:
                        // Gibdd checks run from most to least specific, each only for an empty
                        // list: both missing, then licence only, then cars only. E.g.
                        // NoDrivingLicense true, NoCars false and no fines gives NoDrivingLicense.
                        if (_informersContainer.Gibdd.NoDrivingLicense && _informersContainer.Gibdd.NoCars && !debts.Any())
                            return DebtsBannerState.NoCarsNoDrivingLicens;

                        if (_informersContainer.Gibdd.NoDrivingLicense && !debts.Any())
                            return DebtsBannerState.NoDrivingLicense;
                        if (_informersContainer.Gibdd.NoCars && !debts.Any())
                            return DebtsBannerState.NoCars;

                        // For an empty list this point is reached only when both flags are false,
                        // so these banner variants appear alongside existing fines. E.g. one fine,
                        // no licence and a car on file gives NoDrivingLicenseBanner.
                        if ((_informersContainer.Gibdd.NoDrivingLicense) && !_informersContainer.Gibdd.NoCars)
                            return DebtsBannerState.NoDrivingLicenseBanner;
                        else if ((!_informersContainer.Gibdd.NoDrivingLicense) && _informersContainer.Gibdd.NoCars)
                            return DebtsBannerState.NoCarsBanner;

                        break;

                    case DebtType.Zendatra:
                        if (_informersContainer.Tax.NoInn && !debts.Any())
                            return DebtsBannerState.NoInn;

                        // The payment warning depends on a stored setting and shows only while tax
                        // debts exist.
                        if (debts.Any() && SolnoLor.Common.Helpers.Settings.TaxDebtPaymentWarningBannerVisible)
                            return DebtsBannerState.TaxDebtPaymentWarning;

                        break;

                    case DebtType.Fssp:
                        if (_informersContainer.Judicial.NoBirthDate && !debts.Any())
                            return DebtsBannerState.EditProfile;

                        break;

                    // Null, All, Bill and OrderPayments land here. With no debts, a missing INN
                    // outranks a missing birth date, which outranks the vehicle flags.
                    case null:
                    default:
                        if (!debts.Any())
                        {
                            if (_informersContainer.Tax.NoInn)
                                return DebtsBannerState.NoInn;
                            else if (_informersContainer.Judicial.NoBirthDate)
                                return DebtsBannerState.EditProfile;
                            else if (_informersContainer.Gibdd.NoDrivingLicense && _informersContainer.Gibdd.NoCars)
                                return DebtsBannerState.NoCarsNoDrivingLicens;
                            else if (_informersContainer.Gibdd.NoDrivingLicense)
                                return DebtsBannerState.NoDrivingLicense;
                            else if (_informersContainer.Gibdd.NoCars)
                                return DebtsBannerState.NoCars;
                        }
                        break;
                }

                // Debts returns _debts, so an empty list gives NoDebts and anything else gives
                // None.
                if (Debts != null && !Debts.Any())
                    return DebtsBannerState.NoDebts;
                else
                    return DebtsBannerState.None;
            }
        }

        public override string TotalSelected
        {
            get
            {
                // Only selected debts that carry a bill id are summed, the same filter GetBillIds
                // uses, so a selected debt without a bill id adds nothing. E.g. selected amounts
                // 300 and 450, both with bill ids, give the text for 750.
                if (AnyDebtSelected)
                {
                    double sum;

                    if (FilterGroupAvaliable && IsGrouped)
                    {
                        sum = FinesGroups.Sum(x => x.Debts.Where(y => y.BillId.HasValue() && y.IsSelected).Sum(z => z.ViolationSumDouble));
                    }
                    else
                    {
                        sum = _debts.Where(x => x.IsSelected && x.BillId.HasValue()).Sum(x => x.ViolationSumDouble);
                    }

                    return string.Format("Оплатить: {0} ₽", TextHelper.SumToStringFrendly(sum, false));
                }
                else
                    return string.Empty;
            }
        }

        public override bool IsGrouped
        {
            get
            {
                // A missing GroupedByType entry counts as not grouped, and so does a null filter.
                return _currentFilter.HasValue && DebtsVM.GroupedByType.ContainsKey(_currentFilter.Value) && DebtsVM.GroupedByType[_currentFilter.Value];
            }
        }

        public bool HasSurcharges
        {
            get
            {
                // Any null link in the chain yields false instead of throwing.
                return _informersContainer?.Tax?.Debts?.Any(x => x.IsSurcharge) ?? false;
            }
        }

        public override bool UinButtonVisible
        {
            get
            {
                // Source is read here, so on a grouped tab this check also re-prepares the groups.
                return DataLoaded && IsHintVisible && !Source.Any() && BannerState != DebtsBannerState.GisGmpDisabled;
            }
        }

        public override bool AnyDebtSelected
        {
            get
            {
                // Nothing counts as selected while the tab cannot select, which keeps the pay
                // summary and the multipay command inactive.
                if (CanSelect)
                {
                    if (!FilterGroupAvaliable || !IsGrouped)
                        return _debts.Any(x => x.BillId.HasValue() && x.IsSelected);
                    else
                        return FinesGroups.Any(x => x.Debts.Any(y => y.BillId.HasValue() && y.IsSelected));
                }

                return false;
            }
        }

        public bool FilterGroupAvaliable
        {
            get
            {
                // Gives the same result as IsGrouped, but CurrentFilter.Value throws
                // InvalidOperationException when no filter is set.
                return DebtsVM.GroupedByType.TryGetValue(CurrentFilter.Value, out var value) && value;
            }
        }

        public List<IDebt> Debts
        {
            // Returns the live list, not a copy. GenerateDebts assigns a new list, so a reference
            // taken earlier keeps the old items.
            get { return _debts; }
        }

        private void GenerateDebts()
        {
            var informer = _informersContainer.GetInformerByType(_currentFilter);

            // Once the informer holds at least one debt the handler is detached, so this tab no
            // longer follows later Debts notifications from it.
            if (informer?.Debts?.Count > 0)
                informer.PropertyChanged -= InformerPropertyChanged;

            if (informer?.Debts != null)
            {
                // Every branch copies the informer's list into a new List, so later changes to the
                // informer's collection reach _debts only on the next rebuild.
                switch (CurrentFilter)
                {
                    case DebtType.Gibdd:
                        _debts = informer.Debts.ToList();
                        break;

                    case DebtType.Zendatra:
                        _debts = informer.Debts.ToList();
                        break;

                    default:
                        _debts = informer.Debts.ToList();
                        break;
                }

                // DataLoaded follows the Gibdd informer's status on every tab: Ok, Error or Alert
                // all mean loading has finished. It is updated only when the current informer has
                // a debt list.
                DataLoaded = _informersContainer.Gibdd.Status == ServiceInformerStatus.Ok
                    || _informersContainer.Gibdd.Status == ServiceInformerStatus.Error
                    || _informersContainer.Gibdd.Status == ServiceInformerStatus.Alert;
            }

            // Selection wiring runs before ordering. OrderBy then places debts with IsDisabled
            // false ahead of true ones and keeps the relative order within each part.
            PrepareDebtsForSelect(_debts);
            _debts = _debts?.OrderBy(x => x.IsDisabled).ToList();
            // The total is cached here and Total only returns it, so it changes only on a rebuild.
            _total = UpdateTotal();
        }

        public override string Total
        {
            get
            {
                return _total;
            }
        }

        /// <summary>
        /// Returns "???" instead of an amount when the informer is inactive or failed, when there
        /// are no search parameters on the All tab, or when any step throws. On the Zendatra tab,
        /// disabled debts are left out of the sum; on the other tabs every debt counts.
        /// </summary>
        private string UpdateTotal()
        {
            double sum;

            try
            {
                sum = 0;

                IInformerEntityViewModel informer = _informersContainer.GetInformerByType(_currentFilter);

                if (informer != null)
                {
                    // An inactive or failed informer gets the placeholder even if it holds debts.
                    if (informer.Status == ServiceInformerStatus.NotActive || informer.Status == ServiceInformerStatus.Error)
                    {
                        return "???";
                    }
                    else if (informer.Debts != null)
                    {
                        switch (_currentFilter)
                        {
                            case DebtType.Gibdd:
                                return TextHelper.SumToStringFrendly(informer.Debts.Sum(x => x.ViolationSumDouble), false);
                            case DebtType.Zendatra:
                                return TextHelper.SumToStringFrendly(informer.Debts.Where(x => !x.IsDisabled).Sum(x => x.ViolationSumDouble), false);
                            default:
                                return TextHelper.SumToStringFrendly(informer.Debts.Sum(x => x.ViolationSumDouble), false);
                        }
                    }
                    else
                        return TextHelper.SumToStringFrendly(informer.Debts.Sum(x => x.ViolationSumDouble), false);
                }
                else
                {
                    // Reached when no informer matches the filter. NoSearchParams gives the
                    // placeholder before anything is summed.
                    if (NoSearchParams)
                        return "???";

                    // Only informers whose section or response reports items add their Total. E.g.
                    // Gibdd 500 and Tax 1200 with items, the rest empty, give 1700 before
                    // formatting.
                    if (_informersContainer.Gibdd?.Section?.HasItems == true)
                        sum += _informersContainer.Gibdd.Total;
                    if (_informersContainer.Tax?.Response?.HasItems == true)
                        sum += _informersContainer.Tax.Total;
                    if (_informersContainer.Judicial?.Response?.HasItems == true)
                        sum += _informersContainer.Judicial.Total;
                    if (_informersContainer.Accounts?.Response?.HasItems == true)
                        sum += _informersContainer.Accounts.Total;
                    if (_informersContainer.OrderPayments?.Response?.HasItems == true)
                        sum += _informersContainer.OrderPayments.Total;

                    return TextHelper.SumToStringFrendly(sum, false);
                }
            }
            catch (Exception e)
            {
                // The message is logged and the placeholder returned instead of letting the
                // exception reach the view.
                Mvx.Error(e.Message);
                return "???";
            }
        }

        private void PrepareDebtsForSelect(List<IDebt> debts)
        {
            // Each item gets this tab's select command and current CanSelect, so a tap on the item
            // routes to DoSelectDebtCommand and its checkbox follows the tab's multipay rules.
            if (debts != null)
            {
                foreach (IDebt item in debts)
                {
                    item.SelectDebtCommand = SelectDebtCommand;
                    item.CanSelect = CanSelect;
                }
            }

            if (debts?.Count > 0)
            {
                // _currentFilter.Value is read only for a non-empty list, which then requires a
                // non-null filter.
                if (_currentFilter.Value == DebtType.Gibdd || _currentFilter.Value == DebtType.Bill)
                {
                    // Every item has just received the same CanSelect, so this is true exactly
                    // when the tab can select.
                    if (debts.All(x => x.CanSelect))
                    {
                        // All is used as a loop here: the assignment evaluates to true, so All
                        // visits every item and marks each one selected.
                        debts.All(x => x.IsSelected = true);
                    }
                }
            }
        }

        public List<IBaseDebtGroup> FinesGroups
        {
            get
            {
                // Groups come straight from the informer on every read and are re-prepared each
                // time, so their items always carry the current command and CanSelect. A missing
                // informer or group list gives an empty list.
                var result = _informersContainer?.GetInformerByType(_currentFilter)?.Groups;

                PrepareFinesGroupsToSelect(result);

                return result ?? new List<IBaseDebtGroup>();
            }
        }

        private void PrepareFinesGroupsToSelect(List<IBaseDebtGroup> groups)
        {
            if (groups != null)
            {
                foreach(IBaseDebtGroup group in groups)
                {
                    foreach (IDebt item in group.Debts)
                    {
                        item.SelectDebtCommand = SelectDebtCommand;
                        item.CanSelect = CanSelect;
                        item.SetParentGroup(group);
                    }

                    group.SelectGroupCommand = SelectGroupCommand;
                    // An empty group is never selectable, even when the tab is.
                    group.CanSelect = CanSelect && group.Debts.Any();
                }
            }
        }

        public override bool CanSelect
        {
            get
            {
                // Multipay must be enabled in the informer settings, and missing settings count as
                // disabled. Any specific-source tab may then select freely.
                if (_informersContainer.InformerSettings?.MultipayEnabled ?? false)
                {
                    // On the combined tab, selection is allowed for three mixes: PPO with ZENDATRA
                    // only, FSSP with KU only, or all debts from one source. E.g. PPO plus
                    // ZENDATRA gives true, while GIBDD plus FSSP gives false.
                    if (CurrentFilter == DebtType.All)
                    {
                        // Пошлины вместе с ФНС
                        if (_debts.Any(i => i.DebtSourse == DebtSource.PPO))
                        {
                            if (_debts.Any(i => i.DebtSourse == DebtSource.ZENDATRA))
                            {
                                if (!_debts.Any(i => i.DebtSourse == DebtSource.KU))
                                {
                                    if (!_debts.Any(i => i.DebtSourse == DebtSource.FSSP))
                                    {
                                        if (!_debts.Any(i => i.DebtSourse == DebtSource.GIBDD))
                                        {
                                            if (!_debts.Any(i => i.DebtSourse == DebtSource.NonSpecific))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // ФССП вместе с КУ
                        if (_debts.Any(i => i.DebtSourse == DebtSource.FSSP))
                        {
                            if (_debts.Any(i => i.DebtSourse == DebtSource.KU))
                            {
                                if (!_debts.Any(i => i.DebtSourse == DebtSource.PPO))
                                {
                                    if (!_debts.Any(i => i.DebtSourse == DebtSource.ZENDATRA))
                                    {
                                        if (!_debts.Any(i => i.DebtSourse == DebtSource.GIBDD))
                                        {
                                            if (!_debts.Any(i => i.DebtSourse == DebtSource.NonSpecific))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Все долги из одного источника
                        if (_debts.All(d => d.DebtSourse == _debts.FirstOrDefault().DebtSourse))
                        {
                            // Also true for an empty list, because All on an empty sequence never
                            // runs the lambda that reads FirstOrDefault.
                            return true;
                        }

                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        public override bool AllSelected
        {
            get
            {
                // Disabled debts are ignored when deciding, and with no enabled debts the answer
                // is false.
                var debts = _debts.Where(y => !y.IsDisabled);

                if (debts.Any())
                {
                    return debts.All(x => x.IsSelected);
                }
                else
                    return false;
            }
            set
            {
                // The assigned value is not read: the setter flips the current state and writes
                // the result to every debt, disabled ones included. E.g. with two of three enabled
                // debts selected, the getter gives false, so every debt becomes selected.
                var allSelected = AllSelected;
                if (_debts != null)
                {
                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = !allSelected;
                    }
                }

                RaisePropertyChanged(() => AllSelected);
            }
        }

        public bool FilterDisabled
        {
            get
            {
                // Parsed as (filter set and not All) ? false : ..., so only the combined or
                // unfiltered tab can report a disabled filter, and only when the banner is
                // NoDebts.
                return _currentFilter.HasValue && _currentFilter != DebtType.All ? false : BannerState == DebtsBannerState.NoDebts;
            }
        }

        public override bool IsFineGroupsVisible
        {
            get { return (CurrentFilter == DebtType.Bill || CurrentFilter == DebtType.Gibdd) && Debts.Any(); }
        }

        public bool AllDisabled
        {
            get
            {
                // Also true for an empty list.
                return _debts.All(x => x.IsDisabled);
            }
        }

        public bool NeedToSelectAll { get { return false; } }


        public void SelectAllDebts()
        {
            // Each specific tab selects every debt, disabled ones included. The combined tab and a
            // null filter leave selection unchanged.
            switch (CurrentFilter)
            {
                case DebtType.Gibdd:
                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = true;
                    }
                    break;

                case DebtType.Zendatra:
                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = true;
                    }
                    break;

                case DebtType.Fssp:
                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = true;
                    }
                    break;

                case DebtType.Bill:
                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = true;
                    }
                    break;

                case DebtType.OrderPayments:
                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = true;
                    }
                    break;

                default:
                    break;
            }

            RaiseSelectedPropertyChanged();
        }

        public void RaiseSelectedPropertyChanged()
        {
            // These three values are computed from item state, so they must be raised again
            // whenever any item's IsSelected changes.
            RaisePropertyChanged(() => TotalSelected);
            RaisePropertyChanged(() => AnyDebtSelected);
            RaisePropertyChanged(() => AllSelected);
        }

        protected override void DoMultipayCommand()
        {
            if (AnyDebtSelected)
            {
                string ppoStorePlace = null;

                // The label comes from the first debt in the list or groups, not from the selected
                // ones. A source without a case here, such as NonSpecific, leaves it null.
                switch (GetDebtsSource())
                {
                    case DebtSource.GIBDD:
                        ppoStorePlace = StringResources.Gibdd;
                        break;
                    case DebtSource.ZENDATRA:
                        ppoStorePlace = StringResources.Zendatra;
                        break;
                    case DebtSource.FSSP:
                        ppoStorePlace = StringResources.Fssp;
                        break;
                    case DebtSource.KU:
                        ppoStorePlace = StringResources.Account;
                        break;
                    case DebtSource.PPO:
                        ppoStorePlace = StringResources.Duty;
                        break;
                }

                // All selected bill ids travel to the bill screen as one comma-joined string.
                ShowViewModel<BillViewModel>(new { billIds = GetBillIds(), billSource = ppoStorePlace });
            }
        }

        private string GetBillIds()
        {
            // Grouped tabs take the ids from the group items. E.g. selected debts with bill ids A
            // and B give "A,B"; with nothing selected the result is empty.
            if (IsGrouped)
            {
                if (FinesGroups.Any())
                    return string.Join(",", FinesGroups.SelectMany(group => group.Debts).Where(x => x.IsSelected && x.BillId.HasValue()).Select(item => item.BillId));
            }
            else if (_debts.Any())
                return string.Join(",", _debts.Where(debt => debt.IsSelected && debt.BillId.HasValue()).Select(x => x.BillId));

            return string.Empty;
        }

        private DebtSource GetDebtsSource()
        {
            if (IsGrouped)
            {
                var debts = FinesGroups.SelectMany(x => x.Debts);
                if (debts.Any())
                    return debts.First().DebtSourse;
            }
            else if (_debts.Any())
            {
                return _debts.First().DebtSourse;
            }

            // With no debts this returns default(DebtSource), which DoMultipayCommand maps like
            // any other value.
            return default;
        }

        protected override void DoSelectDebtCommand(IDebt obj)
        {
            // Toggles one item; the derived selection properties are then raised so the view
            // recomputes them.
            obj.IsSelected = !obj.IsSelected;

            RaiseSelectedPropertyChanged();
        }

        protected override void DoSelectGroupCommand(IBaseDebtGroup obj)
        {
            if (obj != null)
            {
                obj.IsSelected = !obj.IsSelected;
            }
            else
            {
                // A null group means the header-level toggle. It uses the same rule as the
                // AllSelected setter: only enabled debts decide, then every debt is written.
                if (_debts != null)
                {
                    var allSelected = _debts.Where(y => !y.IsDisabled).All(x => x.IsSelected);

                    foreach (IDebt item in _debts)
                    {
                        item.IsSelected = !allSelected;
                    }
                }
            }

            RaiseSelectedPropertyChanged();
        }

        protected override void DoDebtDetailsCommand(IDebt debt)
        {
            // Payments are fetched on the first details request. GetPayments is async void, so it
            // returns at its first await, and the check below sees only what _allPayments already
            // holds.
            if (_allPayments == null)
                GetPayments();

            if (_allPayments != null)
            {
                // Matches the first payment item's bill number against either the debt's FkNumber
                // or its BillId. SetPayment receives null when nothing matches.
                if(_allPayments.Any())
                    debt.SetPayment(_allPayments.FirstOrDefault(x => x.PaymentItems != null && x.PaymentItems.Any() && (x.PaymentItems[0].BillNumber == debt.FkNumber || x.PaymentItems[0].BillNumber == debt.BillId)));
            }

            // Each known decorator type serializes its entity to JSON and opens its own details
            // screen; other IDebt types open nothing.
            if (debt is GibddFineDecor fines)
            {
                var json = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(fines.Entity);
                ShowViewModel<GibddFineDetailsViewModel>(new { serializedFine = json });
            }
            else if (debt is TaxDebtDecor tax)
            {
                var json = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(tax.Entity);
                ShowViewModel<TaxDebtDetailsViewModel>(new { serializedTax = json });
            }
            else if (debt is JudicialDebtDecor judical)
            {
                var json = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(judical.Entity);
                ShowViewModel<JudicialDebtDetailsViewModel>(new { serializedDebt = json });
            }
            else if (debt is StateDutyDebtDecor stateDuty)
            {
                var json = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(stateDuty.Entity);
                ShowViewModel<StateFeeDetailsViewModel>(new { serializedDebt = json });
            }
            else if (debt is AccountDebtDecor account)
            {
                var json = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(account.Entity);
                ShowViewModel<BillDebtDetailsViewModel>(new { serializedDebt = json });
            }
        }

        protected async void GetPayments()
        {
            var response = await _paymentContentProvider.GetPaymentHistory("GIBDD,ZENDATRA,FSSP");

            // Error code 3010 is accepted alongside success, and only paid payments are kept. An
            // empty result leaves _allPayments null, so the next details request fetches again.
            if (response?.Data != null && (!response.HasError || response.Data?.Error?.Code == "3010"))
                if (response?.Data?.Payments?.Payments?.Any() == true)
                    _allPayments = response?.Data?.Payments?.Payments.Where(x => x.IsPaid).ToList();
        }
    }
}
