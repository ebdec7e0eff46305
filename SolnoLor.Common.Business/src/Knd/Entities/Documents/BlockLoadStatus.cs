/*
 * Load states of a document block: loading, failed or complete.
 */
namespace SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents
{
	public enum BlockLoadStatus
	{
		Loading,
		LoadError,
		LoadComplete
	}
}
