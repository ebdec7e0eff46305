/*
 * Wraps a quiz block and its questions for binding, with a subtype for blocks that carry an on/off
 * switch. The constructor wraps each question in a QuestionModel that points back to this block,
 * then asks each one to recompute its visibility from the answers of sibling questions. The
 * explicit conversion from Block chooses the switch subtype when the block is marked as a
 * switcher. Changing a switch through IsSwitchedOn publishes a survey update message on the main
 * thread, while SwitchPleaseNormal changes the state quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Quiz;
// ReSharper disable AssignNullToNotNullAttribute

namespace SolnoLor.Common.ViewModels.Entities.Quiz
{
    public class BaseBlockModel : BaseDecoratedEntity<Block>
    {
        public BaseBlockModel(Block block)
            : base(block)
        {
            // When the block has no questions, Questions keeps its initial empty list rather than
            // becoming null.
            if (block.Questions != null)
            {
                Questions = block.Questions.Select(x => new QuestionModel(x, this)).ToList();
            }

            // Dependencies are checked only after the whole list is assigned, because
            // CheckDependency finds siblings through Block.Questions, which is still empty while
            // the Select runs.
            if (Questions != null)
                foreach (var question in Questions)
                {
                    question.CheckDependency();
                }
        }

        private List<QuestionModel> questions = new List<QuestionModel>();
        private bool _isVisible = true;

        public List<QuestionModel> Questions
        {
            get { return questions;}
            set
            {
                questions = value;
                RaisePropertyChanged(() => Questions);
                RaisePropertyChanged(() => VisibleQuestions);
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; RaisePropertyChanged(()=> IsVisible);}
        }

        /// <summary>
        /// Rebuilt on every read, so views only see visibility changes after RaiseVisbleBlocks or
        /// the Questions setter raises it.
        /// </summary>
        public List<QuestionModel> VisibleQuestions => questions.Where(x => x.IsVisible).ToList();

        /// <summary>
        /// A plain BaseBlockModel yields false here even for a switcher block, because the cast to
        /// SwitchBlockModel gives null.
        /// </summary>
        public bool DroidIsSwitchVisible => Entity.IsSwitcher && (this as SwitchBlockModel)?.IsSwitchVisible == true;

        public static explicit operator BaseBlockModel(Block block)
        {
            if (block.IsSwitcher) return new SwitchBlockModel(block);
            else
                return new BaseBlockModel(block);
        }

        public void RaiseVisbleBlocks()
        {
            RaisePropertyChanged(() => VisibleQuestions);
        }
    }

    public class SwitchBlockModel : BaseBlockModel
    {
        private bool _isSwitchedOn;

        public SwitchBlockModel(Block block) : base(block)
        {
            ParseDependentBlocks(block);

            _isSwitchedOn = block.IsSwitchedOn;
        }

        /// <summary>
        /// A switch with no dependent block ids controls only its own content.
        /// </summary>
        public bool IsIndependentBlock => !SwitchOnBlocks.Any() && !SwitchOffBlocks.Any();

        /// <summary>
        /// Only IsSwitchedOn is raised here: no survey message is published and ContentVisible is
        /// not refreshed.
        /// </summary>
        public  void SwitchPleaseNormal(bool newValue)
        {
            if (_isSwitchedOn == newValue) return;
            _isSwitchedOn = newValue;
            RaisePropertyChanged(() => IsSwitchedOn);
        }

        private bool isSwitchVisible = false;

        public bool IsSwitchVisible {
            get { return isSwitchVisible; }
            set { isSwitchVisible = value; RaisePropertyChanged(() => IsSwitchVisible); RaisePropertyChanged(() => DroidIsSwitchVisible); }
        }

        public bool IsSwitchedOn
        {
            get { return _isSwitchedOn; }
            set
            {
                if (_isSwitchedOn == value) return;
                _isSwitchedOn = value;
                RaisePropertyChanged(() => IsSwitchedOn);
                RaisePropertyChanged(() => ContentVisible);
                // Publishing is posted to the main thread, and the message is flagged as a switch
                // change for this block's id.
                InvokeOnMainThread((() =>
                {
                    Mvx.Resolve<IMvxMessenger>().Publish(new SurveyViewModel.SurveyUpdateMessage(this) { BlockId = this.Entity.Id ,IsSwitch = true});
                }));
                
            }
        }

        public bool ContentVisible
        {
            get
            {
                // Content is hidden only for an independent switch that is off; a switch with
                // dependent blocks keeps its own content shown.
                if (IsIndependentBlock)
                {
                    if(!IsSwitchedOn)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public List<int> SwitchOffBlocks = new List<int>();
        public List<int> SwitchOnBlocks = new List<int>();

        /// <summary>
        /// Example: "3, 5" becomes [3, 5]; an entry that is not an integer makes Convert.ToInt32
        /// throw, which fails the constructor.
        /// </summary>
        private void ParseDependentBlocks(Block block)
        {
            if (block.SwitcherOffBlocks.HasValue())
                SwitchOffBlocks = block.SwitcherOffBlocks.Split(',').Select(arg => Convert.ToInt32(arg.Trim())).ToList();
            if (block.SwitcherOnBlocks.HasValue())
                SwitchOnBlocks = block.SwitcherOnBlocks.Split(',').Select(arg => Convert.ToInt32(arg.Trim())).ToList();
        }
    }
}
