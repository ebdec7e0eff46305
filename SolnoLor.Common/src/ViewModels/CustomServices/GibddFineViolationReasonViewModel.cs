/*
 * Shows the offense clause and its description for a traffic fine. Init receives both strings from
 * navigation and only stores them. Activated then copies them into the bindable Clause and
 * ClauseDescription properties, and their change notifications refresh the view.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class GibddFineViolationReasonViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Held until Activated, so if Init has not run first, Clause and ClauseDescription are
        /// both set to null.
        /// </summary>
        private string _violationReason;
        private string _violationText;
        
        private string _clauseDescription;

        public override string PageTitle => StringResources.GibddFineViolationReason_OffenseClause;
        
        private string _clause;

        public string Clause
        {
            get { return _clause; }
            set
            {
                _clause = value;
                RaisePropertyChanged(() => Clause);
            }
        }

        public string ClauseDescription
        {
            get { return _clauseDescription; }
            set
            {
                _clauseDescription = value;
                RaisePropertyChanged(() => ClauseDescription);
            }
        }
        
        public override void Activated()
        {
            base.Activated();
            Clause = _violationReason;
            ClauseDescription = _violationText;
        }
        
        public void Init(string violationReason, string violationText)
        {
            _violationReason = violationReason;
            _violationText = violationText;
        }
    }
}
