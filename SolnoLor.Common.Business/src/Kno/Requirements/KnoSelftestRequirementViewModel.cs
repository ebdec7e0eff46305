/*
 * Drives the self-test requirement screen. Activated loads the requirement for the current
 * StatusCode, derives CheckDate from server delays and sets the visible and enabled flags for
 * three buttons. BuildItems then rebuilds _sections as a header section (title, date or waiting
 * row, passed or violation text), an optional collapsible answers section and a final button
 * section. Button rows copy their flags when built, so SetupButtons must run before BuildItems.
 * OnFillAgain resets to Unfilled and rebuilds in place; OnSendToCheck posts the answers and moves
 * to Declared before going to the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Helpers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class KnoSelftestRequirementViewModel : KnoBaseRequirementViewModel
    {
        public override string PageTitle => StringResources_Business.KNO_Detail_AssessmentBlock_Title;
        
        /// <summary>
        /// True for Passed, DECLINED and Declared; Unfilled and DECLINED_EXT get neither a waiting
        /// row nor a last-checked row.
        /// </summary>
        private bool NeedCheckDate => StatusCode == KnoReqStatusCode.Passed || StatusCode == KnoReqStatusCode.DECLINED ||
                                      StatusCode == KnoReqStatusCode.Declared;

        public string DeclareButtonTitle => StringResources_Business.KNO_SelftestRequirement_SendDeclarationButtonTitle;

        public string SendToCheckButtonTitle => StringResources_Business.KNO_SelftestRequirement_SendToCheckButtonTitle;

        public string FillAgainButtonTitle => StringResources_Business.KNO_SelftestRequirement_FillAgainButtonTitle;

        public KnoSelftestRequirementViewModel(IKnoBusinessContentProvider contentProvider) : base(contentProvider)
        {
        }

        /// <summary>
        /// Being async void, Activated returns at the first await, so its caller cannot wait for
        /// the load or catch its exceptions.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            await LoadData();
        }

        /// <summary>
        /// Runs once the inherited waiting period ends: inserts the last-checked row into the first
        /// section and recomputes the fill-again and declare flags, which depend on
        /// MinutesAfterCheck passing TimeToNewAtempt. Sections is raised again because rows changed
        /// inside the existing list.
        /// </summary>
        protected override void OnWaitingEnded()
        {
            base.OnWaitingEnded();
            var section = _sections.FirstOrDefault();
            AddLastCheckedRow(section);
            SetupFillAgainButton();
            SetupDeclareButton();
            RaisePropertyChanged(() => Sections);
        }

        #region Setup Data

        private async Task LoadData()
        {
            ShowIndicator(StringResources.Loading);

            BaseServiceResponse<KnoRequirementResponse> response;
            // Unfilled fetches without an answers type; Passed and Declared ask for Selftest
            // answers with one extra true flag, and DECLINED with two. DECLINED_EXT and any other
            // status throw ArgumentOutOfRangeException.
            switch (StatusCode)
            {
                case KnoReqStatusCode.Unfilled:
                    response = await ContentProvider.GetRequirement(AgencyId, ReqListId, ReqInListId);
                    break;
                case KnoReqStatusCode.Passed:
                case KnoReqStatusCode.Declared:
                    response = await ContentProvider.GetRequirement(AgencyId, ReqListId, ReqInListId,
                        RequirementAnswersType.Selftest, true);
                    break;
                case KnoReqStatusCode.DECLINED:
                    response = await ContentProvider.GetRequirement(AgencyId, ReqListId, ReqInListId,
                        RequirementAnswersType.Selftest, true, true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            HideIndicator();
            // Requirement, CheckDate, buttons and sections change only on a successful response
            // with data; DataLoaded runs either way.
            if (CheckServiceResponse(response) && response.Data != null)
            {
                Requirement = response.Data;
                switch (StatusCode)
                {
                    case KnoReqStatusCode.Passed:
                    case KnoReqStatusCode.DECLINED:
                        // CheckDate is set back from now by 86400 minus the delay, in seconds,
                        // only when the declaration status is Declared and DeclDelay is set;
                        // otherwise it becomes null. Example: DeclDelay 3600 gives now minus 82800
                        // seconds.
                        CheckDate = Requirement.DeclStatusCode == KnoReqStatusCode.Declared && Requirement.DeclDelay.HasValue
                            ? (DateTime?) DateTime.UtcNow.AddSeconds(-(86400 - Requirement.DeclDelay.Value))
                            : null;
                        break;
                    case KnoReqStatusCode.Declared:
                        // Declared uses AsDelay the same way, without checking the declaration
                        // status; Unfilled leaves CheckDate unchanged.
                        CheckDate = Requirement.AsDelay.HasValue
                            ? (DateTime?) DateTime.UtcNow.AddSeconds(-(86400 - Requirement.AsDelay.Value))
                            : null;
                        break;
                }
                SetupButtons();
                BuildItems();
            }
            DataLoaded();
        }

        /// <summary>
        /// Flags are computed first because AddButtons, reached from BuildItems, reads them to
        /// decide which rows to add and whether they start enabled.
        /// </summary>
        private void SetupButtons()
        {
            SetupFillAgainButton();
            SetupDeclareButton();
            SetupSendButton();
        }

        /// <summary>
        /// Passed and DECLINED always allow filling again; Unfilled, DECLINED_EXT and other
        /// statuses hide the button.
        /// </summary>
        private void SetupFillAgainButton()
        {
            switch (StatusCode)
            {
                case KnoReqStatusCode.Passed:
                case KnoReqStatusCode.DECLINED:
                    FillAgainButtonVisible = true;
                    FillAgainButtonEnabled = true;
                    break;
                case KnoReqStatusCode.Declared:
                    FillAgainButtonVisible = true;
                    // With MinutesAfterCheck 30 and TimeToNewAtempt 60 the button is shown but
                    // disabled; equal values also disable it because the test is strict, and a
                    // null MinutesAfterCheck enables it.
                    FillAgainButtonEnabled = !MinutesAfterCheck.HasValue || MinutesAfterCheck > TimeToNewAtempt;
                    break;
                default:
                    FillAgainButtonVisible = false;
                    FillAgainButtonEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Unfilled and DECLINED_EXT allow declaring at once, Passed and DECLINED only once
        /// MinutesAfterCheck exceeds TimeToNewAtempt or is null, and Declared hides the button.
        /// </summary>
        private void SetupDeclareButton()
        {
            switch (StatusCode)
            {
                case KnoReqStatusCode.Unfilled:
                case KnoReqStatusCode.DECLINED_EXT:
                    DeclareButtonVisible = true;
                    DeclareButtonEnabled = true;
                    break;
                case KnoReqStatusCode.Passed:
                case KnoReqStatusCode.DECLINED:
                    DeclareButtonVisible = true;
                    DeclareButtonEnabled = !MinutesAfterCheck.HasValue || MinutesAfterCheck > TimeToNewAtempt;
                    break;
                default:
                    DeclareButtonVisible = false;
                    DeclareButtonEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Only Unfilled shows the send button, and it is always set disabled here.
        /// </summary>
        private void SetupSendButton()
        {
            if (StatusCode == KnoReqStatusCode.Unfilled)
            {
                SendToCheckButtonVisible = true;
                SendToCheckButtonEnabled = false;
            }
            else
            {
                SendToCheckButtonVisible = false;
                SendToCheckButtonEnabled = false;
            }
        }

        /// <summary>
        /// _sections is replaced with a fresh list on every call, so a rebuild from OnFillAgain
        /// drops all earlier rows.
        /// </summary>
        private void BuildItems()
        {
            _sections = new List<SectionItem>();
            var section = new SectionItem();
            // The title row must come first because AddLastCheckedRow inserts at index 1, directly
            // under it; its subtitle color follows StatusCode through GetStatusColor.
            section.Rows.Add(new TitleRow
            {
                TextAligment = ItemTextAligment.Center,
                Title = Requirement.ReqName,
                Subtitle = StatusName,
                SubtitleColor = StatusCode.GetStatusColor()
            });
            _sections.Add(section);

            if (NeedCheckDate)
            {
                // The waiting row is shown only while CheckDate is set and MinutesAfterCheck is
                // below TimeToNewAtempt; a null MinutesAfterCheck makes the lifted comparison
                // false, so the last-checked row is tried instead.
                if (CheckDate.HasValue && MinutesAfterCheck < TimeToNewAtempt)
                {
                    AddWaitingRow(section);
                }
                else
                {
                    AddLastCheckedRow(section);
                }
            }

            if (StatusCode == KnoReqStatusCode.Passed)
            {
                // Passed adds a green confirmation line, followed by a bold white line with
                // KnoName formatted into its resource text.
                var passedRow = new TextRow {TitleColor = Colors.Green, TextSize = TextSize.Large, Title = StringResources_Business.KNO_SelftestRequirement_PassedText};
                var knoNameRow = new TextRow
                {
                    TitleColor = Colors.White,
                    TextSize = TextSize.Large,
                    IsBoldTextStyle = true,
                    Title = string.Format(StringResources_Business.KNO_SelftestRequirement_PassedText2, KnoName)
                };
                section.Rows.Add(passedRow);
                section.Rows.Add(knoNameRow);
            }

            if (StatusCode == KnoReqStatusCode.DECLINED)
            {
                // A null Violations list makes the comparison false, so no row is added; items are
                // joined by blank lines and numbered from 1 by ConventToStringValue.
                if (Requirement.Violations?.Count > 0)
                {
                    string violationsText = String.Join("\n\n", Requirement.Violations.Select(ConventToStringValue));

                    var violationRow = new DetectedViolationRow()
                    {
                        Title = StringResources_Business.KNO_SelftestRequirement_Violation_Section,
                        EndRowText = StringResources_Business.KNO_SelftestRequirement_Violation_SectionEnd,
                        ItemsText = violationsText
                    };
                    section.Rows.Add(violationRow);
                }
            }

            if (StatusCode == KnoReqStatusCode.Passed || StatusCode == KnoReqStatusCode.DECLINED)
            {
                // For Passed and DECLINED, section now points to a new expandable section, so the
                // question rows below go there instead of into the header section.
                section = new SectionItem
                {
                    Title = StringResources_Business.KNO_SelftestRequirement_AnswersSection.ToUpper(),
                    IsExpandable = true
                };
                // Swaps the title between the collapsed and expanded resource texts on each
                // IsCollapsed change; the section starts collapsed, which matches the initial
                // title.
                section.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName.Equals(nameof(section.IsCollapsed)))
                    {
                        section.Title = section.IsCollapsed
                            ? StringResources_Business.KNO_SelftestRequirement_AnswersSection.ToUpper()
                            : StringResources_Business.KNO_SelftestRequirement_AnswersSection_Expanded.ToUpper();
                    }
                };
                _sections.Add(section);
            }
            // Question rows join whichever section the variable points to: the header for Unfilled
            // and Declared, the answers section for Passed and DECLINED.
            section.Rows.AddRange(Requirement.QuestionList.Select(ConventToRowItem));
            // Buttons are appended last, so the button section is always the final one.
            AddButtons();
            RaisePropertyChanged(() => Sections);
        }

        /// <summary>
        /// Only Passed and DECLINED supply a date (DeclStatusDate); Declared and other statuses add
        /// nothing even though NeedCheckDate includes Declared. The section must already hold the
        /// title row, or Insert(1) throws.
        /// </summary>
        private void AddLastCheckedRow(SectionItem section)
        {
            DateTime? date = null;
            switch (StatusCode)
            {
                case KnoReqStatusCode.Passed:
                case KnoReqStatusCode.DECLINED:
                    date = Requirement.DeclStatusDate;
                    break;
            }
            if (date.HasValue)
            {
                var item = new KeyValueRow
                {
                    ItemStyle = KeyValueRowStyle.LargeTitle,
                    Title = StringResources_Business.KNO_SelftestRequirement_Act,
                    Subtitle = string.Format(StringResources_Business.KNO_SelftestRequirement_CheckDate, date.Value.ToLocalString())
                };
                section.Rows.Insert(1, item);
            }
        }

        /// <summary>
        /// index comes from the Select overload and is zero-based: index 0 with ViolValue "A"
        /// yields "1. A".
        /// </summary>
        private string ConventToStringValue(ViolationItem arg, int index)
        {
            return string.Format("{0}. {1}", index + 1, arg.ViolValue);
        }

        /// <summary>
        /// Passed puts Declare (blue) above Fill again (dark), DECLINED reverses both the order and
        /// the styles, Declared shows only Fill again, and Unfilled only Send. Any other status
        /// still adds an empty section.
        /// </summary>
        private void AddButtons()
        {
            var section = new SectionItem();

            switch (StatusCode)
            {
                case KnoReqStatusCode.Unfilled:
                    AddSendButton(section, ButtonStyle.Blue);
                    break;
                case KnoReqStatusCode.Passed:
                    AddDeclareButton(section, ButtonStyle.Blue);
                    AddFillAgainButton(section, ButtonStyle.Dark);
                    break;
                case KnoReqStatusCode.DECLINED:
                    AddFillAgainButton(section, ButtonStyle.Blue);
                    AddDeclareButton(section, ButtonStyle.Dark);
                    break;
                case KnoReqStatusCode.Declared:
                    AddFillAgainButton(section, ButtonStyle.Blue);
                    break;
            }

            _sections.Add(section);
        }

        /// <summary>
        /// The row copies FillAgainButtonEnabled when created; AgainRow holds the newest row, and a
        /// hidden button leaves AgainRow unassigned here.
        /// </summary>
        private void AddFillAgainButton(SectionItem section, ButtonStyle buttonStyle)
        {
            if (FillAgainButtonVisible)
            {
                AgainRow = new ButtonRow {Title = FillAgainButtonTitle, ButtonEnabled = FillAgainButtonEnabled, Style = buttonStyle};
                // Selecting the row runs OnFillAgain through RowItem's event.
                AgainRow.OnSelectItemHandler += (sender, args) => OnFillAgain();
                section.Rows.Add(AgainRow);
            }
        }

        private void AddDeclareButton(SectionItem section, ButtonStyle buttonStyle)
        {
            if (DeclareButtonVisible)
            {
                DeclareRow = new ButtonRow {Title = DeclareButtonTitle, ButtonEnabled = DeclareButtonEnabled, Style = buttonStyle};
                DeclareRow.OnSelectItemHandler += (sender, args) => OnSendDeclare();
                section.Rows.Add(DeclareRow);
            }
        }

        private void AddSendButton(SectionItem section, ButtonStyle buttonStyle)
        {
            if (SendToCheckButtonVisible)
            {
                // Built disabled for Unfilled, since SetupSendButton never enables it.
                SendRow = new ButtonRow {Title = SendToCheckButtonTitle, ButtonEnabled = SendToCheckButtonEnabled, Style = buttonStyle};
                SendRow.OnSelectItemHandler += (sender, args) => OnSendToCheck();
                section.Rows.Add(SendRow);
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Posts the current answers; on success the status switches locally to Declared with its
        /// status text and GoToResult(false) opens the result. On failure the state is left
        /// unchanged.
        /// </summary>
        private async void OnSendToCheck()
        {
            ShowIndicator(StringResources.Loading);
            var response = await ContentProvider.PostSelftestAnswers(AgencyId, new SelftestAnswerParam()
            {
                ReqInListId = Requirement.ReqInListId,
                QuestionList = Requirement.QuestionList
            });
            HideIndicator();

            if (CheckServiceResponse(response))
            {
                StatusCode = KnoReqStatusCode.Declared;
                StatusName = StringResources_Business.Kno_Requirement_Result_StatusText2;
                GoToResult(false);
            }
        }

        /// <summary>
        /// OldStatus keeps the status from before the reset. All answers are cleared, then buttons
        /// and sections are rebuilt for Unfilled, which means no date row and only the send button.
        /// StatusName is not changed, so the header keeps the old text but uses the Unfilled color.
        /// </summary>
        private void OnFillAgain()
        {
            OldStatus = StatusCode;
            StatusCode = KnoReqStatusCode.Unfilled;
            foreach (var question in Requirement.QuestionList)
            {
                question.Answer = null;
            }

            SetupButtons();
            BuildItems();
        }

        #endregion
    }
}
