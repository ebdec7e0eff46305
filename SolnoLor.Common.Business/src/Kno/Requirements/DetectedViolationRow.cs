/*
 * Row item carrying two display strings: an items text and an end-row text.
 */
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
	public class DetectedViolationRow : RowItem
	{
		public string ItemsText { get; set; }
		public string EndRowText { get; set; }
	}
}
