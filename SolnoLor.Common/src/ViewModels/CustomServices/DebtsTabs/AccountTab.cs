/*
 * An empty class with only a parameterless constructor; it holds no state and does nothing when
 * created.
 */
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.ContentProviders.Face;

namespace SolnoLor.Common.ViewModels.CustomServices.DebtsTabs
{
	public class AccountTab
	{
		public AccountTab()
		{
		}
	}
}
