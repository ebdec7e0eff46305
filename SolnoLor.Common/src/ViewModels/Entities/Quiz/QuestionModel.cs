/*
 * Wraps a quiz question for binding, tracking a single Answer for RADIO-style types or a list of
 * checked answers for CHECKBOX, plus its visibility. The constructor parses the entity's switcher
 * string into a map from sibling question id to answer ids. CheckDependency then shows the
 * question only when a sibling in the same block holds one of those answers, and clears this
 * question's answers when it is hidden. The Answer and SelectedAnswers setters publish a survey
 * update message with block, question and answer ids. Taps arrive through SelectAnswerCommand, and
 * DoSelectAnswer keeps the AnswerModel flags in line with the stored answers.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Quiz;
using System.Linq;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Entities.Quiz
{
    public class QuestionModel : BaseDecoratedEntity<Question>
    {
        /// <summary>
        /// Keys are the id text of another question in the same block; each value lists answer ids
        /// as text.
        /// </summary>
        public Dictionary<string, List<string>> DependsOn { get; set; }= new Dictionary<string, List<string>>();
        private Answer _answer;

        public QuestionModel(Question question, BaseBlockModel parentBlock) : base(question)
        {
            this.Block = parentBlock;
            this.AnswersModels = question?.Answers?.Select(
                    (Answer x, int i) => new AnswerModel(x, i, (question.Answers?.Count - 1) == i)).ToList();
            ParseDependency();
        }

        public void CheckDependency()
        {
            // A question without dependencies is made visible.
            if (DependsOn.Any())
            {

                bool isVisible = false;
                foreach (var dependency in DependsOn)
                {
                    // Ids are compared as strings to match the text parsed by ParseDependency.
                    var question = Block.Questions.FirstOrDefault(x => x.Entity.Id.ToString() == dependency.Key);
                    // A dependency is met when the sibling's single Answer or any of its checked
                    // answers has a listed id; the first met dependency is enough, so the entries
                    // act as alternatives.
                    if (question != null)
                        if(dependency.Value.Any(x => x == question.Answer?.Id.ToString() || question.SelectedAnswers.Any(y => y.Id.ToString() == x)))
                    {
                        isVisible = true;
                        break;
                    }
                }

                // A hidden question drops its answer, and the Answer setter publishes the change
                // with no answer id for non-text types.
                if (!isVisible && Answer != null)
                {
                    Answer = null;
                    DoSelectAnswer(null);
                }

                // The list is cleared in place and then reassigned through the setter, so an
                // update message is still published.
                if (!isVisible && selectedAnswers.Any())
                {
                    selectedAnswers.Clear();
                    if (AnswersModels != null)
                        foreach (var item in AnswersModels)
                            item.IsSelected = false;
                    SelectedAnswers = selectedAnswers;
                }

                IsVisible = isVisible;
            }
            else IsVisible = true;
        }

        public BaseBlockModel Block { get; private set; }

        void ParseDependency()
        {
            // Example: "12:4,5 13:7" gives {"12": ["4","5"], "13": ["7"]}; a token such as "12" or
            // "12:" has no second part and is skipped, and a repeated id keeps its last list.
            if (Entity.SwitcherQuestionEnable.HasValue())
            {
                var split = Entity.SwitcherQuestionEnable.Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                if (split.Any())
                {
                    foreach (string dependency in split)
                    {
                        var depSplit = dependency.Split(new[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (depSplit.Count() == 2)
                        {
                            var id = depSplit[0];
                            var answers = depSplit[1]?.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                            DependsOn[id] = answers?.ToList() ?? new List<string>();
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Starts hidden until CheckDependency runs from the block constructor.
        /// </summary>
        private bool isVisible = false;

        /// <summary>
        /// STRING and TEXTAREA use the question text, TEXT and TEXTAREA1 show a comment prompt, and
        /// other types use the first answer's text.
        /// </summary>
        public string TextHint
        {
            get
            {
                if (IsOld)
                    return Entity.Text;

                if (Entity.Type == "TEXT" || Entity.Type == "TEXTAREA1")
                {
                    return StringResources.SupportFeedback_YourComment;
                }
                
                return Entity.Answers?.FirstOrDefault()?.Text;
            }
        }

        public bool IsOld
        {
            get { return Entity.Type == "TEXTAREA" || Entity.Type == "STRING"; }
        }

        public bool HeaderVisible
        {
            get
            {
                // For STRING and TEXTAREA the hint equals Text unless Text is overridden, which
                // hides the header.
                return TextHint != Text;
            }
        }

        /// <summary>
        /// One-based, with 0 meaning no answer: the third model's answer gives 3.
        /// </summary>
        public int AnswerIndex
        {
            get
            {
                if (Answer != null && AnswersModels != null)
                {
                    // IndexOf returns -1 when Answer is not in the list, which becomes 0.
                    var index = AnswersModels.Select(x => x.Entity).ToList().IndexOf(Answer) + 1;
                    if (index <= 0) return 0;

                    return index;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Zero and out-of-range values leave Answer unchanged, but the change is still
                // raised.
                if (AnswersModels != null && value > 0 && AnswersModels.Count() >= value)
                {
                    Answer = AnswersModels[value - 1].Entity;
                }

                RaisePropertyChanged(()=> AnswerIndex);
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        private string text;
        public string Text
        {
            // An empty override falls back to the entity's text.
            get { return text.HasValue() ? text : Entity.Text; }
            set
            {
                text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public Answer Answer
        {
            get { return _answer; }
            set
            {
                _answer = value;
                // Text-entry types do not publish on every change; the choice types do.
                if (Entity.Type != "TEXTAREA" && Entity.Type != "TEXTAREA1" &&
                    Entity.Type != "STRING" && Entity.Type != "TEXT")
                    Mvx.Resolve<IMvxMessenger>()
                        .Publish(new SurveyViewModel.SurveyUpdateMessage(this)
                        { AnswerId = (_answer != null) ? (int?)_answer.Id : null, BlockId = Block.Entity.Id, QuesionId = this.Entity.Id });
            }
        }

        public AnswerModel AnswerModel
        {
            // Gives null when no model wraps the current answer.
            get { return AnswersModels?.FirstOrDefault(x => x.Entity == Answer); }
            set
            {
                if (value != null)
                {
                    Answer = value.Entity;
                }
                else Answer = null;
                RaisePropertyChanged(()=> AnswerModel);
            }
        }

        private List<Answer> selectedAnswers = new List<Answer>();
        private List<AnswerModel> answersModels;
        private MvxCommand<AnswerModel> _selectAnswerCommand;

        public List<Answer> SelectedAnswers
        {
            get { return selectedAnswers; }
            set
            {
                selectedAnswers = value;
                Mvx.Resolve<IMvxMessenger>()
                    .Publish(new SurveyViewModel.SurveyUpdateMessage(this)
                    { AnswerId = (_answer != null) ? (int?)_answer.Id : null , BlockId = Block.Entity.Id, QuesionId = this.Entity.Id });
            }
        }

        public string AnswerText
        {
            get { return Answer?.Text??string.Empty; }
            set {
                // A non-empty value is written into the first answer's Text, changing that shared
                // Answer object; an empty value clears the answer.
                if (value.HasValue())
                {
                    Answer = AnswersModels?.FirstOrDefault()?.Entity;
                    if (Answer != null)
                    {
                        Answer.Text = value;
                    }
                }
                else Answer = null;

                RaisePropertyChanged(()=> AnswerText);
            }
        }

        public ICommand SelectAnswerCommand
        {
            get
            {
                // The command is created on first access and reused afterwards.
                _selectAnswerCommand = _selectAnswerCommand ?? new MvxCommand<AnswerModel>(DoSelectAnswer);
                return _selectAnswerCommand;
            }
        }

        void DoSelectAnswer(AnswerModel obj)
        {
            switch (Entity.Type)
            {
                // Only the tapped model is flagged; a null argument clears every flag and the
                // answer.
                case "RADIO":
                    if (AnswersModels == null)
                        break;
                    foreach (var item in AnswersModels)
                    {
                        item.IsSelected = obj == item;
                    }

                    Answer = obj?.Entity;

                    break;
                case "CHECKBOX":
                    // Each tap toggles the tapped answer in or out of the checked list and sets
                    // its model flag to match.
                    if (!selectedAnswers.Contains(obj?.Entity))
                    {
                        selectedAnswers.Add(obj?.Entity);
                        foreach (var item in AnswersModels)
                        {
                            if (obj == item)
                                item.IsSelected = true;
                        }
                    }
                    else if (selectedAnswers.Contains(obj?.Entity))
                    {
                        selectedAnswers.Remove(obj?.Entity);
                        foreach (var item in AnswersModels)
                        {
                            if (obj == item)
                                item.IsSelected = false;
                        }
                    }

                    // Reassigning through the setter publishes the update message.
                    SelectedAnswers = selectedAnswers;

                    break;
            }
        }

        public List<AnswerModel> AnswersModels
        {
            get { return answersModels; }
            set
            {
                answersModels = value;
                RaisePropertyChanged(() => AnswersModels);
            }
        }
    }
}
