/*
 * Shows a survey as a header with the quiz details, followed by the questions of every visible
 * block, flattened in block order. Each question row shows a running number, the question text,
 * and either a five-star rating for RADIO questions or a text box for TEXTAREA questions. The
 * first row of a switch block can also show a switch that turns that block's content on or off.
 * Row holders write the user's answers straight back into the question models: a star tap picks
 * the answer at the same index, and typed text goes into the first answer. The list of questions
 * is rebuilt from Blocks on every access, so count and binding always reflect the current block
 * visibility.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using System.Linq;
using Android.Widget;
using Android.Text;
using CheeseBind;
using SolnoLor.Entities.Quiz;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.Quiz;
using MvvmCross.Platform;
using Android.Content;
using Java.Util;
using Android.Support.V7.Widget.Helper;
using Android.Animation;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
	public class SurveyRecyclerAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Position 0 is always the header, and every other position is a question.
		/// </summary>
		static int HeaderViewType = 0;
		static int RegularViewType = 1;

		Context _context;
		SurveyViewModel _viewModel;
		RecyclerView _recyclerView;

		public List<QuestionModel> Items
		{
			get
			{
				if (Blocks == null)
				{
					return new List<QuestionModel>() { };
				}

				// A new list is built on each access, so changes to block visibility show up
				// without calling SetItems again; it is empty while Blocks is null.
				return Blocks.Where(x => x.IsVisible).SelectMany(x => x.Questions).ToList();
			}
		}

		public override int ItemCount
		{
			get
			{
				// One extra item for the header at position 0.
				return Items.Count + 1;
			}
		}

		public List<BaseBlockModel> Blocks { get; private set; }

		public SurveyRecyclerAdapter(Context context, SurveyViewModel viewModel, RecyclerView recyclerView)
		{
			_context = context;
			_viewModel = viewModel;
			_recyclerView = recyclerView;
		}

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
			var infalter = LayoutInflater.From(parent.Context);

			if (viewType == HeaderViewType)
			{
				return new HeaderViewHolder(infalter.Inflate(Resource.Layout.include_survey_header, parent, false), _viewModel.QuizDetails);
			}

			return new RegularViewHolder(infalter.Inflate(Resource.Layout.item_survey, parent, false), _context, this, _recyclerView);
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (holder is RegularViewHolder)
			{
				// The header takes position 0, so position 1 maps to the first visible question.
				var curQuestion = Items[position - 1];

				// The question's block is found by reference, so if the same question object
				// appeared in two blocks, the first of them would be used.
				BaseBlockModel baseBlock = Blocks.FirstOrDefault(x => x.Questions.Contains(curQuestion));

				// Running number: counts questions in visible blocks up to and including the
				// current one, and skips switch blocks whose content is hidden. With blocks A (3
				// questions), B (switched off, 2 questions) and C (2 questions), the second
				// question of C gets 3 + 0 + 2 = 5.
				var overallIndex = 0;
				foreach (var block in Blocks)
				{
					if (block.IsVisible)
					{
						// A hidden switch block adds nothing to the count. If it holds the current
						// question, the count stops at the total of the blocks before it.
						if (block is SwitchBlockModel && !(block as SwitchBlockModel).ContentVisible)
						{
							if (block == baseBlock)
							{
								break;
							}
							continue;
						}

						foreach (var question in block.Questions)
						{
							overallIndex++;
							if (question == curQuestion)
							{
								break;
							}
						}
					}

					// The inner loop only leaves the current block, so this stops the walk once
					// the current question's block has been counted.
					if (block == baseBlock)
					{
						break;
					}
				}

				(holder as RegularViewHolder).RebindViewHolder(baseBlock, baseBlock.Questions.IndexOf(curQuestion), overallIndex);
			}
			else if (holder is HeaderViewHolder)
			{
				(holder as HeaderViewHolder).RebindViewHolder(_viewModel.QuizDetails);
			}

		}

		class HeaderViewHolder : RecyclerView.ViewHolder
		{
			[BindView(Resource.Id.text_view_department)]
			TextView _surveyDepartment;

			[BindView(Resource.Id.text_view_passport)]
			TextView _surveyPassport;

			[BindView(Resource.Id.text_view_target)]
			TextView _surveyTarget;

			[BindView(Resource.Id.text_view_date)]
			TextView _surveyDate;

			public HeaderViewHolder(View itemView, QuizResponse details) : base(itemView)
			{
				Cheeseknife.Bind(this, itemView);
				// Fills the fields as soon as the holder is created; a null details object leaves
				// the views unchanged.
				RebindViewHolder(details);
			}

			public void RebindViewHolder(QuizResponse details)
			{
				if (details != null)
				{
					_surveyDepartment.Text = details.DepartmentTitle;
					_surveyPassport.Text = details.PassportTitle;
					_surveyTarget.Text = details.TargetTitle;
					_surveyDate.Text = details.RequestDate.ToString("dd.MM.yyyy");
				}
			}
		}

		/// <summary>
		/// A question row that acts as its own switch, text and star-click listener. Its _block and
		/// _questionIndex fields tell each listener which question to update.
		/// </summary>
		class RegularViewHolder : RecyclerView.ViewHolder, ITextWatcher, Android.Views.View.IOnClickListener, CompoundButton.IOnCheckedChangeListener
		{
			SurveyRecyclerAdapter _adapter;
			FeedbackStarsAdapter _starsAdapter;
			int _questionIndex;
			BaseBlockModel _block;
			RecyclerView _parentRecyclerView;

			[BindView(Resource.Id.switcher)]
			SwitchCompat _questionSwitch;

			[BindView(Resource.Id.text_view_question_number)]
			TextView _questionNumber;

			[BindView(Resource.Id.text_view_question)]
			TextView _questionTitle;

			[BindView(Resource.Id.question_stars_recyclerview)]
			RecyclerView _starsRecycler;

			[BindView(Resource.Id.input_layout_question)]
			Android.Support.Design.Widget.TextInputLayout _comment;

			[BindView(Resource.Id.linear_layout_question_stars)]
			LinearLayout _starsLayout;

			[BindView(Resource.Id.linear_layout_language_switch)]
			LinearLayout _switchLayout;

			[BindView(Resource.Id.divider)]
			View _divider;

			public RegularViewHolder(View itemView, Context context, SurveyRecyclerAdapter adapter, RecyclerView recyclerView) : base(itemView)
			{
				Cheeseknife.Bind(this, itemView);
				_adapter = adapter;
				_parentRecyclerView = recyclerView;

				// Stars

				_starsRecycler.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Horizontal, false));
				// Each row has its own star adapter, with this holder as the click listener for
				// every star.
				_starsAdapter = new FeedbackStarsAdapter(this, false);
				_starsRecycler.SetAdapter(_starsAdapter);

				// Listeners

				_questionSwitch.SetOnCheckedChangeListener(this);
				_comment.EditText.AddTextChangedListener(this);
			}

			/// <summary>
			/// Binds the question at questionIndex within block. Any exception during binding is
			/// logged and not rethrown.
			/// </summary>
			public void RebindViewHolder(BaseBlockModel block, int questionIndex, int overallIndex)
			{
				_block = block;
				_questionIndex = questionIndex;

				try
				{
					// An index past the end of the block leaves the row showing its previous
					// content.
					if (block.Questions.Count > questionIndex)
					{
						var currentQuestion = block.Questions[questionIndex];

						_questionNumber.Text = $"{overallIndex}. ";
						_questionTitle.Text = currentQuestion.Entity.Text;
						// IndexOf gives -1 when no answer is chosen, so an unanswered question
						// shows 0 stars.
						_starsAdapter.CurrentRating = currentQuestion.Entity.Answers.IndexOf(currentQuestion.Answer) + 1;

						var switchBlock = block as SwitchBlockModel;

						// The switch appears only on the first question of a switch block that is
						// marked as a switcher.
						Utils.SetBooleanVisibility(_switchLayout, questionIndex == 0 && switchBlock != null && switchBlock.Entity.IsSwitcher);

						bool isContentVisible = true;
						if (switchBlock != null)
						{
							// Setting Checked from code calls OnCheckedChanged, which writes the
							// same value back to IsSwitchedOn.
							_questionSwitch.Checked = switchBlock != null && switchBlock.IsSwitchedOn;
							_questionSwitch.Text = switchBlock.Entity.Name;
							isContentVisible = switchBlock.ContentVisible;
						}

						Utils.SetBooleanVisibility(_starsLayout, currentQuestion.Entity.Type == "RADIO" && isContentVisible);
						Utils.SetBooleanVisibility(_divider, isContentVisible);
						Utils.SetBooleanVisibility(_comment, currentQuestion.Entity.Type == "TEXTAREA" && isContentVisible);

						if (_comment.Visibility == ViewStates.Visible)
						{
							// Assigning this text fires OnTextChanged, which stores it again in
							// the question's first answer.
							_comment.EditText.Text = currentQuestion.AnswerText;
						}

						if (currentQuestion.Answer != null && currentQuestion.Entity != null && currentQuestion.Entity.Answers != null && currentQuestion.Entity.Type == "RADIO" && currentQuestion.Entity.Answers.Contains(currentQuestion.Answer))
						{
							_starsAdapter.CurrentRating = currentQuestion.Entity.Answers.IndexOf(currentQuestion.Answer) + 1;
						}
					}
				}
				catch (Exception e)
				{
					Mvx.Trace(e.ToString());
				}
			}

			public void OnClick(Android.Views.View v)
			{
				if (_starsAdapter != null)
				{
					try
					{
						if (_block.Questions.Count > _questionIndex)
						{
							var question = _block.Questions[_questionIndex];

							// The tapped star's position, from 0 to 4: tapping the third star
							// gives 2, which sets the rating to 3 and picks Answers[2]. Any
							// exception is caught and ignored.
							var position = _starsRecycler.GetChildAdapterPosition(v);

							_starsAdapter.CurrentRating = position + 1;
							_block.Questions[_questionIndex].Answer = question.Entity.Answers[position];
						}
					}
					catch (Exception)
					{

					}
				}
			}

			public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
			{
				// Changes the block's switch state only for switch blocks, and only when the bound
				// index is valid.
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

			public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
			{
				// Each keystroke in a visible TEXTAREA sets the question's answer to its first
				// answer option and copies the full text into it.
				QuestionModel currentQuestion = _block.Questions[_questionIndex];
				if (_comment != null && _comment.Visibility == ViewStates.Visible && currentQuestion != null && currentQuestion.Entity.Type == "TEXTAREA")
				{
					currentQuestion.Answer = currentQuestion.Entity.Answers.FirstOrDefault();
					currentQuestion.Answer.Text = s.ToString();
				}
			}
		}
	}
}
