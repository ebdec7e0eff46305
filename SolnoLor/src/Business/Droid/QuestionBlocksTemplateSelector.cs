/*
 * Picks the recycler cell layout for each quiz question from its entity type, using the layout
 * resource id itself as the view type.
 */
namespace SolnoLor.Business.Droid
{
    using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
    using SolnoLor.Common.ViewModels.Entities.Quiz;

    public class QuestionBlocksTemplateSelector : MvxTemplateSelector<QuestionModel>
	{
		/// <summary>
		/// Because view types are layout ids, mapping a view type back to its layout returns it
		/// unchanged.
		/// </summary>
		public override int GetItemLayoutId(int fromViewType)
		{
			return fromViewType;
		}

		protected override int SelectItemViewType(QuestionModel forItemObject)
		{
            if (forItemObject != null)
            {
                // Four text-entry types share the string cell. A null item, a null entity or any
                // other type yields 0, which names no layout.
                switch (forItemObject.Entity?.Type)
                {
                    case SolnoLor.Entities.Constants.EQuizType.RADIO:
                        return Resource.Layout.cell_question_radio;

                    case SolnoLor.Entities.Constants.EQuizType.TEXTAREA:
                    case SolnoLor.Entities.Constants.EQuizType.TEXTAREA1:
                    case SolnoLor.Entities.Constants.EQuizType.STRING:
                    case SolnoLor.Entities.Constants.EQuizType.TEXT:
                        return Resource.Layout.cell_question_str;

                    case SolnoLor.Entities.Constants.EQuizType.RATING:
                        return Resource.Layout.cell_star_rating;

                    case SolnoLor.Entities.Constants.EQuizType.CHECKBOX:
                        return Resource.Layout.cell_question_checkbox;
                }
            }

            return 0;
		}
	}
}
