/*
 * Editable question row whose options the answer handler in KnoBaseRequirementViewModel reads
 * back.
 */
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Entities.KNO;
using System.Collections.Generic;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class ExpandableQuestionRow : RowItem
	{
		public string Subtitle { get; set; }
		public List<QuestionRowItem> Answers { get; }

		public ExpandableQuestionRow()
		{
			// The options are fixed and always in the order Inapplicable, No, Yes. None starts
			// selected because IsSelected defaults to false.
			Answers = new List<QuestionRowItem>(3)
			{
				new QuestionRowItem
				{
					Text = StringResources_Business.KNO_SelftestRequirement_Inapplicable,
					AnswerType = KnoAnswerType.Inapplicable
				},
				new QuestionRowItem
				{
					Text = StringResources.No,
					AnswerType = KnoAnswerType.No
				},
				new QuestionRowItem
				{
					Text = StringResources.Yes,
					AnswerType = KnoAnswerType.Yes
				}
			};
		}
	}
}
