/*
 * Wraps each informer section of raw debt groups in view-model decorators, one section class per
 * debt kind. Each section exposes both the decorated groups and a single flat list of every bill
 * across those groups. Each concrete constructor walks informerSection.Groups once, wrapping the
 * group and, in the same pass, wrapping its Bills into the flat list, so Debts follows group order
 * and then bill order before any sorting. All but the account section then reorder the flat list
 * so undated debts come first and dated ones follow newest first. Both lists are built once in the
 * constructor and the same instances are returned afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public abstract class BaseInformerSection
    {
        /// <summary>
        /// True when at least one group was wrapped; a group whose Bills are null or empty still
        /// counts, so this can be true while Debts is empty.
        /// </summary>
        public bool HasItems
        {
            get { return Groups != null && Groups.Count > 0; }
        }

        public abstract List<IBaseDebtGroup> Groups { get; }
        public abstract List<IDebt> Debts { get; }
    }

    public class InformersAccountDecor : BaseInformerSection
    {
        private List<IBaseDebtGroup> _groups;
        private List<IDebt> _debts;

        /// <summary>
        /// informerSection is dereferenced without a check, so it must not be null. Null Groups
        /// leaves both lists empty, and a group with null Bills is still added to Groups but adds
        /// nothing to Debts. Account debts keep this collection order, since no sort follows.
        /// </summary>
        public InformersAccountDecor(InformerSection<AccountDebt> informerSection)
        {
            _groups = new List<IBaseDebtGroup>();
            _debts = new List<IDebt>();
            if (informerSection.Groups != null)
                foreach (var @group in informerSection.Groups)
                {
                    var itemsDecor = new AccountGroupDecor(@group);
                    _debts.AddRange(group.Bills?.Select(x => new AccountDebtDecor(x)) ?? Enumerable.Empty<AccountDebtDecor>());
                    _groups.Add(itemsDecor);
                }
        }

        public override List<IBaseDebtGroup> Groups
        {
            get { return _groups; }
        }

        public override List<IDebt> Debts
        {
            get { return _debts; }
        }
    }

    public class InformersFineDecor: BaseInformerSection
    {
        private List<IBaseDebtGroup> _groups;
        private List<IDebt> _debts;

        public InformersFineDecor(InformerSection<GibddFine> informerSection)
        {
            _groups = new List<IBaseDebtGroup>();
            _debts = new List<IDebt>();
            if (informerSection.Groups != null)
                foreach (var @group in informerSection.Groups)
                {
                    var itemsDecor = new FineGroupDecor(@group);
                    _debts.AddRange(group.Bills?.Select(x => new GibddFineDecor(x)) ?? Enumerable.Empty<GibddFineDecor>());
                    _groups.Add(itemsDecor);
                }
            // OrderBy on a bool puts false before true, so undated debts lead, and the stable sort
            // keeps them in collection order. Dated debts follow newest first: day 3, undated, day
            // 7 becomes undated, day 7, day 3. ToList replaces the field with a new list.
            _debts = _debts.OrderBy(x => x.DebtDate.HasValue).ThenByDescending((x => x.DebtDate)).ToList();
        }

        public override List<IBaseDebtGroup> Groups
        {
            get { return _groups; }
        }

        public override List<IDebt> Debts
        {
            get { return _debts; }
        }
    }

    /// <summary>
    /// Only forwards the wrapped entity to BaseDecoratedEntity&lt;T&gt;; it adds no members of its
    /// own.
    /// </summary>
    public abstract class BaseDebtGroupDecor<T> : BaseDecoratedEntity<T> where T: class, new()
    {
        public BaseDebtGroupDecor(T entity) : base(entity)
        {
        }
}

    /// <summary>
    /// Every property reads and writes straight through to the wrapped FineDocument, so setting one
    /// changes the entity itself.
    /// </summary>
    public class FineDocumentDecor : BaseDecoratedEntity<FineDocument>
    {
        public FineDocumentType Type
        {
            get { return Entity.Type; }
            set { Entity.Type = value; }
        }

        public string Number
        {
            get { return Entity.Number; }
            set { Entity.Number = value; }
        }

        public string Series
        {
            get { return Entity.Series; }
            set { Entity.Series = value; }
        }

        public string Inn
        {
            get { return Entity.Inn; }
            set { Entity.Inn = value; }
        }

        public string Kpp
        {
            get { return Entity.Kpp; }
            set { Entity.Kpp = value; }
        }

        public string NumberPlate
        {
            get { return Entity.NumberPlate; }
            set { Entity.NumberPlate = value; }
        }

        public string CarName
        {
            get { return Entity.CarName; }
            set { Entity.CarName = value; }
        }
    }

    public class InformersZendatraDecor : BaseInformerSection
    {
        private List<IBaseDebtGroup> _groups;
        private List<IDebt> _debts;

        public InformersZendatraDecor(InformerSection<TaxDebt> informerSection)
        {
            _groups = new List<IBaseDebtGroup>();
            _debts = new List<IDebt>();
            if (informerSection.Groups != null)
                foreach (var @group in informerSection.Groups)
                {
                    var itemsDecor = new TaxGroupDecor(@group);
                    // TaxGroupDecor builds its own TaxDebtDecor for each bill too, so the objects
                    // in this flat list are separate instances from those in each group's Debts.
                    _debts.AddRange(group.Bills?.Select(x => new TaxDebtDecor(x)) ?? Enumerable.Empty<TaxDebtDecor>());
                    _groups.Add(itemsDecor);
                }
            _debts = _debts.OrderBy(x => x.DebtDate.HasValue).ThenByDescending((x => x.DebtDate)).ToList();
        }

        public override List<IBaseDebtGroup> Groups
        {
            get { return _groups; }
        }

        public override List<IDebt> Debts
        {
            get { return _debts; }
        }
    }

    public class InformersFsspDecor: BaseInformerSection
    {
        private List<IBaseDebtGroup> _groups;
        private List<IDebt> _debts;

        public InformersFsspDecor(InformerSection<JudicalDebt> informerSection)
        {
            _groups = new List<IBaseDebtGroup>();
            _debts = new List<IDebt>();
            if (informerSection.Groups != null)
                foreach (var @group in informerSection.Groups)
                {
                    var itemsDecor = new JudicialGroupDecor(@group);
                    _debts.AddRange(group.Bills?.Select(x => new JudicialDebtDecor(x)) ?? Enumerable.Empty<JudicialDebtDecor>());
                    _groups.Add(itemsDecor);
                }
            _debts = _debts.OrderBy(x => x.DebtDate.HasValue).ThenByDescending((x => x.DebtDate)).ToList();
        }

        public override List<IBaseDebtGroup> Groups
        {
            get { return _groups; }
        }

        public override List<IDebt> Debts
        {
            get { return _debts; }
        }
    }

    public class InformersStateFeeDecor : BaseInformerSection
    {
        private List<IBaseDebtGroup> _groups;
        private List<IDebt> _debts;

        public InformersStateFeeDecor(InformerSection<StateDutyDebt> informerSection)
        {
            _groups = new List<IBaseDebtGroup>();
            _debts = new List<IDebt>();
            if (informerSection.Groups != null)
                foreach (var @group in informerSection.Groups)
                {
                    var itemsDecor = new StateDutyGroupDecor(@group);
                    // StateDutyGroupDecor likewise creates its own debt decorators, so these are
                    // distinct objects from the ones in each group's Debts.
                    _debts.AddRange(group.Bills?.Select(x => new StateDutyDebtDecor(x)) ?? Enumerable.Empty<StateDutyDebtDecor>());
                    _groups.Add(itemsDecor);
                }
            _debts = _debts.OrderBy(x => x.DebtDate.HasValue).ThenByDescending((x => x.DebtDate)).ToList();
        }

        public override List<IBaseDebtGroup> Groups
        {
            get { return _groups; }
        }

        public override List<IDebt> Debts
        {
            get { return _debts; }
        }
    }
}
