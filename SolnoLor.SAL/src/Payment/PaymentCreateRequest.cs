/*
 * Sends a POST that creates a payment and reads a PaymentResultResponse back.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.Entities.Cache;

namespace SolnoLor.SAL.Requests.Payment
{
    public class PaymentCreateRequest : PostRequestBase<PaymentResultResponse>
    {
        public override string Url => RequestUrls.Payment.Create;

		/// <summary>
		/// Names the Create cache mnemonic. It does not override IsCacheEnabled the way the list
		/// requests do.
		/// </summary>
		protected override CacheMnemonic Mnemonic => CacheMnemonic.Create;
	}
}
