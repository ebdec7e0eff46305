/*
 * Abstract base for a requirement screen whose subclasses build its sections. Init copies the
 * navigation Parameter, and its StatusCode then decides in ConventToRowItem whether each
 * ReqQuestion becomes an editable question row or a read-only answer row. Choosing answers writes
 * them into the question objects and enables the send-to-check button once every question in
 * Requirement.QuestionList is answered. OnSendDeclare posts that list and opens the result screen.
 * AddWaitingRow shows a countdown that a timer refreshes until 1440 minutes have passed since
 * CheckDate, and OnWaitingEnded then removes the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KNO;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public abstract class KnoBaseRequirementViewModel : BusyCapableViewModel, IKnoSectionListViewModel
    {
        /// <summary>
        /// Backing list for Sections. Filling it directly raises no change notification; only the
        /// Sections setter does.
        /// </summary>
        protected List<SectionItem> _sections = new List<SectionItem>();
        /// <summary>
        /// Read by OnSendDeclare, GoToResult and the answer handler, so it must be set before any
        /// of them runs.
        /// </summary>
        protected KnoRequirementResponse Requirement;

        protected KnoBaseRequirementViewModel(IKnoBusinessContentProvider contentProvider)
        {
            ContentProvider = contentProvider;
        }

        public IKnoBusinessContentProvider ContentProvider { get; }

        protected string KnoName { get; set; }
        protected string ReqInListId { get; set; }
        protected string ReqListId { get; set; }
        public KnoReqType KnoType { get; set; }
        protected string StatusName { get; set; }
        protected long AgencyId { get; set; }

        protected ButtonRow DeclareRow { get; set; }
        protected ButtonRow SendRow;
        /// <summary>
        /// Start of the waiting period. MinutesAfterCheck and the countdown text depend on it being
        /// set.
        /// </summary>
        protected DateTime? CheckDate;

        public bool IsNavigatedFromAgencyDetail { get; set; }
        protected KnoReqStatusCode StatusCode { get; set; }
        protected KnoReqStatusCode? OldStatus { get; set; }

        private bool _sendToCheckButtonEnabled;
        private bool _declareButtonEnabled;

        private WaitingRow _waitingRow;
        /// <summary>
        /// Created by AddWaitingRow; it keeps refreshing _waitingRow and is cancelled and cleared
        /// once the wait is over.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Fractional minutes elapsed since CheckDate, measured against DateTime.UtcNow; null while
        /// CheckDate is null.
        /// </summary>
        protected double? MinutesAfterCheck => CheckDate == null ? (double?)null : (DateTime.UtcNow - CheckDate.Value).TotalMinutes;

        /// <summary>
        /// The value is pushed to DeclareRow only when that row exists. A row created after the set
        /// does not receive it from this setter.
        /// </summary>
        protected bool DeclareButtonEnabled
        {
            get => _declareButtonEnabled;
            set
            {
                if (value == _declareButtonEnabled)
                {
                    return;
                }
                _declareButtonEnabled = value;
                if (DeclareRow != null)
                {
                    DeclareRow.ButtonEnabled = value;
                }
            }
        }

        protected bool DeclareButtonVisible { get; set; }

        /// <summary>
        /// Equal values return early, so the row and listeners are touched only on a real change.
        /// Otherwise SendRow, when present, gets the value before the property change is raised.
        /// </summary>
        protected bool SendToCheckButtonEnabled
        {
            get => _sendToCheckButtonEnabled;
            set
            {
                if (value == _sendToCheckButtonEnabled)
                {
                    return;
                }
                if (SendRow != null)
                {
                    SendRow.ButtonEnabled = value;
                }
                _sendToCheckButtonEnabled = value;
                RaisePropertyChanged(() => SendToCheckButtonEnabled);
            }
        }

        protected bool SendToCheckButtonVisible { get; set; }
        protected bool FillAgainButtonVisible { get; set; }

        /// <summary>
        /// Same pattern as SendToCheckButtonEnabled, mirroring the value to AgainRow when it
        /// exists.
        /// </summary>
        protected bool FillAgainButtonEnabled
        {
            get => _fillAgainButtonEnabled;
            set {
                if (value == _fillAgainButtonEnabled)
                {
                    return;
                }
                _fillAgainButtonEnabled = value;
                if (AgainRow != null)
                {
                    AgainRow.ButtonEnabled = value;
                }
                RaisePropertyChanged(() => FillAgainButtonEnabled);
            }
        }

        private bool _fillAgainButtonEnabled;
        protected ButtonRow AgainRow;

        public List<SectionItem> Sections
        {
            get => _sections;
            set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        /// <summary>
        /// StatusCode copied here drives ConventToRowItem, so Init has to run before rows are
        /// built.
        /// </summary>
        public void Init(Parameter param)
        {
            AgencyId = param.AgencyId;
            ReqListId = param.ReqListId;
            ReqInListId = param.ReqInListId;
            KnoName = param.KnoName;
            KnoType = param.Type;
            StatusCode = param.StatusCode;
            StatusName = param.StatusName;
            IsNavigatedFromAgencyDetail = param.IsNavigatedFromAgencyDetail;
        }

        public override void Activated()
        {
            base.Activated();
            // Each activation starts from an empty list. The field is set directly, so no change
            // is raised for it here.
            _sections = new List<SectionItem>();
        }

        /// <summary>
        /// Null gives an empty string, Yes and No get their own texts, and every other value gets
        /// the inapplicable text.
        /// </summary>
        private string GetTextForAnswer(KnoAnswerType? answer)
        {
            if (!answer.HasValue)
            {
                return string.Empty;
            }

            switch (answer)
            {
                case KnoAnswerType.Yes: return StringResources.Yes;
                case KnoAnswerType.No: return StringResources.No;
                default: return StringResources_Business.KNO_SelftestRequirement_Inapplicable;
            }
        }

        /// <summary>
        /// Starts a repeating timer that first fires after timerInterval and then at that period,
        /// and appends a countdown row to the section. GetWaitTimeText reads
        /// MinutesAfterCheck.Value, so CheckDate must be set before this call or it throws.
        /// </summary>
        protected void AddWaitingRow(SectionItem section)
        {
            const int timerInterval = 10000;
            _timer = new Timer(OnTimerCallback, null, timerInterval, timerInterval, false);
            _waitingRow = new WaitingRow
            {
                Title = StringResources_Business.KNO_SelftestRequirement_DelayText,
                TimeToWait = GetWaitTimeText(),
                TextAligment = ItemTextAligment.Center,
                TitleColor = Colors.WhiteWith70Alpha,
                TimeToWaitColor = Colors.White
            };
            section.Rows.Add(_waitingRow);
        }

        /// <summary>
        /// Being async void, this cannot be awaited by its caller. It posts Requirement.ReqInListId
        /// with its QuestionList and acts only when CheckServiceResponse accepts the response.
        /// </summary>
        protected async void OnSendDeclare()
        {
            ShowIndicator(StringResources.Loading);
            var response = await ContentProvider.PostDeclareAnswers(AgencyId, new SelftestAnswerParam
            {
                ReqInListId = Requirement.ReqInListId,
                QuestionList = Requirement.QuestionList
            });
            HideIndicator();
            if (CheckServiceResponse(response))
            {
                // A saved OldStatus is restored first. For any type other than Declaring, that is
                // then overridden with Passed and the second result status text.
                if (OldStatus != null)
                {
                    StatusCode = (KnoReqStatusCode)OldStatus;
                }

                if (KnoType != KnoReqType.Declaring)
                {
                    StatusCode = KnoReqStatusCode.Passed;
                    StatusName = StringResources_Business.Kno_Requirement_Result_StatusText2;
                }
                // A successful send always opens the result screen in declaring mode.
                GoToResult(true);
            }
        }

        protected RowItem ConventToRowItem(ReqQuestion arg)
        {
            RowItem result;
            // The creating and unfilled statuses (the screens fill in under Unfilled) yield editable
            // rows; the listed statuses show read-only answers, and any other status throws.
            switch (StatusCode)
            {
                case KnoReqStatusCode.KnoReqSelftestAvailable:
                case KnoReqStatusCode.Passed:
                case KnoReqStatusCode.DECLINED:
                case KnoReqStatusCode.KnoReqWaitSelftest:
                case KnoReqStatusCode.Declared:
                case KnoReqStatusCode.Sent:
                    result = new ExpandableAnswerRow
                    {
                        Title = arg.Name,
                        Subtitle = arg.LegalAct,
                        Answer = GetTextForAnswer(arg.Answer)
                    };
                    break;
                case KnoReqStatusCode.KnoReqSelftestCreating:
                case KnoReqStatusCode.Unfilled:
                    var row = new ExpandableQuestionRow
                    {
                        Title = arg.Name,
                        Subtitle = arg.LegalAct,
                        Data = arg
                    };
                    // On selection, the first selected option's AnswerType is written into the
                    // ReqQuestion held in Data, or null when none is selected. The send button is
                    // then recomputed over Requirement.QuestionList. With three questions and two
                    // answered it stays disabled, and answering the third enables it.
                    row.OnSelectItemHandler += (sender, args) =>
                    {
                        if (sender is ExpandableQuestionRow s)
                        {
                            var question = (ReqQuestion)s.Data;
                            var selected = s.Answers.FirstOrDefault(x => x.IsSelected);
                            question.Answer = selected?.AnswerType;
                            SendToCheckButtonEnabled = Requirement.QuestionList.All(q => q.Answer != null);
                        }
                    };
                    result = row;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return result;
        }

        /// <summary>
        /// Removes _waitingRow from the first section holding any WaitingRow; does nothing when no
        /// section has one.
        /// </summary>
        protected virtual void OnWaitingEnded()
        {
            var section = _sections.FirstOrDefault(x => x.Rows.Any(r => r is WaitingRow));
            section?.Rows.Remove(_waitingRow);
        }

        /// <summary>
        /// Passes the requirement name, type and origin to KnoRequirementResultViewModel.
        /// StatusCode is not passed along.
        /// </summary>
        protected void GoToResult(bool isDeclaring = false)
        {
            var parser = new KnoRequirementResultViewModel.Parameter
            {
                IsNavigatedFromAgencyDetail = IsNavigatedFromAgencyDetail,
                ReqName = Requirement.ReqName,
                KnoType = KnoType,
                IsDeclaring = isDeclaring
            };
            ShowViewModel<KnoRequirementResultViewModel>(parser);
        }

        /// <summary>
        /// Waiting period in minutes, compared with MinutesAfterCheck; 1440 minutes is 24 hours.
        /// </summary>
        protected const int TimeToNewAtempt = 1440;

        /// <summary>
        /// Splits the remaining time into hours and minutes. For example, 100.7 minutes elapsed
        /// truncates to 100, leaving 1340, which is 22 hours and 20 minutes, so both parts are
        /// returned. A zero part is dropped, and when both are zero the minutes text is returned.
        /// </summary>
        private string GetWaitTimeText()
        {
            var ttw = TimeToNewAtempt - (int)MinutesAfterCheck.Value;
            var hours = ttw / 60;
            ttw -= hours * 60;
            // TextHelper.GetDeclension picks one of the three given word forms to match the
            // number.
            var hoursDeclension = TextHelper.GetDeclension(hours, "час", "часа", "часов");
            var minutesDeclension = TextHelper.GetDeclension(ttw, "минуту", "минуты", "минут");
            var hoursText = $"{hours} {hoursDeclension}";
            var minutesText = $"{ttw} {minutesDeclension}";

            if (hours > 0 && ttw > 0)
            {
                return $"{hoursText} {minutesText}.";
            }

            if (hours > 0)
            {
                return $"{hoursText}.";
            }

            return $"{minutesText}.";
        }

        /// <summary>
        /// While fewer than 1440 minutes have passed, only the countdown text is refreshed.
        /// Otherwise, including when CheckDate is null, the timer is cancelled and cleared, and
        /// OnWaitingEnded removes the row.
        /// </summary>
        private void OnTimerCallback(object obj)
        {
            if (MinutesAfterCheck != null && MinutesAfterCheck < TimeToNewAtempt)
            {
                _waitingRow.TimeToWait = GetWaitTimeText();
                return;
            }

            _timer.Cancel();
            _timer = null;
            OnWaitingEnded();
        }

        /// <summary>
        /// Navigation argument whose values Init copies onto the view model.
        /// </summary>
        public class Parameter
        {
            public long AgencyId { get; set; }
            public string ReqListId { get; set; }
            public string ReqInListId { get; set; }
            public KnoReqStatusCode StatusCode { get; set; }
            public string StatusName { get; set; }
            public string KnoName { get; set; }
            public KnoReqType Type { get; set; }
            public bool IsNavigatedFromAgencyDetail { get; set; }
        }
    }
}
