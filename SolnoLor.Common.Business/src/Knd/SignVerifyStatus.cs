/*
 * Outcomes of a signature check, including running, error and warning.
 */
namespace SolnoLor.Common.Business.ViewModels.Knd
{
	public enum SignVerifyStatus
	{
		Confirmed,
		NotConfirmed,
		Running,
		Error,
		Warning
	}
}
