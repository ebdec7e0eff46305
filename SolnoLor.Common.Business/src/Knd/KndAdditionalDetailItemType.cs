/*
 * Kinds of additional detail rows, from inspection approval to violations.
 */
namespace SolnoLor.Common.Business.ViewModels.Knd
{
	public enum KndAdditionalDetailItemType
	{
		InspApprovement,
		InspObjects,
		ControlEvents,
		Authority,
		Approved,
		Reasons,
		DenyReasons,
		InspResult,
		Violation
	}
}
