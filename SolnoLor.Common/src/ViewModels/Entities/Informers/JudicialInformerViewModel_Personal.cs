/*
 * Selecting the Judicial informer in the personal build reports a navigation metric and opens
 * DebtsViewModel. The debts screen is filtered to this informer's type unless withFilter is false.
 */
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
	public class JudicialInformerViewModel_Personal : JudicialInformerViewModel
	{
		public override void InformerSelect(bool withFilter = true)
		{
			// The event parameter is the informer type name in lower case.
			Mvx.Resolve<IMetrica>().ReportEvent(string.Format(MetrikaEvents.Params.NavigatedByDebtsType, InformerType.ToString().ToLower()));
			// Without the filter, the debts screen receives "All" instead of
			// InformerType.ToString().
			ShowViewModel<DebtsViewModel>(withFilter ? new { informerType = InformerType.ToString() } : new { informerType = "All" });
		}
	}
}
