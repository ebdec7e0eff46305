/*
 * Shows one requirement's details. When the page is activated, it loads the requirement through
 * the content provider. It then rebuilds the sections: a centered title, one row per question, an
 * optional waiting row, and a self-test button row. Whether the button is enabled depends on the
 * requirement's status and on how many minutes have passed since the last check. It is
 * recalculated after loading and again when the base class reports that waiting has ended.
 * Pressing the button opens the self-test page with the current identifiers, status and type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class KnoRequirementDetailViewModel : KnoBaseRequirementViewModel
    {
        private readonly IKnoBusinessContentProvider _contentProvider;
        private KnoRequirementResponse _requirement;
        private ButtonRow _selfTestButtonRow;
        private bool _isSelfTestButtonEnabled;
        public bool IsSelfTestButtonEnabled
        {
            get
            {
                return _isSelfTestButtonEnabled;
            }
            set
            {
                if (_isSelfTestButtonEnabled == value)
                    return;
                _isSelfTestButtonEnabled = value;

                // The row is null until LoadData builds it. Until then, only the field changes,
                // and the row created later copies the value from the property.
                if (_selfTestButtonRow != null)
                {
                    _selfTestButtonRow.ButtonEnabled = value;
                }
            }
        }

        public string SelfTestButtonTitle
        {
            get
            {
                return StringResources_Business.KNO_RequirementDetail_SelfTestButtonTitle;
            }
        }

        public override string PageTitle
        {
            get
            {
                return StringResources_Business.KNO_RequirementsList_Mandatory_PageTitle;
            }
        }

        public KnoRequirementDetailViewModel(IKnoBusinessContentProvider contentProvider) : base(contentProvider)
        {
            _contentProvider = contentProvider;
        }

        public override async void Activated()
        {
            base.Activated();
            await LoadData();
        }

        protected override void OnWaitingEnded()
        {
            base.OnWaitingEnded();
            // Recalculates the button state because the time limit may now be passed, then raises
            // Sections so the bound list redraws.
            UpdateSelfTestButton();
            RaisePropertyChanged(() => Sections);
        }

        private void UpdateSelfTestButton()
        {
            // Null comparisons on MinutesAfterCheck are false. So with NotChecked and no elapsed
            // minutes the button is enabled. Any other status is enabled only once
            // MinutesAfterCheck is greater than TimeToNewAtempt.
            IsSelfTestButtonEnabled = _requirement.AsStatusCode == KnoReqStatusCode.Passed ||
                                      _requirement.AsStatusCode == KnoReqStatusCode.Unfilled ||
                                      _requirement.AsStatusCode == KnoReqStatusCode.HasViolations ||
                                      (_requirement.AsStatusCode == KnoReqStatusCode.NotChecked && MinutesAfterCheck == null) ||
                                      MinutesAfterCheck > TimeToNewAtempt;
        }

        private async Task LoadData()
        {
            ShowIndicator(StringResources.Loading);

            var serviceResponse = await _contentProvider.GetRequirement(AgencyId, ReqListId, ReqInListId);
            
            HideIndicator();
            // If the call fails or returns no data, _sections keeps its previous contents.
            // Sections is still raised and DataLoaded still runs.
            if (CheckServiceResponse(serviceResponse) && serviceResponse.Data != null)
            {
                _sections = new List<SectionItem>();

                _requirement = serviceResponse.Data;
                // Sets CheckDate to 86400 minus AsDelay seconds before now. For example, an
                // AsDelay of 3600 gives a CheckDate 82800 seconds (23 hours) ago. A null AsDelay
                // leaves CheckDate null.
                CheckDate = _requirement.AsDelay != null ? DateTime.UtcNow.AddSeconds(-(86400 - _requirement.AsDelay.Value )) : (DateTime?)null;
                
                var attribute = new SectionItem();

                attribute.Rows.Add(new TitleRow
                {
                    TextAligment = ItemTextAligment.Center,
                    Title = _requirement.ReqName
                });

                attribute.Rows.AddRange(_requirement.QuestionList.Select(ConventToRowItem));
                _sections.Add(attribute);

                // The waiting row appears only for other statuses, and only while fewer than 1440
                // minutes (24 hours) have passed since CheckDate.
                if (_requirement.AsStatusCode != KnoReqStatusCode.Passed &&
                    _requirement.AsStatusCode != KnoReqStatusCode.Unfilled &&
                    _requirement.AsStatusCode != KnoReqStatusCode.HasViolations &&
                    CheckDate != null &&
                    (MinutesAfterCheck != null && MinutesAfterCheck < 24 * 60))
                {
                    AddWaitingRow(attribute);
                }

                // Runs before the button row exists, so the row starts with the computed state
                // through its initializer.
                UpdateSelfTestButton();

                var selfTest = new SectionItem();
                _selfTestButtonRow = new ButtonRow{Title = SelfTestButtonTitle, ButtonEnabled = IsSelfTestButtonEnabled};
                _selfTestButtonRow.OnSelectItemHandler += (sender, args) => OnSelfTest();

                selfTest.Rows.Add(_selfTestButtonRow);
                _sections.Add(selfTest);
            }

            RaisePropertyChanged(() => Sections);
            DataLoaded();
        }

        /// <summary>
        /// Each question becomes an expandable row titled with its name, with its legal act as the
        /// subtitle.
        /// </summary>
        private RowItem ConventToRowItem(ReqQuestion arg)
        {
            return new ExpandableRow
            {
                Title = arg.Name,
                Subtitle = arg.LegalAct
            };
        }

        private void OnSelfTest()
        {
            // Ignores the tap for other statuses while MinutesAfterCheck is still below
            // TimeToNewAtempt. This matches the enabled rule in UpdateSelfTestButton.
            if (_requirement.AsStatusCode != KnoReqStatusCode.Passed &&
                _requirement.AsStatusCode != KnoReqStatusCode.Unfilled &&
                _requirement.AsStatusCode != KnoReqStatusCode.HasViolations &&
                CheckDate != null && (MinutesAfterCheck != null && MinutesAfterCheck < TimeToNewAtempt))
                return;

            var parameter = new Parameter
            {
                AgencyId = AgencyId,
                ReqInListId = ReqInListId,
                ReqListId = ReqListId,
                StatusCode = _requirement.AsStatusCode,
                StatusName = _requirement.AsStatusName,
                Type = KnoType
            };
            
            ShowViewModel<KnoSelftestRequirementViewModel>(parameter);
        }
    }
}
