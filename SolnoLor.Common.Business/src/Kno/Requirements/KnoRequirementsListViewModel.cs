/*
 * Shows one level of a requirement-group tree as list sections and navigates deeper or into a
 * single requirement. Init restores the requirement list response and the current group from JSON
 * passed in navigation parameters. Each activation rebuilds the sections, and first reloads the
 * list from the content provider when a requirement screen was opened and the type is not
 * Mandatory. Row selection handlers either pass the serialized response and a chosen subgroup to
 * the next level, or open a requirement view model chosen by Type and by whether the row holds a
 * status or a bare requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;
using SolnoLor.Utilities.Helpers;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class KnoRequirementsListViewModel : BusyCapableViewModel, IKnoSectionListViewModel
    {
        private readonly IKnoBusinessContentProvider _contentProvider;
        /// <summary>
        /// Assigned directly by BuildItems, which raises the Sections change once after all
        /// sections are built.
        /// </summary>
        private List<SectionItem> _sections;
        /// <summary>
        /// Shared by every row converter and navigation method, so it must be set by Init or
        /// LoadData before rows are built or selected.
        /// </summary>
        private KnoReqListResponse _response;

        /// <summary>
        /// Set when a requirement row is selected, so the next Activated reloads statuses that may
        /// have changed on that screen.
        /// </summary>
        private bool IsGoneToReqScreen { get; set; }
        public KnoReqType Type { get; set; }

        public List<SectionItem> Sections
        {
            get { return _sections; }
            set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        public string MainTitle
        {
            get { return CurrentGroup?.GroupName; }
        }

        public RequirementGroup CurrentGroup { get; set; }

        public string ReqInListId { get; set; }

        public long AgencyId { get; set; }

        protected virtual bool IsLastLevel
        {
            get
            {
                return false;
            }
        }

        public KnoRequirementsListViewModel(IKnoBusinessContentProvider contentProvider) : base()
        {
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// Both serialized values are optional; without GroupSerialized the root group of the
        /// deserialized response becomes the current group. Type must be set before SetPageTitle,
        /// which throws for an unlisted type.
        /// </summary>
        public void Init(Parameter param)
        {
            Type = param.Type;
            AgencyId = param.AgencyId;
            ReqInListId = param.ReqInListId;

            if (param?.Serialized != null)
            {
                _response =
                    Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<KnoReqListResponse>(param.Serialized);
            }

            if (param?.GroupSerialized != null)
            {
                CurrentGroup =
                    Mvx.Resolve<IMvxJsonConverter>()
                        .DeserializeObject<RequirementGroup>(param.GroupSerialized);
            }
            else
            {
                CurrentGroup = _response?.ReqListContent?.ProfilingResult?.RootGroup;
            }

            SetPageTitle();
        }

        /// <summary>
        /// Runs on every activation, so the list is rebuilt each time from the current _response
        /// and CurrentGroup.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            if (IsGoneToReqScreen && Type != KnoReqType.Mandatory)
            {
                await LoadData();
            }

            BuildItems();
        }

        /// <summary>
        /// The indicator is hidden and DataLoaded is called whether or not the request succeeds; a
        /// failed or empty response leaves the previous data in place.
        /// </summary>
        private async Task LoadData()
        {
            ShowIndicator(StringResources.Loading);
            BaseServiceResponse<KnoReqListResponse> response = await _contentProvider.GetRequirements(AgencyId, Type);
            if (CheckServiceResponse(response, false))
            {
                if (response.Data != null)
                {
                    _response = response.Data;
                    UpdateData();
                }
            }
            HideIndicator();
            DataLoaded();
        }

        /// <summary>
        /// Re-finds the current group in the freshly loaded tree by name. If the root has the same
        /// name as the current group, the root is used; otherwise the first group named alike among
        /// those that Traverse yields from the root's subgroups. With no match CurrentGroup becomes
        /// null and the list shows no group sections.
        /// </summary>
        private void UpdateData()
        {
            var rootGroup = _response?.ReqListContent?.ProfilingResult?.RootGroup;
            if (rootGroup?.GroupName != CurrentGroup?.GroupName)
            {
                CurrentGroup = rootGroup?.SubGroups?.Traverse(x => x.SubGroups).FirstOrDefault(x => x.GroupName == CurrentGroup?.GroupName);
            }
            else
            {
                CurrentGroup = rootGroup;
            }
        }

        /// <summary>
        /// ReqInListId is not carried over, so the next level receives only type, agency, the whole
        /// response and the chosen group.
        /// </summary>
        private Parameter GetParameter(RequirementGroup group)
        {
            var converter = Mvx.Resolve<IMvxJsonConverter>();
            return new Parameter
            {
                Type = Type,
                AgencyId = AgencyId,
                Serialized = converter.SerializeObject(_response),
                GroupSerialized = converter.SerializeObject(group)
            };
        }

        public class Parameter
        {
            public string Serialized { get; set; }

            public long AgencyId { get; set; }

            public KnoReqType Type { get; set; }

            public string ReqInListId { get; set; }

            public string GroupSerialized { get; set; }
        }

        private void OnGoToSubGroups(GroupRow obj)
        {
            var param = GetParameter(obj.Group);
            ShowViewModel<KnoRequirementsLevel2ListViewModel>(param);
        }

        /// <summary>
        /// The first section holds only the title row, or is empty when MainTitle is null or empty.
        /// </summary>
        private void BuildItems()
        {
            var titleRow = new TitleRow
            {
                Title = MainTitle,
                TextAligment = ItemTextAligment.Center
            };

            var groupSection = new SectionItem();

            if (!(string.IsNullOrEmpty(MainTitle)))
            {
                groupSection.Rows.Add(titleRow);
            }

            _sections = new List<SectionItem> { groupSection };

            // Each subgroup becomes a titled section. For example, a current group with two
            // subgroups, the first holding three subgroups and the second four requirements, gives
            // three sections: the title, three navigable group rows, and four requirement rows.
            if (CurrentGroup?.SubGroups != null && !IsLastLevel)
            {
                foreach (var subGroup in CurrentGroup.SubGroups)
                {
                    var subGroupSection = new SectionItem { Title = subGroup.GroupName };
                    if (subGroup.SubGroups != null)
                    {
                        subGroupSection.Rows.AddRange(subGroup.SubGroups.Select(ConventToGroupItem).ToList());
                    }
                    else if (subGroup.ReqList != null)
                    {
                        AddRowsToGroupSection(subGroupSection, subGroup);
                    }
                    _sections.Add(subGroupSection);
                }
            }
            else if (CurrentGroup?.SubGroups == null)
            {
                if (CurrentGroup?.ReqList != null)
                {
                    AddRowsToGroupSection(groupSection, CurrentGroup);
                }
            }
            else
            {
                foreach (var subGroup in CurrentGroup?.SubGroups)
                {
                    var subGroupSection = new SectionItem { Title = subGroup.GroupName };
                    if (subGroup.SubGroups != null)
                    {
                        var subGroupsWithReqs =
                            subGroup.SubGroups.Traverse(x => x.SubGroups)
                                .Where(x => x.ReqList != null && x.ReqList.Any()).ToList();

                        foreach (var g in subGroupsWithReqs)
                        {
                            AddRowsToGroupSection(subGroupSection, g);
                        }
                    }
                    else if (subGroup.ReqList != null)
                    {
                        AddRowsToGroupSection(subGroupSection, subGroup);
                    }
                    _sections.Add(subGroupSection);
                }
            }

            RaisePropertyChanged(() => Sections);
        }

        /// <summary>
        /// Mandatory lists show plain requirement rows; the other types show status rows where a
        /// status exists.
        /// </summary>
        private void AddRowsToGroupSection(SectionItem section, RequirementGroup requirementGroup)
        {
            if (Type == KnoReqType.Mandatory)
            {
                section.Rows.AddRange(requirementGroup.ReqList.Select(ConventToReqItem));
            }
            else
            {
                section.Rows.AddRange(requirementGroup.ReqList.Select(ConventToStatusItem));
            }
        }

        /// <summary>
        /// Uses a GroupRow over an empty group so the row carries the Requirement as Data, without
        /// a disclosure mark.
        /// </summary>
        private RowItem ConventToReqItem(Requirement requirement)
        {
            var row = new GroupRow(new RequirementGroup())
            {
                Title = requirement.ReqName,
                Data = requirement,
                ShowDisclosure = false
            };
            row.OnSelectItemHandler +=
                (sender, args) => { GoToRequiremenDetail(sender); };
            return row;
        }

        /// <summary>
        /// A status matches when its ReqInListExtId equals the requirement's ReqInListId; without a
        /// match the requirement falls back to a plain row.
        /// </summary>
        private RowItem ConventToStatusItem(Requirement requirement)
        {
            var status = _response.ReqStatuses?.FirstOrDefault(x => x.ReqInListExtId == requirement.ReqInListId);
            if (status != null)
            {
                var row = new StatusRow
                {
                    Title = status.StatusName,
                    IsNew = status.StatusNew,
                    ReqName = requirement.ReqName,
                    StatusColor = status.StatusCode.GetStatusColor(),
                    Data = status
                };
                row.OnSelectItemHandler +=
                    (sender, args) => { GoToRequiremenDetail(sender); };
                return row;
            }

            return ConventToReqItem(requirement);
        }

        /// <summary>
        /// The row's Data decides the target: a ReqStatus opens a screen chosen by Type, a
        /// Requirement opens the detail screen. A status row under Mandatory, which has no case
        /// here, opens nothing.
        /// </summary>
        private void GoToRequiremenDetail(object sender)
        {
            var row = sender as RowItem;

            if (row != null)
            {
                IsGoneToReqScreen = true;

                var status = row.Data as ReqStatus;
                if (status != null)
                {
                    var param = new KnoBaseRequirementViewModel.Parameter
                    {
                        AgencyId = _response.AgencyId,
                        ReqListId = _response.ReqListId.ToString(),
                        ReqInListId = status.ReqInListExtId,
                        StatusCode = status.StatusCode,
                        StatusName = status.StatusName,
                        Type = Type
                    };
                    switch (Type)
                    {
                        case KnoReqType.AssessmentBlocks:
                            ShowViewModel<KnoSelftestRequirementViewModel>(param);
                            break;
                        case KnoReqType.Declaring:
                            ShowViewModel<KnoDeclarationRequirementViewModel>(param);
                            break;
                    }
                }

                var req = row.Data as Requirement;
                if (req != null)
                {
                    var param = new KnoBaseRequirementViewModel.Parameter
                    {
                        AgencyId = _response.AgencyId,
                        ReqListId = _response.ReqListId.ToString(),
                        ReqInListId = req.ReqInListId,
                        Type = Type
                    };
                    ShowViewModel<KnoRequirementDetailViewModel>(param);
                }
            }
        }

        /// <summary>
        /// Only the group's own ReqList is matched, not requirements of its subgroups; a missing
        /// list or missing statuses yield an empty list.
        /// </summary>
        private IList<ReqStatus> GetStatusesByGroup(RequirementGroup group)
        {
            if (group.ReqList == null)
            {
                return new List<ReqStatus>();
            }

            var statuses = _response.ReqStatuses?.Where(s => group.ReqList.Any(r => r.ReqInListId == s.ReqInListExtId))
                .ToList() ?? new List<ReqStatus>();

            return statuses;
        }

        private RowItem ConventToGroupItem(RequirementGroup arg)
        {
            var row = new GroupRow(arg);

            var statuses = GetStatusesByGroup(arg);
            // The red alert marks a group row when any matched status is flagged new; otherwise no
            // image is shown.
            row.RightImage = statuses.Any(s => s.StatusNew) ? ImageType.RedAlert : (ImageType?)null;

            row.OnSelectItemHandler += (sender, args) => { OnGoToSubGroups((GroupRow)sender); };

            return row;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any type other than the three handled, which
        /// stops Init.
        /// </summary>
        private void SetPageTitle()
        {
            switch (Type)
            {
                case KnoReqType.Mandatory:
                    PageTitle = StringResources_Business.KNO_RequirementsList_Mandatory_PageTitle;
                    break;
                case KnoReqType.AssessmentBlocks:
                    PageTitle = StringResources_Business.KNO_Detail_AssessmentBlock_Title;
                    break;
                case KnoReqType.Declaring:
                    PageTitle = StringResources_Business.KNO_RequirementsList_Declaring_PageTitle;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
