/*
 * Wraps one quiz answer for binding, holding its zero-based position among the question's answers,
 * whether it is the final entry, and a selection flag that notifies views whenever it is set.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Quiz;

namespace SolnoLor.Common.ViewModels.Entities.Quiz
{
    public class AnswerModel : BaseDecoratedEntity<Answer>
    {
        /// <summary>
        /// QuestionModel passes the list position and sets isLast only for the final answer.
        /// </summary>
        public AnswerModel(Answer question, int i, bool isLast) : base(question)
        {
            Index = i;
            IsLast = isLast;
        }

        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public bool IsLast { get; set; }
        public int Index { get; set; }

        private MvxCommand<AnswerModel> _selectAnswerCommand;
    }
}
