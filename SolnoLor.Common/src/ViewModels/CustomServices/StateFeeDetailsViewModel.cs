/*
 * Shows the details of a state fee debt passed in as JSON. Init deserializes the fee and wraps it
 * in StateDuty, and Activated marks the data as loaded. Commands open the linked order or the bill
 * screen, and each acts only when the fee has the order id or bill id it needs.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class StateFeeDetailsViewModel : BaseDebtDetailsViewModel
    {
        #region fields

        private StateDutyDebtDecor _stateDuty;

        private MvxCommand _goToOrderCommand;

        #endregion

        #region properties

        public override string PageTitle => StringResources.Duty;

        /// <summary>
        /// Null when no fee is loaded; otherwise it tells whether the fee has an order id, so
        /// bindings can see three states.
        /// </summary>
        public bool? HasOrderId => _stateDuty?.OrderId.HasValue();

        public StateDutyDebtDecor StateDuty
        {
            get { return _stateDuty; }
            set
            {
                _stateDuty = value;
                RaisePropertyChanged(() => StateDuty);
            }
        }

        #endregion

        #region constructor

        public StateFeeDetailsViewModel()
        {
        }

        #endregion

        #region public

        public override void Activated()
        {
            base.Activated();
            DataLoaded();
        }

        /// <summary>
        /// When serializedDebt has no value, StateDuty stays null and both commands do nothing.
        /// </summary>
        public void Init(string serializedDebt)
        {
            if (serializedDebt.HasValue())
            {
                StateDuty = new StateDutyDebtDecor(Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<StateDutyDebt>(serializedDebt));
            }
        }

        #endregion

        #region Commands

        #region DoGoToOrderCommand

        public ICommand GoToOrderCommand => _goToOrderCommand
                ?? (_goToOrderCommand = new MvxCommand(DoGoToOrderCommand));

        #endregion

        #region DoGoToOrderCommand

        private void DoGoToOrderCommand()
        {
            // Comparing with true treats both a missing fee (null) and a fee without an order id
            // as false.
            if (_stateDuty?.OrderId.HasValue() == true)
            {
                ShowViewModel<OrderDetailsViewModel>(new OrderDetailsViewModel.Input(StateDuty.OrderId));
            }
        }

        #endregion

        protected override string GetFaqCategoryCode() => HardCategories.Payments;

        protected override string GetServiceBetaId()
        {
            // This screen offers no survey.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Reports the pay event and opens the bill screen only when a bill id exists. Unlike the
        /// judicial debt screen, a fee without a bill id gets no error message, and the command
        /// simply does nothing.
        /// </summary>
        protected override void DoBillCommand()
        {
            if (_stateDuty != null && _stateDuty.BillId.HasValue())
            {
                ReportMetricaEvent(MetrikaEvents.PayButtonStateDuty);
                ShowViewModel<BillViewModel>(new BillViewModel.Input(_stateDuty.FkNumber, StringResources.Fssp, _stateDuty.BillId, true));
            }
        }

        #endregion
    }
}
