/*
 * Display states of a filter icon: normal, blocked or active.
 */
namespace SolnoLor.Common.Business.ViewModels.Knd
{
	public enum FilterIconState
	{
		Normal,
		Blocked,
		Active
	}
}
