/*
 * Wraps a FineGroup of GibddFine records as a selectable group of GibddFineDecor debts, built once
 * in the constructor from the group's bills. Total, IsSelected and Name are derived from those
 * wrappers and from the group's document, and PayerIdentifier and Result pass straight through to
 * the wrapped group. Because IsSelected is computed, code that changes one fine's selection calls
 * RaiseIsSelectedProperty so that bindings refresh.
 */
using System.Windows.Input;
using System.Linq.Expressions;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Informers;
using SolnoLor.Entities.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class FineGroupDecor : BaseDecoratedEntity<FineGroup<GibddFine>>, IBaseDebtGroup
    {
        private bool _canSelect;
        private string _replacedName;

        public FineGroupDecor(FineGroup<GibddFine> fineGroup) : base(fineGroup)
        {
            if (Entity.Document != null)
            {
                Document = new InformerDocumentDecor(Entity.Document);
            }
            Debts = new List<IDebt>();
            if (fineGroup.Bills != null)
            {
                foreach (var bill in fineGroup.Bills)
                {
                    Debts.Add(new GibddFineDecor(bill));
                }
            }
            // Must follow the Document assignment, since a group without a name takes its name
            // from that wrapper.
            SetReplacedGroupName();
        }

        public List<IDebt> Debts { get; set; }

        public void SetSelectGroupCommand(ICommand command)
        {
            SelectGroupCommand = command;
        }

        public double Total
        {
            get
            {
                if (!Debts.Any()) return 0;

                // Adds each fine's ViolationSumDouble; with no bills the early return gives 0.
                return Debts.Sum(x => x.ViolationSumDouble);
            }
        }

        public bool IsSelected
        {
            get
            {
                // Disabled fines are left out. A group whose fines are all disabled never reads as
                // selected, even if some of them are selected.
                var disabed = Debts.Where((y) => !y.IsDisabled);
                return disabed.Any() ? disabed.All(x => x.IsSelected) : false;
            }
            set
            {
                // Acts as a toggle: the incoming value is ignored. If every enabled fine is
                // selected, all fines are set to false; otherwise all are set to true, subject to
                // each fine's own guard.
                bool all = IsSelected;
                foreach (var debt in Debts)
                {
                    debt.IsSelected = !all;
                }
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public bool CanSelect
        {
            get { return _canSelect; }
            set
            {
                _canSelect = value;
                RaisePropertyChanged(() => CanSelect);
            }
        }

        public ICommand SelectGroupCommand { get; set; }

        public void RaiseIsSelectedProperty()
        {
            RaisePropertyChanged(() => IsSelected);
        }

        public string Name
        {
            get
            {
                return _replacedName;
            }
            set
            {
                _replacedName = value;
            }
        }

        public string PayerIdentifier
        {
            get { return Entity.PayerIdentifier; }
            set { Entity.PayerIdentifier = value; }
        }

        public InformerBaseResult Result
        {
            get { return Entity.Result; }
            set { Entity.Result = value; }
        }

        public InformerDocumentDecor Document { get; private set; }

        private void SetReplacedGroupName()
        {
            if (Entity.Name.HasValue())
            {
                _replacedName = Entity.Name;
                // The match is on the lower-cased name, so "авто" and "Авто" both switch to the
                // number-plate label when the document carries a plate.
                if (Entity.Name.ToLower().Equals("авто") && Entity.Document != null
                    && Entity.Document.NumberPlate.HasValue())
                {
                    _replacedName = $"Госномер {Entity.Document.NumberPlate}";
                }
            }
            else if (Document != null)
            {
                // A group with neither a name nor a document is left without a name.
                Name = $"{Document.TypeName} {Document.Info}";
            }
        }
    }
}
