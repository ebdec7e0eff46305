/*
 * Lists a survey in a RecyclerView: position 0 is a header with the quiz details, and each later
 * position is one question from the visible blocks, flattened in block order. Question rows keep
 * their block and the question's index in it, and write answers straight back into the question
 * models from star taps, the block's switch and the comment field. Each row also shows a running
 * number counted over the questions whose content is shown. SetItems replaces the block list and
 * refreshes everything; the flat question list is rebuilt from Blocks on every read of Items or
 * ItemCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Common.ViewModels.Entities.Quiz;
using SolnoLor.Entities.Quiz;
using Object = Java.Lang.Object;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class SurveyRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View-type codes; the header type is returned only for position 0.
        /// </summary>
        private static int HeaderViewType = 0;
        private static int RegularViewType = 1;

        private Context _context;
        private SurveyViewModel _viewModel;
        private RecyclerView _recyclerView;

        public SurveyRecyclerAdapter(Context context, SurveyViewModel viewModel, RecyclerView recyclerView)
        {
            _context = context;
            _viewModel = viewModel;
            _recyclerView = recyclerView;
        }

        /// <summary>
        /// Rebuilt on each access. Blocks with IsVisible false are left out, but switch blocks
        /// whose content is hidden still contribute their questions, so those questions take rows.
        /// </summary>
        public List<QuestionModel> Items => Blocks == null
            ? new List<QuestionModel>()
            : Blocks.Where(x => x.IsVisible).SelectMany(x => x.Questions).ToList();
        /// <summary>
        /// One extra row for the header, so with no blocks the count is 1.
        /// </summary>
        public override int ItemCount => Items.Count + 1;

        public List<BaseBlockModel> Blocks { get; private set; }

        public void SetItems(List<BaseBlockModel> items)
        {
            Blocks = items;
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position)
        {
            if (position == 0)
            {
                return HeaderViewType;
            }
            return RegularViewType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Здесь мы создаём ViewHolder
            LayoutInflater layoutInflater = LayoutInflater.From(parent.Context);

            if (viewType == HeaderViewType)
            {
                // The header holder fills itself from QuizDetails when created, and again on every
                // bind.
                return new HeaderViewHolder(layoutInflater.Inflate(Resource.Layout.item_surveyheader, parent, false), _viewModel.QuizDetails);
            }

            // Question rows get the adapter and the parent RecyclerView along with the layout.
            return new RegularViewHolder(layoutInflater.Inflate(Resource.Layout.item_question, parent, false), _context, this, _recyclerView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is RegularViewHolder rholder)
            {
                // Subtracting one skips the header; the owning block is then found by reference to
                // the question.
                var curQuestion = Items[position - 1];
                var block = Blocks.FirstOrDefault(x => x.Questions.Contains(curQuestion));

                // j becomes the displayed number: questions are counted over visible blocks,
                // skipping switch blocks with hidden content, until the current one. Example: A
                // with 2 questions, a hidden-content switch B with 1, C with 3; the second
                // question of C gets 2 + 2 = 4. For a question inside B the loop stops at B, so
                // its number is the count of shown questions before it, here 2.
                var j = 0;
                foreach (var baseBlockModel in Blocks)
                {
                    if (baseBlockModel.IsVisible)
                    {
                        if (baseBlockModel is SwitchBlockModel switchBlock && !switchBlock.ContentVisible)
                        {
                            if (baseBlockModel == block) break;
                            continue;
                        }

                        foreach (var questionModel in baseBlockModel.Questions)
                        {
                            j++;

                            if (questionModel == curQuestion) break;
                        }
                    }
                    if (baseBlockModel == block) break;
                }

                // The index within the block is used to read the model, and j only for the number
                // on screen.
                rholder.RebindViewHolder(block, block.Questions.IndexOf(curQuestion), j);
            }
            else if (holder is HeaderViewHolder hholder)
            {
                hholder.RebindViewHolder(_viewModel.QuizDetails);
            }
        }

        /// <summary>
        /// Shows the quiz details; null details leave the text fields as they were.
        /// </summary>
        internal class HeaderViewHolder : RecyclerView.ViewHolder
        {
            [BindView(Resource.Id.departManenTextView)]
            TextView _surveyDepartment;

            [BindView(Resource.Id.passportTextView)]
            TextView _surveyPassport;

            [BindView(Resource.Id.targetTextView)]
            TextView _surveyTarget;

            [BindView(Resource.Id.dateTextView)]
            TextView _surveyDate;
            public HeaderViewHolder(View itemView, QuizResponse details) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
                RebindViewHolder(details);
            }

            public void RebindViewHolder(QuizResponse details)
            {
                if (details != null)
                {
                    _surveyDepartment.Text = details.DepartmentTitle;
                    _surveyPassport.Text = details.PassportTitle;
                    _surveyTarget.Text = details.TargetTitle;
                    // The request date is shown as day, month and four-digit year separated by
                    // dots.
                    _surveyDate.Text = details.RequestDate.ToString("dd.MM.yyyy");
                }
            }
        }

        /// <summary>
        /// Acts as its own switch listener and comment text watcher and is handed to the stars
        /// adapter, so every input writes into the question at _questionIndex of _block, both set
        /// by RebindViewHolder.
        /// </summary>
        internal class RegularViewHolder : RecyclerView.ViewHolder, ITextWatcher, View.IOnClickListener, CompoundButton.IOnCheckedChangeListener
        {
            SurveyRecyclerAdapter _adapter;
            FeedbackStarsAdapter _starsAdapter;

            private int _questionIndex;
            private BaseBlockModel _block;
            private RecyclerView _parentRecyclerView;

            [BindView(Resource.Id.questionSwitch)]
            Android.Support.V7.Widget.SwitchCompat _questionSwitch;

            [BindView(Resource.Id.questionNumber)]
            TextView _questionNumber;

            [BindView(Resource.Id.title)]
            TextView _questionTitle;

            [BindView(Resource.Id.starsRecycler)]
            RecyclerView _starsRecycler;

            [BindView(Resource.Id.comment)]
            TextInputLayout _comment;

            [BindView(Resource.Id.starsLayout)]
            LinearLayout _starsLayout;

            [BindView(Resource.Id.switchLayout)]
            LinearLayout _switchLayout;

            [BindView(Resource.Id.divider)]
            View _divider;

            /// <summary>
            /// Listeners are attached once here; rebinding only changes which question they update.
            /// </summary>
            public RegularViewHolder(View itemView, Context context, SurveyRecyclerAdapter adapter, RecyclerView recyclerView) : base(itemView)
            {
                _adapter = adapter;
                _parentRecyclerView = recyclerView;

                Cheeseknife.Bind(this, itemView);

                _starsRecycler.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Horizontal, false));
                _starsAdapter = new FeedbackStarsAdapter(this, false);
                _starsRecycler.SetAdapter(_starsAdapter);

                _questionSwitch.SetOnCheckedChangeListener(this);
                _comment.EditText.AddTextChangedListener(this);
            }

            /// <summary>
            /// An index past the block's question count leaves the row unchanged; any exception is
            /// traced and swallowed.
            /// </summary>
            public void RebindViewHolder(BaseBlockModel block, int questionIndex, int overallIndex)
            {
                _block = block;
                _questionIndex = questionIndex;

                try
                {
                    if (block.Questions.Count > questionIndex)
                    {
                        var question = block.Questions[questionIndex];
                        _questionNumber.Text = overallIndex + ". ";
                        _questionTitle.Text = question.Entity.Text;

                        // The rating is the 1-based position of the chosen answer: the third
                        // answer gives 3, and no answer gives IndexOf -1, so 0.
                        _starsAdapter.CurrentRating = question.Entity.Answers.IndexOf(question.Answer) + 1;

                        var switchBlock = block as SwitchBlockModel;

                        // The switch row appears only on the first question of a block whose
                        // entity is a switcher.
                        _switchLayout.SetBooleanVisibility(questionIndex == 0 && switchBlock != null && switchBlock.Entity.IsSwitcher);

                        var shouldShowContent = true;
                        if (switchBlock != null)
                        {
                            // _block is already assigned above, so if this changes Checked,
                            // OnCheckedChanged writes the same value back into this block rather
                            // than the one bound before.
                            _questionSwitch.Checked = switchBlock != null ? switchBlock.IsSwitchedOn : false;
                            _questionSwitch.Text = switchBlock.Entity.Name;

                            shouldShowContent = switchBlock.ContentVisible;
                        }

                        // RADIO questions show stars and TEXTAREA questions show the comment;
                        // both, and the divider, are hidden while a switch block's content is
                        // hidden.
                        _starsLayout.SetBooleanVisibility(question.Entity.Type == "RADIO" && shouldShowContent);
                        _divider.SetBooleanVisibility(shouldShowContent);
                        _comment.SetBooleanVisibility(question.Entity.Type == "TEXTAREA" && shouldShowContent);

                        if (_comment.Visibility == ViewStates.Visible)
                        {
                            // Setting the text runs OnTextChanged for the newly bound question,
                            // which makes its first answer the selected one and stores this text
                            // on it.
                            _comment.EditText.Text = question.AnswerText;
                        }

                        if (question.Answer != null && question.Entity != null && question.Entity.Answers != null && question.Entity.Type == "RADIO" && question.Entity.Answers.Contains(question.Answer))
                        {
                            _starsAdapter.CurrentRating = question.Entity.Answers.IndexOf(question.Answer) + 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Mvx.Trace($"{ex}");
                }
            }

            /// <summary>
            /// v must be a child of the stars recycler. Example: tapping the third star gives
            /// adapter position 2, rating 3 and Answers[2] as the stored answer.
            /// </summary>
            public void OnClick(View v)
            {
                if (_starsAdapter != null)
                {
                    try
                    {
                        if (_block.Questions.Count > _questionIndex)
                        {
                            var question = _block.Questions[_questionIndex];
                            var childPosition = _starsRecycler.GetChildAdapterPosition(v);
                            _starsAdapter.CurrentRating = childPosition + 1; ;
                            _block.Questions[_questionIndex].Answer = question.Entity.Answers[childPosition];
                        }
                    }
                    catch (Exception ex)
                    { }
                }
            }

            public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
            {
                // The switch state is kept on the block itself, and only while the index still
                // points at one of its questions.
                if (_block is SwitchBlockModel && _block.Questions.Count > _questionIndex)
                {
                    (_block as SwitchBlockModel).IsSwitchedOn = isChecked;
                }
            }

            public void AfterTextChanged(IEditable s)
            {

            }

            public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
            {

            }

            /// <summary>
            /// Each change stores the full text on the question's first answer and makes that
            /// answer the selected one, but only while the comment is visible on a TEXTAREA
            /// question.
            /// </summary>
            public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
            {
                var question = _block.Questions[_questionIndex];
                if (_comment != null
                && _comment.Visibility == ViewStates.Visible
                && question != null
                && question.Entity.Type == "TEXTAREA")
                {
                    question.Answer = question.Entity.Answers.FirstOrDefault();
                    question.Answer.Text = s.ToString();
                }
            }
        }
    }
}
