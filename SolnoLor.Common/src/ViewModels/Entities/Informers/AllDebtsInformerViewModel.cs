/*
 * Builds one combined debt list for the all-debts informer from each full load of the shared
 * informers data provider. For each section present (GibddFine, Zendatra, Fssp, StateDuty and
 * Account), every group is wrapped in its decorator and merged by name into _groups, while all
 * bills go into one flat list. Total is then summed over the groups, and Debts is sorted by date.
 * No Status is set here, and the card reports itself as never visible.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class AllDebtsInformerViewModel : InformerEntityViewModel
    {
        public AllDebtsInformerViewModel(InformersDataProvider informersDataProvider) : base(informersDataProvider) 
        {
            informersDataProvider.DataLoaded += DataLoaded;
        }

        private void DataLoaded(object sender, global::SolnoLor.Entities.Base.BaseServiceResponse<InformersCommonResponse> e)
        {
            var isDataFromCache = ((InformersDataProvider)sender)._isFromLocalCache;

            // Groups are filled unless all three hold: the response has no data, it is not from
            // the cache, and it has an error.
            if (e.Data != null || isDataFromCache || !e.HasError)
                FillGroups(e);
        }

        private void FillGroups(global::SolnoLor.Entities.Base.BaseServiceResponse<InformersCommonResponse> response)
        {
            // _groups and the flat list are rebuilt from scratch on each load, so sections absent
            // from this response drop out of the result.
            _groups = new List<IBaseDebtGroup>();
            var debts = new List<IDebt>();

            if (response.Data.GibddFine != null)
                foreach (var group in response.Data.GibddFine.Groups)
                {
                    var newGroupDecor = new FineGroupDecor(group);
                    var entities = group.Bills.Select(x => new GibddFineDecor(x));

                    debts.AddRange(entities);

                    // Groups are matched by name across all sections. When a later group shares a
                    // name with one already kept, it is not added; its bills are appended to the
                    // earlier group instead and still go into the flat list.
                    var currentGroup = _groups.FirstOrDefault(x => x.Name == newGroupDecor.Name);

                    if (currentGroup == null)
                        _groups.Add(newGroupDecor);
                    else currentGroup.Debts.AddRange(entities);
                }

            if (response.Data.Zendatra != null)
                foreach (var group in response.Data.Zendatra.Groups)
                {
                    var newGroupDecor = new TaxGroupDecor(group);
                    var entities = group.Bills.Select(x => new TaxDebtDecor(x));

                    debts.AddRange(entities);

                    var currentGroup = _groups.FirstOrDefault(x => x.Name == newGroupDecor.Name);

                    if (currentGroup == null)
                        _groups.Add(newGroupDecor);
                    else currentGroup.Debts.AddRange(entities);
                }

            if (response.Data.Fssp != null)
                foreach (var group in response.Data.Fssp.Groups)
                {
                    var newGroupDecor = new JudicialGroupDecor(group);
                    var entities = group.Bills.Select(x => new JudicialDebtDecor(x));

                    debts.AddRange(entities);

                    var currentGroup = _groups.FirstOrDefault(x => x.Name == newGroupDecor.Name);

                    if (currentGroup == null)
                        _groups.Add(newGroupDecor);
                    else currentGroup.Debts.AddRange(entities);
                }

            if (response.Data.StateDuty != null)
                foreach (var group in response.Data.StateDuty.Groups)
                {
                    var newGroupDecor = new StateDutyGroupDecor(group);
                    var entities = group.Bills.Select(x => new StateDutyDebtDecor(x));

                    debts.AddRange(entities);

                    var currentGroup = _groups.FirstOrDefault(x => x.Name == newGroupDecor.Name);

                    if (currentGroup == null)
                        _groups.Add(newGroupDecor);
                    else currentGroup.Debts.AddRange(entities);
                }

            if (response.Data.Account != null)
                foreach (var group in response.Data.Account.Groups)
                {
                    var newGroupDecor = new AccountGroupDecor(group);
                    var entities = group.Bills.Select(x => new AccountDebtDecor(x));

                    debts.AddRange(entities);

                    var currentGroup = _groups.FirstOrDefault(x => x.Name == newGroupDecor.Name);

                    if (currentGroup == null)
                        _groups.Add(newGroupDecor);
                    else currentGroup.Debts.AddRange(entities);
                }

            // Summed only after every section has been merged.
            Total = Groups.Sum(x => x.Total);

            // OrderBy on HasValue puts undated debts first (false sorts before true), and
            // ThenByDescending puts dated ones newest first. For example, debts dated the 3rd and
            // the 10th plus one undated debt come out as undated, 10th, 3rd.
            Debts = debts
                .OrderBy(x => x.DebtDate.HasValue).ThenByDescending(x => x.DebtDate).ToList();
        }

        public override async Task<bool> CheckNotActive()
        {
            return false;
        }

        #region Immutable

        public override bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// SortIndex and Title have no setter or initializer, so they stay at their defaults, 0 and
        /// null.
        /// </summary>
        public override int SortIndex { get; }
        public override DebtType InformerType
        {
            get { return DebtType.All; }
        }

        public override string Title { get; }

        #endregion
    }
}
