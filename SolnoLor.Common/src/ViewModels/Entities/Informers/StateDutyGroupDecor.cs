/*
 * Decorates one group of state duty debts for a selectable list: it wraps the group's document and
 * each of its bills, totals their sums, and derives the group's checked state from its debts. The
 * constructor must create Document before SetReplacedGroupName runs, because the name falls back
 * to the document's label. Callers that change individual debts' selection call
 * RaiseIsSelectedProperty so bindings re-read the derived IsSelected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class StateDutyGroupDecor : BaseDecoratedEntity<FineGroup<StateDutyDebt>>, IBaseDebtGroup
    {
        public StateDutyGroupDecor(FineGroup<StateDutyDebt> fineGroup) : base(fineGroup)
        {
            if (Entity.Document != null)
            {
                Document = new InformerDocumentDecor(Entity.Document);
            }
            Debts = new List<IDebt>();
            if (fineGroup.Bills != null)
                foreach (StateDutyDebt debt in fineGroup.Bills)
                {
                    Debts.Add(new StateDutyDebtDecor(debt));
                }
            SetReplacedGroupName();
        }

        public List<IDebt> Debts { get; set; }

        public void SetSelectGroupCommand(ICommand command)
        {
            SelectGroupCommand = command;
        }

        public double Total
        {
            // Sums ViolationSumDouble over every debt, disabled ones included; an empty list gives
            // 0.
            get { return !Debts.Any() ? 0 : Debts.Sum(x => x.ViolationSumDouble); }
        }

        public bool IsSelected
        {
            get
            {
                // Disabled debts are ignored, so a group whose debts are all disabled, or that has
                // none, reads as unselected.
                var canSelect = Debts.Where(y => !y.IsDisabled);
                if (canSelect.Any())
                    return canSelect.All(x => x.IsSelected);
                else
                    return false;
            }
            set
            {
                // The incoming value is not used: the setter toggles, writing the opposite of the
                // current state to every debt, disabled ones too. For example, two enabled debts
                // with one selected read false, so both become selected.
                var currentValue = IsSelected;
                foreach (var debt in Debts)
                {
                    debt.IsSelected = !currentValue;
                }

                RaisePropertyChanged(() => IsSelected);
            }
        }

        private bool _canSelect;
        public bool CanSelect
        {
            get { return _canSelect; }
            set
            {
                _canSelect = value;
                RaisePropertyChanged(() => CanSelect);
            }
        }

        public void RaiseIsSelectedProperty()
        {
            RaisePropertyChanged(() => IsSelected);
        }

        #pragma warning disable 108,114
        public ICommand SelectGroupCommand { get; set; }

        private string _replacedName;
        public string Name
        {
            get { return _replacedName; }
            set { _replacedName = value; }
        }

        public InformerDocumentDecor Document { get; private set; }

        private void SetReplacedGroupName()
        {
            if (Entity.Name.HasValue())
            {
                _replacedName = Entity.Name;
                // The comparison lowercases the name, so any casing of the literal matches. The
                // replacement needs a document plate; otherwise the entity's name is kept.
                if (Entity.Name.ToLower().Equals("авто") && Entity.Document != null && Entity.Document.NumberPlate.HasValue())
                {
                    _replacedName = string.Format("Госномер {0}", Entity.Document.NumberPlate);
                }
            }
            else if (Document != null)
            {
                // Needs Document, which the constructor sets only when Entity.Document is not
                // null; an unnamed group with no document is left without a name.
                Name = string.Format("{0} {1}", Document.TypeName, Document.Info);
            }
        }
    }
}
