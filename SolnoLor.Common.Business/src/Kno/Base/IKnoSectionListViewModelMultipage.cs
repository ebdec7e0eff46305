/*
 * Contract for section lists that load further pages on request.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public interface IKnoSectionListViewModelMultipage
	{
		void LoadMore();
	}
}
