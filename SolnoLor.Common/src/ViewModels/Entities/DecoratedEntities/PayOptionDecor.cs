/*
 * Exposes a payment option for binding by passing each property through to the wrapped PayOption.
 * Method, group, system, instrument and card info are read-only, while amount, fee, hash,
 * selection and the friendly method name write back to the entity and raise a change notice for
 * the same property.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class PayOptionDecor : BaseDecoratedEntity<PayOption>
    {
        public PayOptionDecor(PayOption e) : base(e)
        {
        }

        /// <summary>
        /// The four directory-valued properties are read-only and raise no notices, so a change on
        /// the entity is not pushed to bindings.
        /// </summary>
        public BaseDirectory PayMethod
        {
            get
            {
                return Entity.PayMethod;
            }
        }

        public BaseDirectory PayMethodGroup
        {
            get
            {
                return Entity.PayMethodGroup;
            }
        }

        public BaseDirectory PaySystem
        {
            get
            {
                return Entity.PaySystem;
            }
        }

        public BaseDirectory PaymentInstrument
        {
            get
            {
                return Entity.PaymentInstrument;
            }
        }

        /// <summary>
        /// Amount and fee are decimals, and each setter notifies only its own property, so anything
        /// computed from both must be refreshed separately.
        /// </summary>
        public decimal Amount
        {
            get { return Entity.Amount; }
            set { Entity.Amount = value; RaisePropertyChanged(() => Amount); }
        }

        public decimal Fee
        {
            get { return Entity.Fee; }
            set { Entity.Fee = value; RaisePropertyChanged(() => Fee); }
        }

        public string Hash
        {
            get { return Entity.Hash; }
            set { Entity.Hash = value; RaisePropertyChanged(() => Hash); }
        }

        public CardInfo CardInfo
        {
            get { return Entity.CardInfo; }
        }

        public bool IsChecked
        {
            get { return Entity.IsChecked; }
            // IsChecked is stored on the entity itself, so selection state travels with the
            // PayOption.
            set { Entity.IsChecked = value; RaisePropertyChanged(() => IsChecked); }
        }

        public string PayMethodFriendlyName
        {
            get { return Entity.PayMethodFriendlyName; }
            set { Entity.PayMethodFriendlyName = value; RaisePropertyChanged(() => PayMethodFriendlyName); }
        }
    }
}
