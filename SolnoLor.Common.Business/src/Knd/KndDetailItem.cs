/*
 * Builds the detail view of one inspection record: a header and info sections, plus result
 * sections when the record holds results. The constructor runs InitDataSections and then
 * InitResultsSections. Each one reads the wrapped record and appends DetailRow and DetailSection
 * items only for fields that hold data. Selectable rows carry handlers that, on tap, serialize
 * part of the record to JSON through the Mvx-resolved IMvxJsonConverter and open a follow-up view
 * model with that string as its parameter. Sections goes to the base class, while results go to
 * the public ResultSections list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Business.ViewModels.Knd.Helpers;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.KND;
using SolnoLor.Utilities.Helpers;
using static System.String;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    /// <summary>
    /// Presents one KndItemNew to the detail screen; every property and section is derived from the
    /// record passed to the base constructor, so it is built once at construction and not refreshed
    /// if the record changes later.
    /// </summary>
    public class KndDetailItem : KndBaseItem
    {
        #region Section
        /// <summary>
        /// Public field that starts as an empty list and is replaced only by InitResultsSections
        /// when the record has an InspResult, so consumers can iterate it without a null check.
        /// </summary>
        public List<DetailSection> ResultSections = new List<DetailSection>();
        public string ErpId => _originalItem.Erpid;

        public string Title
        {
            get
            {
                // Picks the localized heading by regularity type; any value other than Scheduled
                // or KZ, including UnScheduled itself, falls back to the unscheduled title.
                switch (_originalItem.Type)
                {
                    case KndRegularityType.Scheduled:
                        return StringResources_Business.Scheduled_Checking_Title;

                    case KndRegularityType.UnScheduled:
                        return StringResources_Business.UnScheduled_Checking_Title;

                    case KndRegularityType.KZ:
                        return StringResources_Business.KZ_Checking_Title;

                    default:
                        return StringResources_Business.UnScheduled_Checking_Title;
                }
            }
        }

        public KndRegularityType Type => _originalItem.Type;
        public bool HasResults => _originalItem.InspResult != null;
        /// <summary>
        /// True only when GepsData exists and has at least one Answer entry; a null GepsData yields
        /// false through the null-coalescing fallback.
        /// </summary>
        public bool HasDocuments => _originalItem.GepsData?.Exists(item => item.Type == RequestType.Answer) ?? false;

        /// <summary>
        /// Filters GepsData to Answer entries and projects each one to its MessageId and
        /// OrderStatusId; a new list is built on every read.
        /// </summary>
        public List<GepsShortInfo> GepsInfoList => _originalItem.GepsData
            .Where(item => item.Type == RequestType.Answer)
            .Select(item =>  new GepsShortInfo {MessageId = item.MessageId, OrderStatusId = item.OrderStatusId })
            .ToList();
        #endregion Section

        #region  CommonInfo
        /// <summary>
        /// Produces the two top sections: a dark header titled with the prefix and ERP id, and the
        /// additional-info section of selectable links.
        /// </summary>
        private void InitDataSections()
        {
            var commonInfoRows = GetCommonInfoRows();

            // Параметры проверкии
            var section = new List<DetailSection>
            {
                new DetailSection
                {
                    // The title joins the localized prefix and Erpid with a single space, so a
                    // null Erpid leaves just the prefix and a trailing space.
                    Title = $"{StringResources_Business.Knd_KndList_ItemTitlePrefix} {_originalItem.Erpid}",
                    Subtitle = null,
                    Type = DetailSection.ViewType.OnlyTitle,
                    ColorStyle = DetailSection.ViewStyle.Dark,
                    Rows = commonInfoRows
                }
            };

            // 4.2 Информация о действиях при проведении КНД
            var additionalInfoRows = GetAdditionalInfoRows();
            // Added even when GetAdditionalInfoRows returns no rows, so the additional-info
            // heading always appears under the header.
            section.Add(new DetailSection
            {
                Title = StringResources_Business.KndDetail_AdditionalInfo.ToUpper(),
                Subtitle = null,
                Type = DetailSection.ViewType.OnlyTitle,
                ColorStyle = DetailSection.ViewStyle.Dark,
                Rows = additionalInfoRows,
                TitleTextSize = DetailSection.TextSize.Small
            });

            // Replaces the inherited Sections collection as a whole, not appending to it.
            Sections = section;
        }

        /// <summary>
        /// Collects the header rows in a fixed display order, skipping each field that is null or
        /// empty, then closes the block with a separator and a spacer.
        /// </summary>
        private List<DetailRow> GetCommonInfoRows()
        {
            var rows = new List<DetailRow>();


            // Only the first authority entry is shown, as a subtitle-only row with no title; a
            // null or empty Autority list skips the row.
            if (!IsNullOrEmpty(_originalItem.Autority?.FirstOrDefault()?.CtrlOrgName))
                rows.Add(new DetailRow
                {
                    Title = null,
                    Subtitle = _originalItem.Autority?.FirstOrDefault()?.CtrlOrgName
                });

            if (!IsNullOrEmpty(_originalItem.StartDate.ToString()))
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_CheckDate,
                    Subtitle = _originalItem.StartDate.ToString("Y", new System.Globalization.CultureInfo("ru-RU")).FirstLetterToUpper()
                });

            if (!IsNullOrEmpty(_originalItem.DurationTime))
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_DurationTime,
                    Subtitle = _originalItem.DurationTime
                });

            if (!IsNullOrEmpty(_originalItem.ExtDurTime))
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ExtDureTime,
                    Subtitle = _originalItem.ExtDurTime
                });

            if (!IsNullOrEmpty(_originalItem.Classification?.KindOfInsp))
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_VerificationForm,
                    Subtitle = _originalItem.Classification?.KindOfInsp
                });

            if (!IsNullOrEmpty(_originalItem.InspectorsList))
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InspectorsPersons,
                    Subtitle = _originalItem.InspectorsList
                });

            if (!IsNullOrEmpty(_originalItem.Classification?.СontrolType))
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_CtrlType,
                    Subtitle = _originalItem.Classification?.СontrolType
                });

            // Risk rows use the dedicated RiskDetailRow view type and color the subtitle from
            // RiskCode.
            if (!IsNullOrEmpty(_originalItem.Classification?.Risk))
                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.RiskDetailRow,
                    Title = StringResources_Business.KndDetail_Risk,
                    Subtitle = _originalItem.Classification?.Risk,
                    SubtitleColorType = _originalItem.Classification.RiskCode.ToSubtitleColorType()
                });
            // The notice row appears if either the way or the date is present; the missing half
            // goes in as null.
            if ((_originalItem.Classification?.NoticeWay != null) || (_originalItem.Classification?.NoticeDate != null))
            {
                // The date half, when present, is the literal prefix "дата" followed by
                // NoticeDate.ToLocalString(), passed with NoticeWay and a comma-space separator to
                // GetStringForPair.
                var subtitle = TextHelper.GetStringForPair(_originalItem.Classification?.NoticeWay, _originalItem.Classification?.NoticeDate != null ? $"дата {(_originalItem.Classification?.NoticeDate)?.ToLocalString()}" : null, ", ");
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_NoticeType,
                    Subtitle = subtitle
                });
            }

            // Same either-or rule as the notice row: spending type and description are combined
            // with a comma-space separator if at least one is non-null.
            if ((_originalItem.Classification?.SpendingType != null) || (_originalItem.Classification?.SpendingDescription != null))
            {
                var subtitle = TextHelper.GetStringForPair(_originalItem.Classification?.SpendingType, _originalItem.Classification?.SpendingDescription, ", ");
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_SpendingType,
                    Subtitle = subtitle
                });
            }

            // The closing separator and spacer are appended only when at least one data row was
            // added, so an empty header shows no stray divider.
            if (rows.IsNotNullOrEmpty())
            {
                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.SeparatorVisible,
                    ColorStyle = DetailSection.ViewStyle.Dark
                });

                rows.Add(new DetailRow { Type = DetailSection.ViewType.Space });
            }
            
            return rows;
        }
        #endregion CommonInfo

        #region AdditionalInfo
        /// <summary>
        /// Builds the list of tappable links, each shown only when its underlying data exists; most
        /// links call ShowAdditionalDetails with the kind of page to open.
        /// </summary>
        private List<DetailRow> GetAdditionalInfoRows()
        {
            var rows = new List<DetailRow>();
            if (!IsNullOrEmpty(_originalItem.InspApprovement?.InspTarget))
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InspTarget,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                // The handler captures the enum value, and the record is serialized only when the
                // row is tapped, not while the row is built.
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.InspApprovement); };
                rows.Add(section);
            }
            
            // Subjects and objects share one link, shown only when both InspSub and InspObjects
            // are non-null.
            if (_originalItem.InspSub != null && _originalItem.InspObjects != null)
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InspSubjectsAndObject,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.InspObjects); };
                rows.Add(section);
            }

            // The null-conditional chain makes the comparison false when InspApprovement or
            // ControlEvents is null, so the link is skipped.
            if (_originalItem.InspApprovement?.ControlEvents?.Count > 0)
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ControlEvents,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.ControlEvents); };
                rows.Add(section);
            }

            if (_originalItem.Autority?.Count > 0)
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_Autority_Title,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.Authority); };
                rows.Add(section);
            }

            // Shown when approved documents exist or when IsApproved has any value, including
            // false, so an explicit rejection still gets a link.
            if (_originalItem.InspApprovement?.ApprovedDocs?.Count > 0 || _originalItem.InspApprovement?.IsApproved != null)
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InspApproveInfo,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.Approved); };
                rows.Add(section);
            }

            // Reasons link appears for a non-empty Fz value even if the approvement holds no
            // Reasons list.
            if (!IsNullOrEmpty(_originalItem.Fz) || _originalItem.InspApprovement?.Reasons?.Count > 0)
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_Reasons,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.Reasons); };
                rows.Add(section);
            }

            if (_originalItem.InspApprovement?.DenyReasons?.Count > 0)
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ReasonsDeny,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) => { ShowAdditionalDetails(KndAdditionalDetailItemType.DenyReasons); };
                rows.Add(section);
            }

            if (_originalItem?.GepsData != null)
            {
                // The requests link appears only if some GepsData entry is a PostScript or a
                // Cancellation; answer-only data gives no link.
                if (_originalItem.GepsData.Any(x => x.Type == RequestType.PostScript || x.Type == RequestType.Cancellation))
                {
                    var section = new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_Requests,
                        Subtitle = null,
                        Type = DetailSection.ViewType.SelectItem
                    };
                    section.OnSelectItemHandler += (sender, i) =>
                    {
                        // The full GepsData list is serialized, including Answer entries, and
                        // handed to KndRequestsListViewModel as one JSON string.
                        var serializedObject = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_originalItem.GepsData);
                        ShowViewModel<KndRequestsListViewModel>(new KndRequestsListViewModel.Parameter
                        {
                            SerializedList = serializedObject
                        });
                    };
                    rows.Add(section);
                }
            }

            if (_originalItem.LinkedInspections.IsNotNullOrEmpty())
            {
                var section = new DetailRow
                {
                    Title = StringResources_Business.KndDetail_LinkedInspections,
                    Subtitle = null,
                    Type = DetailSection.ViewType.SelectItem
                };
                section.OnSelectItemHandler += (sender, i) =>
                {
                    // Only LinkedInspections is serialized here, not the whole record, and
                    // KndLinkedListViewModel receives it as its list parameter.
                    var serializedObject = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_originalItem.LinkedInspections);
                    ShowViewModel<KndLinkedListViewModel>(new KndLinkedListViewModel.Parameter
                    {
                        SerializedList = serializedObject
                    });
                };
                rows.Add(section);
                
            }

            return rows;
        }
        #endregion AdditionalInfo

        /// <summary>
        /// The base constructor runs first, then data sections are built before result sections;
        /// both init methods read _originalItem.
        /// </summary>
        public KndDetailItem(KndItemNew originalItem, BusyCapableViewModel viewModel) : base(originalItem, viewModel)
        {
            InitDataSections();
            InitResultsSections();
        }


        #region AdditionalInfo
        /// <summary>
        /// Serializes the entire record, not just the selected part, and opens
        /// KndAdditionalLevelOneDetailViewModel with the page kind, so that screen selects the part
        /// to show from Type.
        /// </summary>
        private void ShowAdditionalDetails(KndAdditionalDetailItemType type)
        {
            var serializedObject = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_originalItem);
            // The parameter object is KndAdditionalDetailViewModel.Parameter even though the shown
            // type is KndAdditionalLevelOneDetailViewModel.
            ShowViewModel<KndAdditionalLevelOneDetailViewModel>(new KndAdditionalDetailViewModel.Parameter
            {
                SerializedItem = serializedObject,
                Type = type,
            });
        }
        #endregion AdditionalInfo

        #region Results
        /// <summary>
        /// Leaves ResultSections as the initial empty list when there is no InspResult. Otherwise,
        /// with exactly one inspected object its results are shown inline, and any other count
        /// shows a numbered list of objects.
        /// </summary>
        private void InitResultsSections()
        {
            if (_originalItem.InspResult == null)
                return;

            var sections = new List<DetailSection>();

            // A count of 1 takes the inline branch; a count of 0, 2 or more goes to
            // SetupResultsList.
            if (_originalItem.InspObjects?.Count == 1)
            {
                var inspObject = _originalItem.InspObjects?.FirstOrDefault();
                sections = GetDefaultResultSections(inspObject);
            }
            else
                sections = SetupResultsList();

            ResultSections = sections;
        }

        /// <summary>
        /// Returns an empty list for a null object or one whose HasResult is false. Otherwise it
        /// returns a dark summary section followed by the violation-info sections and the
        /// violations-list section, in that order.
        /// </summary>
        private List<DetailSection> GetDefaultResultSections(InspObject inspObject)
        {
            var defaultSections = new List<DetailSection>();
            if (inspObject == null)
                return defaultSections;

            var rows = new List<DetailRow>();

            if (inspObject.HasResult)
            {
                if (!IsNullOrEmpty(inspObject.ObjAddr))
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_AuditeeAdress,
                        Subtitle = inspObject.ObjAddr
                    });


                // Unlike the header row, this formats "Y" with the current culture instead of
                // ru-RU, so the month name follows device settings.
                if (!IsNullOrEmpty(_originalItem.StartDate.ToString("Y").FirstLetterToUpper()))
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_CheckDate,
                        Subtitle = _originalItem.StartDate.ToString("Y").FirstLetterToUpper()
                    });

                // KndItemNew._DurationTime is called once for the emptiness test and again for the
                // subtitle, with the object's day and hour durations and the record.
                if (!IsNullOrEmpty(KndItemNew._DurationTime(inspObject.InspDurDays, inspObject.InspDurHours, _originalItem)))
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_DurationTime,
                        Subtitle = KndItemNew._DurationTime(inspObject.InspDurDays, inspObject.InspDurHours, _originalItem)
                    });

                // A null ActDate yields null and the row is skipped; otherwise, for example, 5
                // March 2021 shows as "05.03.2021".
                if (!IsNullOrEmpty(inspObject.Result.ActDate?.ToString("dd.MM.yyyy")))
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_ActDate,
                        Subtitle = inspObject.Result.ActDate?.ToString("dd.MM.yyyy")
                    });

                //act место составления
                rows.Add(GetActPlaceRow(inspObject.Result));

                //представители
                rows.Add(GetObjectSupervisionsRow(inspObject.ObjectSupervisions));
            
                //проводились проверки
                rows.Add(GetObjectInspectorsRow(inspObject.Result));

                //собственники
                rows.Add(GetObjRepresentativesRow(inspObject.Result.ObjRepresentatives));

                //информация по проведению
                rows.Add(GetAdditionalInfoRow(inspObject.Result.ResultInfo));

                // A separator area divides the act details above from the act-read status row
                // below.
                rows.Add(new DetailRow {Type = DetailSection.ViewType.SeparatorArea});

                // The title switches on ActNotReaded, and an empty note becomes a single space so
                // the value slot is still filled.
                rows.Add(new DetailRow
                {
                    Title = inspObject.Result.ActNotReaded  
                        ? StringResources_Business.KndDetail_ActNotReaded
                        : StringResources_Business.KndDetail_ActReaded,
                    Subtitle = IsNullOrEmpty(inspObject.Result.ActNotReadedNote)
                        ? " " : inspObject.Result.ActNotReadedNote,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.GrayDark,
                });

                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.SeparatorVisible,
                    ColorStyle = DetailSection.ViewStyle.Dark
                });

                rows.Add(new DetailRow {Type = DetailSection.ViewType.Space});

                defaultSections.Add(new DetailSection
                {
                    Title = null,
                    Subtitle = null,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark,
                    Rows = rows.Where(r => r != null).ToList()
                });

                //info
                var viloationInfoSection = GetViolationInfoSection(inspObject);
                defaultSections.AddRange(viloationInfoSection);

                //violations
                var violationsListSection = GetViolationsListSection(inspObject);
                defaultSections.AddRange(violationsListSection);
            }

            return defaultSections;
        }

        /// <summary>
        /// Adds up to three sections, one each for the unimplemented reason, the wrong-data reason
        /// and the cancel info, each only when its text is non-empty.
        /// </summary>
        private List<DetailSection> GetViolationInfoSection(InspObject inspObject)
        {
            var sections = new List<DetailSection>();

            if (!IsNullOrEmpty(inspObject.Result.UnimpReason))
            {
                sections.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_UnimpReasons,
                    Subtitle = inspObject.Result.UnimpReason,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark
                });
            }

            if (!IsNullOrEmpty(inspObject.Result.WrDataReason))
            {
                sections.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_WrDataReason,
                    Subtitle = inspObject.Result.WrDataReason,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark
                });
            }

            // Cancel info is wrapped as its own gray section, with a separator area before the
            // value row and a visible dark separator after it.
            if (!IsNullOrEmpty(inspObject.Result.CancelInfo))
            {
                sections.Add(new DetailSection
                {
                    ColorStyle = DetailSection.ViewStyle.GrayDark,
                    Rows = new List<DetailRow>
                    {
                        new DetailRow
                        {
                            Type = DetailSection.ViewType.SeparatorArea
                        },
                        new DetailRow
                        {
                            Title = StringResources_Business.KndDetail_CancelInfo,
                            Subtitle = inspObject.Result.CancelInfo,
                            Type = DetailSection.ViewType.TitleAndValue,
                            ColorStyle = DetailSection.ViewStyle.GrayDark
                        },
                        new DetailRow
                        {
                            Type = DetailSection.ViewType.SeparatorVisible,
                            ColorStyle = DetailSection.ViewStyle.Dark
                        }
                    }
                });
            }

            return sections;
        }

        /// <summary>
        /// Always returns exactly one section titled with the uppercase violations heading:
        /// tappable violation rows when HasViolations is true, otherwise a single placeholder row.
        /// </summary>
        private List<DetailSection> GetViolationsListSection(InspObject inspObject)
        {
            var sections = new List<DetailSection>();
            var detailRows = new List<DetailRow>();

            if (inspObject.Result.HasViolations)
            {
                // Rows follow OrderedViolations, and each title is the order number and note, so
                // Order 2 with note "X" becomes "2. X".
                foreach (var violation in inspObject.Result.OrderedViolations())
                {
                    var line = new DetailRow
                    {
                        Title = $"{violation.Order}. {violation.ViolNote}",
                        Type = DetailSection.ViewType.SelectItem,
                        DisclosureImageHidden = violation.ViolJudList.IsNullOrEmpty(),
                        DisclosureImage = violation.ViolJudList.IsNotNullOrEmpty() && violation.ViolJudList.First().ViolJudIsRefused
                            ? DetailRow.DisclosureImageType.CancelSmall
                            : DetailRow.DisclosureImageType.Right
                    };

                    // Each handler captures its own loop variable, so a tap serializes the
                    // violation of that row along with the whole record.
                    line.OnSelectItemHandler += (sender, i) =>
                    {
                        var serializedViolation = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(violation);
                        var serializedItem = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_originalItem);

                        ShowViewModel<KndAdditionalLevelOneDetailViewModel>(new KndAdditionalDetailViewModel.Parameter
                        {
                            SelectedViolation = serializedViolation,
                            SerializedItem = serializedItem,
                            PageTitle = StringResources_Business.KndDetail_Violations,
                            BackGroundColor = KndAdditionalDetailViewModel.KndAdditionalBackGroundColor.White,
                            Type = KndAdditionalDetailItemType.Violation,
                        });
                    };
                    
                    detailRows.Add(line);
                }
            }
            else
            {
                // Shown instead of the list when there are no violations, as an uppercase subtitle
                // with no title.
                detailRows.Add(new DetailRow
                {
                    Title = null,
                    Subtitle = StringResources_Business.KndDetail_ViolationsEmpty.ToUpper(),
                    Type = DetailSection.ViewType.TitleAndValue
                });
            }

            sections.Add(new DetailSection
            {
                Title = StringResources_Business.KndDetail_ViolationsFound.ToUpper(),
                Subtitle = string.Empty,
                Type = DetailSection.ViewType.OnlyTitle,
                ColorStyle = DetailSection.ViewStyle.Dark,
                TitleTextSize = DetailSection.TextSize.Small,
                Rows = detailRows
            });

            return sections;
        }

        /// <summary>
        /// Lists every inspected object as a numbered, tappable row, counting from 1 in enumeration
        /// order; three objects give rows "1. addr", "2. addr" and "3. addr".
        /// </summary>
        private List<DetailSection> SetupResultsList()
        {
            var inspObjects = _originalItem.InspObjects;
            var sections = new List<DetailSection>();
            var detailRows = new List<DetailRow>();

            var index = 1;
            foreach (var inspObject in inspObjects)
            {
                var row = new DetailRow
                {
                    Title = $"{index}. {inspObject.ObjAddr}",
                    Type = DetailSection.ViewType.SelectItem
                };
                // The tap does anything only when the owning view model is a KndDetailViewModel;
                // under any other view model the row does not navigate.
                row.OnSelectItemHandler += (sender, i) =>
                {
                    if (ViewModel is KndDetailViewModel)
                    {
                        // Serializes the tapped object and the whole record, so the results page
                        // gets both the selection and its context.
                        var serializedInspObject = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(inspObject);
                        var serializedItem = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(_originalItem);

                        ShowViewModel<KndAdditionalLevelOneDetailViewModel>(new KndAdditionalDetailViewModel.Parameter
                        {
                            SelectedInspObject = serializedInspObject,
                            SerializedItem = serializedItem,
                            PageTitle = StringResources_Business.KndDetail_InspResultTitle,
                            BackGroundColor = KndAdditionalDetailViewModel.KndAdditionalBackGroundColor.BrandDarkBlue,
                            Type = KndAdditionalDetailItemType.InspResult
                        });
                    }
                };
                detailRows.Add(row);
                // Incremented after the row is built, so the first row is numbered 1.
                index++;
            }

            sections.Add(new DetailSection
            {
                Title = StringResources_Business.KndDetail_InspObjects.ToUpper(),
                Subtitle = string.Empty,
                Type = DetailSection.ViewType.OnlyTitle,
                ColorStyle = DetailSection.ViewStyle.Dark,
                TitleTextSize = DetailSection.TextSize.Small,
                Rows = detailRows
            });

            return sections;
        }
        #endregion Result
    }
}
