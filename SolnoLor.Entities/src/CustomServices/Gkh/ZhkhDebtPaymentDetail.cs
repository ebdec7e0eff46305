/*
 * One named cost line of a ZhkhDebt; ZhkhDebt.Cost adds these up.
 */
namespace SolnoLor.Entities.CustomServices.Gkh
{
	public class ZhkhDebtPaymentDetail
	{
		public string Name { get; set; }

		public double Cost { get; set; }
	}
}
