/*
 * One selectable answer option; the answer handler reads IsSelected and AnswerType.
 */
using SolnoLor.Entities.KNO;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
	public class QuestionRowItem
	{
		public bool IsSelected { get; set; }
		public string Text { get; set; }
		public KnoAnswerType AnswerType { get; set; }
	}
}
