/*
 * Read-only answer row: subtitle, a fixed answer label from business resources, and answer text
 * filled in by KnoBaseRequirementViewModel.ConventToRowItem.
 */
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
	public class ExpandableAnswerRow : RowItem
	{
		public string Subtitle { get; set; }

		public string AnswerLabelText => StringResources_Business.KNO_SelftestRequirement_AnswerLabel;
		public string Answer { get; set; }
	}
}
