/*
 * Status values of a document block, from received through work.
 */
namespace SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents
{
	public enum BlockStatus
	{
		Received,
		Sended,
		NotConfirmed,
		Ready,
		Work
	}
}
