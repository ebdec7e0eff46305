/*
 * Extends RowItem with status text, link text and a left-side ImageType for one requirements row.
 */
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Common.Business.ViewModels.Kno.AgencyDetail
{
	public class RequirementsRow : RowItem
	{
		public string StatusText { get; set; }
		public string LinkText { get; set; }
		public ImageType LeftImage { get; set; }
	}
}
