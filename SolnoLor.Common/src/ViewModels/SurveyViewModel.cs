/*
 * Runs a questionnaire screen. When the view loads, it fetches a quiz by order id or by beta id
 * and wraps each quiz block in a block model. It then applies switch-block visibility and question
 * dependencies, and numbers the counted visible questions. Answers feed back along two paths:
 * question PropertyChanged events for AnswerText refresh CanSubmit, and a SurveyUpdateMessage sent
 * through the messenger re-runs switch invalidation, dependency checks and numbering. SendCommand
 * gathers the answers from visible blocks into QaItem records, submits them, and on success
 * deletes cache records before showing a splash screen. Init has to run before ViewLoaded, because
 * loading reads the ids it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.Quiz;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Data.Repository;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Quiz;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels
{
    /// <summary>
    /// Every computed property here reads from _questionBlocks, so any visibility change has to be
    /// followed by the matching RaisePropertyChanged calls for bindings to refresh.
    /// </summary>
    public class SurveyViewModel : BusyCapableViewModel
    {
        private readonly IQuizContentProvider _quizContentProvider;
        private MvxCommand _closeCommand;
        private MvxCommand _sendCommand;
        private bool canSubmit;
        private IMvxMessenger _messenger;
        /// <summary>
        /// When this has a value the quiz is loaded by order. Otherwise _betaId is used, and
        /// GetQuiz receives true as its first argument.
        /// </summary>
        private string _orderId;
        private string _betaId;
        private string _subserviceId;
        /// <summary>
        /// Kept so ViewUnloaded can remove exactly this subscription.
        /// </summary>
        private MvxSubscriptionToken _updateSurveySubsToken;
        private QuizResponse _quizDetails;
        private MvxCommand _aboutServiceCommand;
        /// <summary>
        /// When this has a value, AboutServiceVisible can be true and AboutServiceCommand can
        /// navigate.
        /// </summary>
        private string _passportServieId;

        public SurveyViewModel(IQuizContentProvider quizContentProvider, IMvxMessenger messenger)
        {
            _quizContentProvider = quizContentProvider;
            _messenger = messenger;
        }

        /// <summary>
        /// Starts empty, so the counts read 0 and the block lists are empty before loading.
        /// LoadQuestions replaces this field directly rather than through the setter, so it raises
        /// the change notifications itself.
        /// </summary>
        private List<BaseBlockModel> _questionBlocks = new List<BaseBlockModel>();

        /// <summary>
        /// The setter also raises VisibleQuestionBlocks because that property is derived from this
        /// list.
        /// </summary>
        public List<BaseBlockModel> QuestionBlocks
        {
            get { return _questionBlocks; }
            set
            {
                _questionBlocks = value;
                RaisePropertyChanged(() => QuestionBlocks);
                RaisePropertyChanged(() => VisibleQuestionBlocks);
            }
        }

        /// <summary>
        /// Builds a new filtered list on every read, so bindings only see visibility changes when a
        /// notification is raised, as InvalidateBlocks does.
        /// </summary>
        public List<BaseBlockModel> VisibleQuestionBlocks
        {
            get { return _questionBlocks.Where(x => x.IsVisible).ToList(); }
        }

        /// <summary>
        /// Takes every question of each visible block, including questions that are themselves
        /// hidden, because it flattens Questions and not VisibleQuestions.
        /// </summary>
        public List<QuestionModel> listVisibleQuestions
        {
            get
            {
                return _questionBlocks.Where(x => x.IsVisible)
                .ToList()
                .SelectMany(y => y.Questions)
                .ToList();

            }
        }
        /// <summary>
        /// Attaches the handler only to questions in blocks that are visible at call time. A block
        /// that becomes visible later gets no handler until this method runs again.
        /// </summary>
        private void SubscriptionQuestionPropertyChange()
        {
            if (listVisibleQuestions == null) return;
            foreach (var item in listVisibleQuestions)
            {
                item.PropertyChanged += Item_PropertyChanged;
            }
        }
        private void UnsubscribeQuestionPropertyChange()
        {
            if (listVisibleQuestions == null) return;
            foreach (var item in listVisibleQuestions)
            {
                item.PropertyChanged -= Item_PropertyChanged;
            }
        }

        /// <summary>
        /// Only AnswerText changes trigger a CanSubmit re-evaluation. Every other property name is
        /// ignored.
        /// </summary>
        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "AnswerText":
                    RaisePropertyChanged(() => CanSubmit);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sums VisibleQuestions over visible blocks. For example, two visible blocks holding 3 and
        /// 2 visible questions give 5, and a hidden block adds nothing.
        /// </summary>
        public int CountVisibleQuestionBlocks
        {
            get { return _questionBlocks.Where(x => x.IsVisible).Sum(y => y.VisibleQuestions.Count); }
        }

        /// <summary>
        /// A question counts as answered when it has a single Answer or at least one
        /// SelectedAnswers entry. It uses the same filters as CountVisibleQuestionBlocks, so the
        /// two values can be compared directly.
        /// </summary>
        public int CountVisibleAnswers
        {
            get
            {
                return _questionBlocks.Where(x => x.IsVisible).Sum(y => y.VisibleQuestions.Count(z => z.Answer != null || z.SelectedAnswers.Count > 0));
            }
        }

        public override string PageTitle
        {
            get { return StringResources.Survey_Rate; }
        }

        public ICommand CloseCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings always receive the
                // same command instance.
                _closeCommand = _closeCommand ?? new MvxCommand(() => Close(this));
                return _closeCommand;
            }
        }

        public ICommand AboutServiceCommand
        {
            get
            {
                _aboutServiceCommand = _aboutServiceCommand ?? new MvxCommand(DoAboutServiceCommand);
                return _aboutServiceCommand;
            }
        }

        /// <summary>
        /// Does nothing when no passport service id was passed to Init.
        /// </summary>
        private void DoAboutServiceCommand()
        {
            if (_passportServieId.HasValue())
            {
                ShowViewModel<CatalogSubserviceViewModel>(new
                {
                    passportServiceId = _passportServieId
                });
            }
        }
        public ICommand SendCommand
        {
            get
            {
                _sendCommand = _sendCommand ?? new MvxCommand(DoSendCommand);
                return _sendCommand;
            }
        }

        /// <summary>
        /// For the two MKGU-ORDER-V2 codes, one visible question in a visible block with a non-null
        /// Answer is enough, and SelectedAnswers does not count. For all other quizzes, every
        /// visible question in a visible block must be optional or answered through Answer or
        /// SelectedAnswers.
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                if (_quizDetails is not null)
                {
                    if (_quizDetails.QuizCode == "MKGU-ORDER-V2" || _quizDetails.QuizCode == "MKGU-ORDER-V2-ONLINE")
                    {
                        if (_questionBlocks is null)
                            return false;
                        return _questionBlocks.Where(x => x.IsVisible).SelectMany(x => x.Questions).Where(x => x.IsVisible)
                            .Any(r => r.Answer != null);
                    }
                }


                // When there are no blocks, All over the empty sequence returns true, so with no
                // quiz loaded this path yields true.
                if (_questionBlocks is null)
                    return false;
                return _questionBlocks.Where(x => x.IsVisible).All(y => y.Questions.Where(z => z.IsVisible)
                    .All(r => !r.Entity.Required || r.Answer != null || r.SelectedAnswers.Count > 0));
            }
        }

        /// <summary>
        /// True only when a quiz code is present, the code is not MKGU-ORDER-V2-ONLINE, and a
        /// passport service id was supplied.
        /// </summary>
        public bool AboutServiceVisible
        {
            get
            {
                if (!string.IsNullOrEmpty(_quizDetails?.QuizCode))
                    if (_quizDetails?.QuizCode != "MKGU-ORDER-V2-ONLINE")
                    {
                        return _passportServieId.HasValue();
                    }

                return false;
            }
        }

        /// <summary>
        /// The setter raises AboutServiceVisible and IsCensus as well, because both are computed
        /// from the quiz code.
        /// </summary>
        public QuizResponse QuizDetails
        {
            get { return _quizDetails; }
            set
            {
                _quizDetails = value;
                RaisePropertyChanged(() => QuizDetails);
                RaisePropertyChanged(() => AboutServiceVisible);
                RaisePropertyChanged(() => IsCensus);

            }
        }

        public bool IsCensus => _quizDetails?.QuizCode == "QUIZ-Perepis2020";
        
        private async void DoSendCommand()
        {
            // The metric is reported before validation, so it is sent even when Validate fails or
            // no quiz is loaded. When no quiz is loaded it carries no service_id.
            MetricaParameter param = new MetricaParameter();
            if (_quizDetails != null)
                param.Parameters.Add("service_id", _quizDetails.TargetId);
            ReportMetricaEvent(MetrikaEvents.SurveySended, param);


            if (!Validate(true) || _quizDetails == null)
                return;

            var answers = new List<QaItem>();

            foreach (var block in _questionBlocks.Where(block => block.IsVisible))
            {
                // A visible switch block whose ContentVisible is false contributes none of its
                // answers.
                var switchBlock = block as SwitchBlockModel;
                if (switchBlock != null)
                {
                    if (!switchBlock.ContentVisible)
                        continue;
                }

                // Iterates all questions of the block, visible or not, so any question holding an
                // Answer or selections is sent.
                foreach (var question in block.Questions)
                {
                    // One question can produce both an item for its single Answer and one item for
                    // each selected answer.
                    if (question.Answer != null)
                    {
                        var answer = new QaItem();
                        answer.QuestionId = question.Entity.Id.ToString();
                        answer.AnswerId = question.Answer.Id.ToString();
                        // Free text is copied only for the TEXTAREA, TEXTAREA1 and TEXT types.
                        // Every other type sends just the question and answer ids.
                        if (question.Entity.Type== "TEXTAREA" || question.Entity.Type== "TEXTAREA1"|| question.Entity.Type== "TEXT")
                        {
                            answer.Answer = question.Answer.Text;
                        }
                        answers.Add(answer);
                    }

                    if (question.SelectedAnswers != null&&question.SelectedAnswers.Any())
                    {
                        foreach (var selectedAnswer in question.SelectedAnswers)
                        {
                            var answer = new QaItem();
                            answer.QuestionId = question.Entity.Id.ToString();
                            answer.AnswerId = selectedAnswer.Id.ToString();
                            answers.Add(answer);
                        }
                    }
                }
            }
            
            
            await SendAnswers(answers);
        }

        /// <summary>
        /// The parameter names double as navigation keys. Input, below, supplies betaId under the
        /// same name.
        /// </summary>
        public void Init(string orderId, string betaId, string subserviceId , string passportServieId)
        {
            _orderId = orderId;
            _betaId = betaId;
            _subserviceId = subserviceId;
            this._passportServieId = passportServieId;
        }

        /// <summary>
        /// Subscribes first so messages sent during loading are handled. On iOS and Droid a loaded
        /// survey is not fetched again. Other platforms refetch on every call. LoadQuestions passes
        /// this method to CheckServiceResponse as its retry action, so a retry re-runs all of it.
        /// </summary>
        public override async void ViewLoaded()
        {
            base.ViewLoaded();
            _updateSurveySubsToken = _messenger.Subscribe<SurveyUpdateMessage>(OnSurveyUpdated);

            if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS || Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
            {
                if (!IsDataLoaded)
                {
                    await LoadQuestions();
                }
            }
            else
                await LoadQuestions();

            SubscriptionQuestionPropertyChange();
        }

        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            // The list is cleared in place, so VisibleQuestionBlocks and the counts read empty or
            // zero after unloading.
            _questionBlocks.Clear();
            _messenger.Unsubscribe<SurveyUpdateMessage>(_updateSurveySubsToken);
            UnsubscribeQuestionPropertyChange();
        }

        /// <summary>
        /// Sent through the messenger to report that an answer or a switch changed. BlockId selects
        /// the block to update, and IsSwitch asks for the block's switch targets to be recomputed.
        /// </summary>
        public class SurveyUpdateMessage : MvxMessage
        {
            public SurveyUpdateMessage(object sender) : base(sender)
            {
            }

            public long BlockId { get; set; }

            public long QuesionId { get; set; }

            public long? AnswerId { get; set; }

            public bool IsSelected { get; set; }

            public bool IsSwitch { get; set; }
        }

        protected void OnSurveyUpdated(SurveyUpdateMessage obj)
        {
            if (obj.IsSwitch)
            {
                // The switch block is looked up by BlockId. When no SwitchBlockModel has that id,
                // the switch step is skipped and only the dependency and numbering pass runs.
                SwitchBlockModel switchBlock = QuestionBlocks.FirstOrDefault(x => x.Entity.Id == obj.BlockId) as SwitchBlockModel;
                if (switchBlock != null)
                {
                    InvalidateBlocks(switchBlock);
                }
            }

            // Numbering restarts at 1 and runs across all visible blocks. Each label is rebuilt
            // from Entity.Text, so prefixes never stack. For example, visible counted questions A
            // and B become "1. A" and "2. B", and if A is hidden, B becomes "1. B".
            int i = 0;

            foreach (var block in QuestionBlocks)
            {
                if (block.IsVisible)
                {
                    foreach (var quest in block.Questions)
                    {
                        // Dependencies are re-checked only for questions in the block named by the
                        // message.
                        if (block.Entity.Id == obj.BlockId && quest.DependsOn.Any())
                        {
                            quest.CheckDependency();
                            block.RaiseVisbleBlocks();
                        }

                        if (quest.Entity.Counting && quest.IsVisible)
                        {
                            quest.Text = string.Format("{0}. {1}", ++i, quest.Entity.Text);
                        }
                    }
                }
            }

            RaisePropertyChanged(() => CanSubmit);
        }

        /// <summary>
        /// Calls GetQuiz(false, orderId) when an order id exists and GetQuiz(true, betaId)
        /// otherwise. The two 409 outcomes, the SERVICE_NOT_FOUND one and any other, each lead to a
        /// different splash screen. 204 shows a blocking "expired" popup. Any other response goes
        /// through CheckServiceResponse.
        /// </summary>
        private async Task LoadQuestions()
        {
            ShowIndicator(StringResources.Loading);
            var response =
                await
                    _quizContentProvider.GetQuiz(!_orderId.HasValue(), _orderId.HasValue() ? _orderId : _betaId);

            HideIndicator();

            if (response?.Error?.Code == "409" && response.Data?.ErrorDetails == "SERVICE_NOT_FOUND")
            {
                // On WP and WinRT the survey screen is closed before the splash screen is shown.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP ||
                    Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT)
                {
                    CloseCommand.Execute(null);
                }

                ShowViewModel<SplashScreenViewModel>(new
                {
                    type = SplashType.AfterSurveyErrorBody409
                });
            }
            else if (response?.Error?.Code == "409")
            {
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP ||
                    Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT)
                {
                    CloseCommand.Execute(null);
                }

                ShowViewModel<SplashScreenViewModel>(new
                {
                    type = SplashType.AfterSurveyError409
                });
            }
            else if (response?.Error?.Code == "204")
            {
                // The server's title is replaced with the local expired-quiz text before the popup
                // is shown.
                response.Error.Title = CommonStrings.SurveyViewModel_QuizExpired;
                ShowBlockingPopup(response.Error);
            }
            else if (CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_Survey))
            {
                // A fresh list replaces the previous blocks. Notifications for it are raised after
                // the whole build.
                _questionBlocks = new List<BaseBlockModel>();
                QuizDetails = response.Data;

                RaisePropertyChanged(() => AboutServiceVisible);

                foreach (var block in _quizDetails.Blocks)
                {
                    // Blocks flagged IsSwitcher always become SwitchBlockModel. InvalidateBlocks
                    // relies on this when it casts switcher blocks.
                    if (block.IsSwitcher)
                    {
                        var switchBlock = new SwitchBlockModel(block);
                        _questionBlocks.Add(switchBlock);
                    }
                    else
                    {
                        _questionBlocks.Add(new BaseBlockModel(block));
                    }
                }
                // One counter is shared across all blocks, so numbering continues from block to
                // block and hidden questions take no number.
                int i = 0;

                foreach (var block in _questionBlocks)
                {
                    if (block is SwitchBlockModel)
                    {
                        // Switch blocks are processed in list order. A later switch that targets a
                        // block can override the visibility an earlier switch set on it.
                        InvalidateBlocks(block as SwitchBlockModel);
                    }

                    foreach (var quest in block.Questions)
                    {
                        if (quest.DependsOn.Any())
                        {
                            quest.CheckDependency();
                        }

                        if (quest.Entity.Counting && quest.IsVisible)
                        {
                            quest.Text = string.Format("{0}. {1}", ++i, quest.Entity.Text);
                        }
                    }
                }

            }
            // Runs for every outcome, errors included, so on iOS and Droid a failed load is not
            // retried by a later ViewLoaded.
            DataLoaded();

            if (_questionBlocks != null)
            {
                SubscriptionQuestionPropertyChange();
            }
            RaisePropertyChanged(() => QuestionBlocks);
            RaisePropertyChanged(() => CanSubmit);


        }

        /// <summary>
        /// When a switch lists no targets, it governs only itself. Its IsVisible follows
        /// IsSwitchedOn, and its switch stays visible. Otherwise, on-blocks are shown while the
        /// switch is on and off-blocks while it is off. Nested switch blocks that end up visible
        /// are processed recursively. Block ids are cast to int to match the target lists.
        /// </summary>
        private void InvalidateBlocks(SwitchBlockModel switchBlock)
        {
            IEnumerable<BaseBlockModel> onBlocks;
            IEnumerable<BaseBlockModel> offBlocks = null;

            if (!switchBlock.SwitchOnBlocks.Any() && !switchBlock.SwitchOffBlocks.Any())
            {
                onBlocks = new List<BaseBlockModel>{switchBlock};
                offBlocks = new List<BaseBlockModel>();
            }
            else
            {
                // These queries run lazily during the loops below, so they see the blocks list as
                // it is at that moment.
                onBlocks = _questionBlocks.Where(block => switchBlock.SwitchOnBlocks.Contains((int)block.Entity.Id));
                offBlocks = _questionBlocks.Where(block => switchBlock.SwitchOffBlocks.Contains((int)block.Entity.Id));
            }

            foreach (var block in onBlocks)
            {
                block.IsVisible = switchBlock.IsSwitchedOn;
                var swtch = block as SwitchBlockModel;
                if (swtch != null)
                {
                    // A nested switch is aligned with its parent's state before its own targets
                    // are recomputed.
                    swtch.SwitchPleaseNormal(switchBlock.IsSwitchedOn);
                    swtch.IsSwitchVisible = switchBlock.IsSwitchedOn ||
                                            !switchBlock.SwitchOffBlocks.Any() && !switchBlock.SwitchOnBlocks.Any();

                    if (block.IsVisible && swtch != switchBlock)
                    {
                        InvalidateBlocks(swtch);
                    }
                }
            }


            foreach (var block in offBlocks)
            {
                block.IsVisible = !switchBlock.IsSwitchedOn;
                var swtch = block as SwitchBlockModel;
                if (swtch != null)
                {
                    swtch.SwitchPleaseNormal(switchBlock.IsSwitchedOn);
                    // An off-target switch stays visible while its parent is off. Otherwise it is
                    // visible only if no visible switcher block lists it among its on or off
                    // targets.
                    swtch.IsSwitchVisible = !switchBlock.IsSwitchedOn ||
                        !_questionBlocks.Where(x => x.IsVisible && x.Entity.IsSwitcher).Cast<SwitchBlockModel>()
                            .Any(bl => bl.SwitchOffBlocks.Contains((int)swtch.Entity.Id) || bl.SwitchOnBlocks.Contains((int)swtch.Entity.Id));

                    if (block.IsVisible && swtch != switchBlock)
                    {
                        InvalidateBlocks(swtch);
                    }
                }
            }

            RaisePropertyChanged(() => QuestionBlocks);
            RaisePropertyChanged(() => VisibleQuestionBlocks);
        }

        /// <summary>
        /// Returns without any feedback when neither id is set. Otherwise it submits the order id,
        /// quiz code, target id and answers. On success, cached request records with Mnemonic 120
        /// are deleted; a failure there is only traced and does not stop the success splash. A 409
        /// response shows an error splash, and anything else shows an alert.
        /// </summary>
        private async Task SendAnswers(List<QaItem> answers)
        {
            if (_orderId == null && _betaId == null)
                return;

            ShowIndicator(StringResources.Loading);

            var response =
                await
                    _quizContentProvider.SubmitQuiz(_orderId, _quizDetails.QuizCode, _quizDetails.TargetId,
                        answers);

            HideIndicator();

            if (response != null && !response.HasError)
            {
                try
                {
                    var repo = Mvx.Resolve<IBaseEntityRepository<CacheRequestRecord>>();
                    var records = await repo.SelectEntitiesByExpAsync(x => x.Mnemonic == 120);
                    foreach (var record in records)
                    {
                        await repo.DeleteEntityAsync(record);
                    }
                }
                catch (Exception e)
                {
                    Mvx.Trace("Error while trying to clear feed cache");
                }

                ShowViewModel<SplashScreenViewModel>(new
                {
                    type = SplashType.AfterSurvey
                });
            }
            else if (response?.Error?.Code == "409")
            {
                ShowViewModel<SplashScreenViewModel>(new
                {
                    type = SplashType.AfterSurveyError409
                });
            }
            else
            {
                ShowAlert(StringResources.SurveyView_SendError, null, null, "");
            }
        }

        /// <summary>
        /// Navigation parameters; property names are the Init parameter names.
        /// </summary>
        public class Input
        {
            /// <summary>
            /// The property is named betaId so navigation fills Init's betaId parameter. The other
            /// Init parameters stay null, so the quiz is loaded by beta id.
            /// </summary>
            public Input(string serviceBetaId)
            {
                betaId = serviceBetaId;
            }

            public string betaId { get; }
        }
    }
}
