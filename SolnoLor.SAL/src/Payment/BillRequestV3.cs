/*
 * Sends a POST that adds a bill through the V3 endpoint and reads a BillResponse back. It adjusts
 * some errors before the base handling sees them.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.Entities;

namespace SolnoLor.SAL.Requests.Payment
{
    public class BillRequestV3 : PostRequestBase<BillResponse>
    {
        public override string Url => RequestUrls.Payment.AddBillV3;

        protected override Error HandleError(Error error)
        {
            // Code "5" goes back untouched and skips the base handler altogether.
            if (error.Code == "5")
            {
                return error;
            }

            // Code 80234 gets a fixed Russian title and message telling the user the charge number
            // is wrong. Unlike code "5", it then still goes through base.HandleError.
            if (error.Code == "80234")
            {
                error.Title = "Оплата невозможна";
                error.Message = "Некорректный номер начисления. Проверьте правильность ввода. Если ошибок не найдено, обратитесь в ведомство, которое выставило счет.";
            }

            return base.HandleError(error);
        }
    }

}
