/*
 * Sends a GET for the list of debt payments, with response caching turned on for five minutes.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Cache;
using System;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Payment
{
    public class DebtPaymentRequest : GetRequestBase<PaymentHistoryGetListResponse>
    {
        public override string Url => RequestUrls.Payment.GetDebtsPayments;

        /// <summary>
        /// Uses the PaymentGetList mnemonic, the same one PaymentGetListRequest uses, so both
        /// requests share one cache entry name.
        /// </summary>
        protected override CacheMnemonic Mnemonic => CacheMnemonic.PaymentGetList;
        protected override TimeSpan? TimeToLive => TimeSpan.FromMinutes(5);
        protected override bool IsCacheEnabled => true;
    }
}
