/*
 * Icon kinds for items, such as clock, alert, task and box.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public enum ImageType
	{
		YellowClock,
		RedAlert,
		RequirementsRequest,
		Requirements,
		Task,
		Box,
		Customer,
		Checked
	}
}
