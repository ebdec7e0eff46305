/*
 * Detail screen for one bill debt. Init turns a JSON string into an AccountDebt wrapped in
 * AccountDebtDecor and stores it in Bill, Activated runs base activation and then DataLoaded, and
 * the bill command opens the payment screen for that debt. The FAQ command goes to the payments
 * category, while the inherited survey command throws because no survey identifier is supported.
 */
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class BillDebtDetailsViewModel : BaseDebtDetailsViewModel
    {
        #region Fields

        private AccountDebtDecor _bill;

        #endregion

        #region Properties

        public override string PageTitle => StringResources.Bill;

        public AccountDebtDecor Bill
        {
            get { return _bill; }
            set
            {
                _bill = value;
                RaisePropertyChanged(() => Bill);
            }
        }

        #endregion
        public BillDebtDetailsViewModel()
        {
        }

        public override void Activated()
        {
            base.Activated();
            DataLoaded();
        }

        public void Init(string serializedDebt)
        {
            // When the parameter has no value, Bill stays null and the bill command later does
            // nothing.
            if (serializedDebt.HasValue())
            {
                // The JSON converter is resolved from the MvvmCross container at call time, not
                // held in a field.
                Bill = new AccountDebtDecor(Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<AccountDebt>(serializedDebt));
            }
        }

        #region Property methods

        protected override string GetFaqCategoryCode()
        {
            return HardCategories.Payments;
        }

        protected override string GetServiceBetaId()
        {
            // The base QuizCommand calls this, so invoking QuizCommand on this screen raises
            // NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion

        #region Command methods

        protected override void DoBillCommand()
        {
            // Without a bill or a bill ID, the command returns silently and reports no event.
            if (_bill != null && _bill.BillId.HasValue())
            {
                ReportMetricaEvent(MetrikaEvents.PayButtonAccount);
                // The payment screen gets the debt's FkNumber, the Fssp label and the bill ID as a
                // typed input.
                ShowViewModel<BillViewModel>(new BillViewModel.Input(_bill.FkNumber, StringResources.Fssp, _bill.BillId));
            }
        }

        #endregion
    }
}
