/*
 * Second-level requirements list: reuses the base list with the same provider and only reports
 * IsLastLevel as true.
 */
using SolnoLor.ContentProviders.Face;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
	public class KnoRequirementsLevel2ListViewModel: KnoRequirementsListViewModel
	{
		protected override bool IsLastLevel
		{
			get { return true; }
		}	

		public KnoRequirementsLevel2ListViewModel(IKnoBusinessContentProvider contentProvider)
			:base(contentProvider){}
	}
}
