/*
 * Sends a POST for the payment list, with response caching turned on and a five-minute time to
 * live.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Cache;
using System;

namespace SolnoLor.SAL.Requests.Payment
{
    public class PaymentGetListRequest : PostRequestBase<PaymentGetListResponse>
    {
        protected override TimeSpan? TimeToLive => TimeSpan.FromMinutes(5);

        protected override bool IsCacheEnabled => true;

        public override string Url => RequestUrls.Payment.GetPaymentList;

        /// <summary>
        /// Shares the PaymentGetList mnemonic with DebtPaymentRequest, so changing it here
        /// separates the two cache entries.
        /// </summary>
        protected override CacheMnemonic Mnemonic => CacheMnemonic.PaymentGetList;
    }
}
