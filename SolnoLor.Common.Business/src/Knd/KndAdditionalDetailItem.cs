/*
 * Builds the display sections for one of several inspection detail screens, picked by the detail
 * type given to the constructor. The constructor stores the inspection item and the optional
 * selected object and violation, then InitSections calls one builder. Each builder turns that data
 * into DetailSection lists whose DetailRow entries carry a view type, a color style and optional
 * spacing. The result builder may also set the placeholder fields and create a bottom button whose
 * handler calls SendComplaint, which opens a complaint form page. Violation rows serialize the
 * violation and the item and open a second-level screen, where the data is rebuilt with the
 * Violation detail type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.KND;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    /// <summary>
    /// Описывает заполнение различных деталок по проверке
    /// </summary>
    public class KndAdditionalDetailItem : KndBaseItem
    {
        /// <summary>
        /// Chooses which builder fills Sections. It is read only by InitSections, so changing it
        /// after construction has no effect.
        /// </summary>
        private readonly KndAdditionalDetailItemType _type;
        /// <summary>
        /// The inspection that every builder reads. The same object goes to the base constructor,
        /// and it is serialized whole when a violation row is tapped.
        /// </summary>
        private readonly KndItemNew _orignItem;
        /// <summary>
        /// The object whose results are shown. It is passed in only for the InspResult type, and it
        /// also drives the appeal title and the form type in SendComplaint.
        /// </summary>
        private readonly InspObject _selectedObject;
        /// <summary>
        /// Read only for the Violation type, where GetViolationDetails dereferences it directly, so
        /// that type needs a non-null value.
        /// </summary>
        private readonly Violation _selectedViolation;
        /// <summary>
        /// Set, together with PlaceholderText, only by the no-result branch of
        /// GetDefaultResultSections. Otherwise both keep their default values.
        /// </summary>
        public string PlaceholderImagePath;
        public string PlaceholderText;
        /// <summary>
        /// Starts as true. Only an inspected object without a result turns it off, which shows the
        /// empty-result placeholder.
        /// </summary>
        public bool PlaceHolderHidden = true;

        /// <summary>
        /// Stays null unless SetAppealButtonRow runs, which happens only for an object with no
        /// result.
        /// </summary>
        private DetailRow _bottomAppealButton;

        /// <summary>
        /// Assignments from outside go through SetProperty, so a bound view sees later changes. The
        /// internal setup writes the field instead.
        /// </summary>
        public DetailRow BottomAppealButton
        {
            get { return _bottomAppealButton; }
            set { SetProperty(ref _bottomAppealButton, value); }
        }

        public string ComplaintButtonTitle = string.Empty;
        /// <summary>
        /// Defaults to false. The no-result branch also sets it to false explicitly, and the bottom
        /// button is used in its place.
        /// </summary>
        public bool ShowComplaintButton;

        /// <summary>
        /// Both optional arguments default to null. Callers must supply selectedObject for a
        /// meaningful InspResult screen and selectedViolation for the Violation screen.
        /// </summary>
        public KndAdditionalDetailItem(KndAdditionalDetailItemType type, KndItemNew orignItem,
            BusyCapableViewModel viewModel, InspObject selectedObject = null, Violation selectedViolation = null)
            : base(orignItem, viewModel)
        {
            _type = type;
            _orignItem = orignItem;
            _selectedObject = selectedObject;
            _selectedViolation = selectedViolation;

            // Runs last so that every field above is assigned before a builder, or
            // SetAppealButtonRow, reads it.
            InitSections();
        }

        /// <summary>
        /// Dispatches on _type and assigns Sections exactly once. The whole screen content is fixed
        /// at construction time.
        /// </summary>
        private void InitSections()
        {
            // Each detail type fills Sections in the constructor. A type with no case here throws,
            // so any new enum value needs a branch.
            switch (_type)
            {
                case KndAdditionalDetailItemType.InspApprovement:
                    Sections = GetItemsForInspApprovement();
                    break;
                case KndAdditionalDetailItemType.InspObjects:
                    // This type is delegated to a static helper that receives only the inspection
                    // item, not this instance's selected object or violation.
                    Sections = DetailItemInspObjectsInfo.GetItemsForInspObjects(_orignItem);
                    break;
                case KndAdditionalDetailItemType.ControlEvents:
                    Sections = GetItemsForControlEvents();
                    break;
                case KndAdditionalDetailItemType.Authority:
                    Sections = GetItemsForAuthority();
                    break;
                case KndAdditionalDetailItemType.Approved:
                    Sections = GetItemsForApproved();
                    break;
                case KndAdditionalDetailItemType.Reasons:
                    Sections = GetItemsForReasons();
                    break;
                case KndAdditionalDetailItemType.DenyReasons:
                    Sections = GetItemsForDenyReasons();
                    break;
                case KndAdditionalDetailItemType.InspResult:
                    // The selected object is passed explicitly, and it may be null: the builder
                    // then returns an empty list.
                    Sections = GetDefaultResultSections(_selectedObject);
                    break;
                case KndAdditionalDetailItemType.Violation:
                    Sections = GetViolationDetails(_selectedViolation);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds a single section of deny reasons. For example, a second of two reasons with kind
        /// Other, text "T" and a date gives "2. &lt;name&gt;: T - &lt;local date&gt;".
        /// </summary>
        private List<DetailSection> GetItemsForDenyReasons()
        {
            var rows = new List<DetailRow>();
            // Each reason produces one light text row. The reason date, when present, is appended
            // after a dash.
            for (var i = 0; i < _orignItem.InspApprovement.DenyReasons.Count; i++)
            {
                var reason = _orignItem.InspApprovement.DenyReasons[i];
                // Numbers are shown only when there are two or more deny reasons. A single reason
                // appears without a "1. " prefix.
                var number = _orignItem.InspApprovement.DenyReasons.Count > 1 ? $"{i + 1}. " : "";
                var tmp = $"{number}{reason.ReasonName}";
                // Only these reason kinds carry free text that is worth appending after the name.
                // For the other kinds the name alone is shown.
                if (reason.ReasonId is ReasonIdType.PaymentFail or ReasonIdType.RecallByCustomer or ReasonIdType.Other)
                {
                    tmp = tmp + ": " + reason.ReasonText;
                }

                if (reason.ReasonDate != null)
                {
                    tmp = tmp + string.Format(" - {0}", reason.ReasonDate?.ToLocalString());
                }

                rows.Add(new DetailRow
                {
                    Subtitle = tmp,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The section is returned even when there are no deny reasons, so the screen then
            // shows the title with an empty row list.
            return new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_ReasonsDeny,
                    Subtitle = null,
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = rows
                }
            };
        }

        /// <summary>
        /// Builds one section whose first row is always the federal-law line. For example, two
        /// reasons give "1. &lt;law label&gt;: &lt;Fz&gt;", then rows 2 and 3.
        /// </summary>
        private List<DetailSection> GetItemsForReasons()
        {
            var rows = new List<DetailRow>();
            // The law row gets "1. " only when at least one reason follows it, so a list holding
            // just this row has no number.
            var number = _orignItem.InspApprovement.Reasons.Count > 0 ? "1. " : "";
            rows.Add(new DetailRow
            {
                Subtitle = $"{number}{StringResources_Business.KndDetail_InspApprovement_Fz}: {_orignItem.Fz}",
                Type = DetailSection.ViewType.TitleAndValue,
                ColorStyle = DetailSection.ViewStyle.Light
            });
            for (var i = 0; i < _orignItem.InspApprovement.Reasons.Count; i++)
            {
                var reason = _orignItem.InspApprovement.Reasons[i];
                // Reasons numbered from 2 because position 1 is taken by the federal-law row added
                // above. For example, three reasons are shown as 2., 3. and 4.
                var tmp = reason.ReasonId == ReasonIdType.MotivatedPetition || reason.ReasonId == ReasonIdType.ApprovedChanges
                    ? $"{i + 2}. {reason.ReasonText}"
                    : $"{i + 2}. {reason.ReasonName}";
                if (reason.ReasonDate != null)
                {
                    tmp = tmp + string.Format(" - {0}", reason.ReasonDate?.ToLocalString());
                }

                rows.Add(new DetailRow
                {
                    Subtitle = tmp,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            return new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_Reasons,
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = rows
                }
            };
        }

        /// <summary>
        /// Builds the approval info section, and a second section listing approved documents when
        /// any exist.
        /// </summary>
        private List<DetailSection> GetItemsForApproved()
        {
            var rows = new List<DetailRow>();
            // The approved flag gets a title-only row. Its value is a single space rather than
            // empty, and it uses the gray style with a regular font.
            if (_orignItem.InspApprovement.IsApproved)
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InspApproveInfo_IsApproved,
                    Subtitle = " ",
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.GrayLight,
                    TitleFontType = DetailSection.FontType.Regular
                });
            }

            // The prosecutor row is always added. TopSpaceOffset 20 adds space above it, which
            // sets it apart from the optional approval row before it.
            rows.Add(new DetailRow
            {
                Title = StringResources_Business.KndDetail_InspApproveInfo_Prosec,
                Subtitle = _orignItem.Prosec,
                Type = DetailSection.ViewType.TitleAndValue,
                ColorStyle = DetailSection.ViewStyle.Light,
                TopSpaceOffset = 20
            });
            // ProsecOkato is dereferenced without a null check, so the item must carry it for this
            // screen.
            rows.Add(new DetailRow
            {
                Title = StringResources_Business.KndDetail_InspApproveInfo_FedDistrict,
                Subtitle = _orignItem.ProsecOkato.FedDistrict,
                Type = DetailSection.ViewType.TitleAndValue,
                ColorStyle = DetailSection.ViewStyle.Light
            });

            // Picks the first approved document whose DocId, compared as an int, is 2 for planned
            // inspections and 3 for all others. Only that document supplies the check number and
            // date row.
            var item =
                _orignItem.InspApprovement.ApprovedDocs.FirstOrDefault(doc => (int)doc.DocId == (_orignItem.Type == KndRegularityType.Planned ? 2 : 3));
            if (item != null)
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_СheckNumAndDate,
                    Subtitle = TextHelper.GetStringForPair(item.DocNum, item.DocDate?.ToLocalString(), " от "),
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The signer row appears if either the name or the position is present.
            // GetStringForPair joins them with ", ".
            if (!string.IsNullOrEmpty(_orignItem.InspApprovement.SignerName) ||
                !string.IsNullOrEmpty(_orignItem.InspApprovement.SignerPos))
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_Insp_Signer,
                    Subtitle = TextHelper.GetStringForPair(_orignItem.InspApprovement.SignerName,
                        _orignItem.InspApprovement.SignerPos, ", "),
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            if (!string.IsNullOrEmpty(_orignItem.InspApprovement.DecisionPlace))
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_DecisionPlace,
                    Subtitle = _orignItem.InspApprovement.DecisionPlace,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The separator is drawn only when a documents section follows, so the main section
            // does not end with a trailing line.
            if (_orignItem.InspApprovement?.ApprovedDocs.Count > 0)
            {
                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.SeparatorVisible,
                    ColorStyle = DetailSection.ViewStyle.GrayLight
                });
            }

            // Document rows go into their own list, because they belong to the second section and
            // not to the main rows.
            var approveDocs = new List<DetailRow>();
            for (var i = 0; i < _orignItem.InspApprovement.ApprovedDocs.Count; i++)
            {
                var approvedDoc = _orignItem.InspApprovement.ApprovedDocs[i];
                // Same numbering rule as the other lists: a prefix only when there are at least
                // two documents.
                var number = _orignItem.InspApprovement?.ApprovedDocs.Count > 1 ? $"{i + 1}. " : "";
                // The number is prefixed with "№ " only when it is non-empty. Otherwise null is
                // passed, and the name stands alone in the pair below.
                var docNum = !string.IsNullOrEmpty(approvedDoc.DocNum) ? $"№ {approvedDoc.DocNum}" : null;
                var tmp = TextHelper.GetStringForPair(approvedDoc.DocName, docNum, " ");
                // The number and the date are joined only when both are present, so a missing date
                // leaves the name and number alone. A possible result is "Name № 12 от
                // 01.02.2020".
                tmp = TextHelper.GetStringForPair(tmp, approvedDoc.DocDate?.ToLocalString(), " от ");
                approveDocs.Add(new DetailRow
                {
                    Subtitle = $"{number}{tmp}",
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The main section always comes first. Its BottomSpaceHeader of 20 adds room under its
            // title.
            var result = new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_InspApproveInfo,
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = rows,
                    BottomSpaceHeader = 20
                }
            };
            // The documents section is added only when at least one document row was built, and
            // its title is upper-cased with invariant culture.
            if (approveDocs.Count > 0)
            {
                result.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_InspApproveInfo_ApprovedDocs.ToUpperInvariant(),
                    Type = DetailSection.ViewType.OnlyTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    TitleTextSize = DetailSection.TextSize.Small,
                    Rows = approveDocs
                });
            }

            return result;
        }

        /// <summary>
        /// Builds one block per authority: an upper-cased name row, an address row and a functions
        /// row, each only when its value is present. A second section for joint control follows
        /// when needed.
        /// </summary>
        private List<DetailSection> GetItemsForAuthority()
        {
            var rows = new List<DetailRow>();
            for (var i = 0; i < _orignItem.Autority.Count; i++)
            {
                var autority = _orignItem.Autority[i];
                if (!string.IsNullOrEmpty(autority.CtrlOrgName))
                {
                    rows.Add(new DetailRow
                    {
                        Title = autority.CtrlOrgName.ToUpperInvariant(),
                        Subtitle = " ",
                        ColorStyle = DetailSection.ViewStyle.Light,
                        Type = DetailSection.ViewType.TitleAndValue
                    });
                }

                if (!string.IsNullOrEmpty(autority.CtrlOrgAddress))
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_CtrlAddr,
                        Subtitle = autority.CtrlOrgAddress,
                        ColorStyle = DetailSection.ViewStyle.Light,
                        Type = DetailSection.ViewType.TitleAndValue
                    });
                }

                if (!autority.Functions.IsNullOrEmpty())
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_Func,
                        Subtitle = string.Join("\n", autority.Functions.Select(f => f.FuncName)),
                        ColorStyle = DetailSection.ViewStyle.Light,
                        Type = DetailSection.ViewType.TitleAndValue
                    });
                }

                // A separator area goes between authorities but not after the last one, so n
                // authorities get n-1 separators.
                if (i != _orignItem.Autority.Count - 1)
                {
                    rows.Add(new DetailRow
                    {
                        Type = DetailSection.ViewType.SeparatorArea
                    });
                }
            }

            var jointCtrlRows = new List<DetailRow>();
            // Joint-control entries are collected from all authorities. Their separator and spacer
            // are added to the main rows only when a second section will follow.
            var jointCtrlItems = _orignItem.Autority.Where(x => !string.IsNullOrEmpty(x.JointCtrl)).ToList();
            if (jointCtrlItems.Count > 0)
            {
                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.SeparatorVisible,
                    ColorStyle = DetailSection.ViewStyle.GrayLight
                });
                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.Space,
                    ColorStyle = DetailSection.ViewStyle.GrayLight
                });
            }

            for (var i = 0; i < jointCtrlItems.Count; i++)
            {
                var item = jointCtrlItems[i];
                // Numbered only when more than one authority has joint-control text.
                var number = jointCtrlItems.Count > 1 ? $"{i + 1}. " : "";
                jointCtrlRows.Add(new DetailRow
                {
                    Subtitle = $"{number}{item.JointCtrl}",
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The authority section is always present, even when the list is empty and rows holds
            // nothing.
            var result = new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_Autority_Title,
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = rows
                }
            };
            // The joint-control section exists only when some authority has joint-control text.
            // This matches the separator and spacer added to the main rows above.
            if (jointCtrlRows.Count > 0)
            {
                result.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_Autority_JoinCtrl.ToUpperInvariant(),
                    Type = DetailSection.ViewType.OnlyTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    TitleTextSize = DetailSection.TextSize.Small,
                    Rows = jointCtrlRows
                });
            }

            return result;
        }

        /// <summary>
        /// Lists the control events, one light row each. For example, three events give "1. A", "2.
        /// B" and "3. C", while a single event has no prefix.
        /// </summary>
        private List<DetailSection> GetItemsForControlEvents()
        {
            var rows = new List<DetailRow>();
            for (var i = 0; i < _orignItem.InspApprovement.ControlEvents.Count; i++)
            {
                var controlEvent = _orignItem.InspApprovement.ControlEvents[i];
                var number = _orignItem.InspApprovement.ControlEvents.Count > 1 ? $"{i + 1}. " : "";
                rows.Add(new DetailRow
                {
                    Subtitle = $"{number}{controlEvent.EventName}",
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The section is returned even with no events, so the title can appear over an empty
            // list.
            return new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_ControlEvents,
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = rows
                }
            };
        }

        /// <summary>
        /// Shows the inspection target as a single row. The null-conditional means a missing
        /// InspApprovement yields a null subtitle rather than an exception here.
        /// </summary>
        private List<DetailSection> GetItemsForInspApprovement()
        {
            return new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_InspTarget,
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = new List<DetailRow>
                    {
                        new DetailRow
                        {
                            Subtitle = _orignItem.InspApprovement?.InspTarget,
                            ColorStyle = DetailSection.ViewStyle.Light,
                            Type = DetailSection.ViewType.TitleAndValue
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds the result screen for one inspected object. Its output depends on HasResult, and
        /// in the no-result case it also sets the placeholder and the bottom button state.
        /// </summary>
        private List<DetailSection> GetDefaultResultSections(InspObject inspObject)
        {
            var sections = new List<DetailSection>();
            // With no selected object the screen gets no sections, and the placeholder stays
            // hidden.
            if (inspObject == null)
            {
                return sections;
            }

            var rows = new List<DetailRow>();

            // An object with results gets the full set: general info, then the violation info
            // block, then the violations list. Without results only the address is shown, together
            // with the empty-result placeholder and the complaint button.
            if (inspObject.HasResult)
            {
                // ////////////////////////////
                // ОБЩАЯ ИНФОРМАЦИЯ
                // ////////////////////////////

                if (!string.IsNullOrEmpty(inspObject.ObjAddr))
                {
                    // Rows in this general block set only Title and Subtitle. Their look comes
                    // from the dark section they are placed in.
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_AuditeeAdress,
                        Subtitle = inspObject.ObjAddr
                    }); // адрес контрагента
                }

                // DateTime.MinValue means the start date was never set, so no date row is shown
                // for it.
                if (_orignItem.StartDate != DateTime.MinValue)
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_CheckDateResult,
                        Subtitle = _orignItem.StartDate.ToLocalString()
                    });
                }

                // The duration text is built twice, once for the check and once for the value. An
                // empty result means no duration row at all.
                if (!string.IsNullOrEmpty(KndItemNew._DurationTime(inspObject.InspDurDays, inspObject.InspDurHours,
                    _orignItem)))
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_DurationTime,
                        Subtitle = KndItemNew._DurationTime(inspObject.InspDurDays, inspObject.InspDurHours, _orignItem)
                    });
                }

                // The act date is formatted with a fixed day.month.year pattern, here rather than
                // with ToLocalString. A null date gives a null string and the row is skipped.
                if (!string.IsNullOrEmpty(inspObject.Result.ActDate?.ToString("dd.MM.yyyy")))
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_ActDate,
                        Subtitle = inspObject.Result.ActDate?.ToString("dd.MM.yyyy")
                    });
                }

                // These helper rows may come back null. The Where filter on the section's rows
                // drops them, so each row appears only when its helper returns one.
                rows.Add(GetActPlaceRow(inspObject.Result));
                rows.Add(GetObjectSupervisionsRow(inspObject.ObjectSupervisions));
                rows.Add(GetObjectInspectorsRow(inspObject.Result));
                rows.Add(GetObjRepresentativesRow(inspObject.Result.ObjRepresentatives));
                rows.Add(GetAdditionalInfoRow(inspObject.Result.ResultInfo));

                // The general-information section has no title of its own. It shows only the
                // filtered rows, in the dark style.
                sections.Add(new DetailSection
                {
                    Title = null,
                    Subtitle = null,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark,
                    Rows = rows.Where(r => r != null).ToList()
                });

                // ////////////////////////////
                // ИНФОРМАЦИЯ О НАРУШЕНИЯХ
                // ////////////////////////////

                var violationSection = GetViolationInfoSection(inspObject);
                // The violation info sections come next, placed after the general section and
                // before the violations list.
                sections.AddRange(violationSection);

                // ////////////////////////////
                // СПИСОК НАРУШЕНИЙ
                // ////////////////////////////

                var violationsSections = GetViolationsListSection(inspObject);
                // The violations list is always added last for an object with a result, even when
                // it only holds the empty-list message.
                sections.AddRange(violationsSections);

                AddButtonRow(inspObject, sections);
            }
            else
            {
                if (!string.IsNullOrEmpty(inspObject.ObjAddr))
                {
                    // Adding a one-element list has the same effect as adding the single row, so
                    // the address is the only row in this branch.
                    rows.AddRange(new List<DetailRow>
                    {
                        new DetailRow
                        {
                            Title = StringResources_Business.KndDetail_AuditeeAdress,
                            Subtitle = inspObject.ObjAddr
                        }
                    }); // адрес контрагента
                }

                // These rows are not filtered for null, because the branch adds at most the one
                // address row, which is never null.
                sections.Add(new DetailSection
                {
                    Title = null,
                    Subtitle = null,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark,
                    Rows = rows
                });

                // Showing the placeholder and hiding the inline complaint button hands the
                // complaint action over to the bottom button.
                PlaceHolderHidden = false;
                PlaceholderText = StringResources_Business.KndDetail_InspResultEmpty;
                PlaceholderImagePath = "Images/file.png";
                ShowComplaintButton = false;
                // Called after the placeholder flags are set, so the bottom button is created in
                // the same constructor pass.
                SetAppealButtonRow();
            }

            return sections;
        }

        private void AddButtonRow(InspObject inspObject, List<DetailSection> items)
        {
        }

        /// <summary>
        /// Creates the bottom button and attaches SendComplaint as its select handler.
        /// </summary>
        private void SetAppealButtonRow()
        {
            // Writes the backing field directly, so no property-change notification is raised
            // here. This runs from the constructor, before any view is bound, so the view reads
            // the value on its first binding.
            _bottomAppealButton = new DetailRow
            {
                Title = (_orignItem.KndType == KndType.KNDOpened && _selectedObject.HasResult)
                    ? StringResources_Business.KndAppealResult
                    : StringResources_Business.KndMakeComplaint,
                Type = DetailSection.ViewType.Button
            };
            // The anonymous delegate ignores the event arguments and only calls SendComplaint, so
            // every tap runs the same logic.
            _bottomAppealButton.OnSelectItemHandler += delegate { SendComplaint(); };
        }

        /// <summary>
        /// It is public, so it can be called from outside as well as from the bottom button. It
        /// reads _selectedObject.HasResult in the form-type choice below.
        /// </summary>
        public void SendComplaint()
        {
            // Only the first authority's registry code is used to target the complaint form. If
            // there is no authority, or its code is null or empty, nothing is opened and no
            // message is shown.
            var ctrlOrgFRGU = _orignItem?.Autority?.FirstOrDefault()?.CtrlOrgFRGU;
            if (!string.IsNullOrEmpty(ctrlOrgFRGU))
            {
                // The form type is chosen by the same condition as the button title in
                // SetAppealButtonRow, so the label and the opened form always match: an opened
                // inspection whose object has a result goes to "lastInsp", every other case to
                // "InactiontInsp".
                var type = _orignItem.KndType == KndType.KNDOpened && _selectedObject.HasResult
                    ? "lastInsp"
                    : "InactiontInsp";
                // The page receives a relative form path built from the form type and the
                // authority code, plus a localized page title.
                var pageParams = new Dictionary<string, string>
                {
                    {
                        "situationPath", $"form/170827/2?type={type}&ctrlOrgFRGU={ctrlOrgFRGU}"
                    },
                    {
                        "situationTitle", StringResources_Business.LifeSituationDetailTitle
                    }
                };
                // The view model is named with its full global path, from the Catalog namespace,
                // so no using directive is needed for it.
                ShowViewModel<global::SolnoLor.Common.Business.ViewModels.Catalog.LifeSituationDetailViewModel>(pageParams);
            }
        }

        /// <summary>
        /// Returns one or more sections. The first always shows whether the act was read, and the
        /// reason sections and cancel block follow only when their text is present.
        /// </summary>
        private List<DetailSection> GetViolationInfoSection(InspObject inspObject)
        {
            var sections = new List<DetailSection>();
            sections.Add(new DetailSection
            {
                ColorStyle = DetailSection.ViewStyle.GrayDark,
                Rows = new List<DetailRow>
                {
                    new DetailRow {Type = DetailSection.ViewType.SeparatorArea},
                    new DetailRow
                    {
                        Title =
                            inspObject.Result.ActNotReaded
                                ? StringResources_Business.KndDetail_ActNotReaded
                                : StringResources_Business.KndDetail_ActReaded,
                        Subtitle = string.IsNullOrEmpty(inspObject.Result.ActNotReadedNote) ? " " : inspObject.Result.ActNotReadedNote,
                        Type = DetailSection.ViewType.TitleAndValue,
                        ColorStyle = DetailSection.ViewStyle.GrayDark
                    },
                    new DetailRow {Type = DetailSection.ViewType.SeparatorVisible},
                    new DetailRow {Type = DetailSection.ViewType.Space}
                }
            });

            // Reason texts are placed on the section itself, as its title and subtitle, with no
            // rows.
            if (!string.IsNullOrEmpty(inspObject.Result.UnimpReason))
            {
                sections.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_UnimpReasons,
                    Subtitle = inspObject.Result.UnimpReason,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark
                });
            }

            if (!string.IsNullOrEmpty(inspObject.Result.WrDataReason))
            {
                sections.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_WrDataReason,
                    Subtitle = inspObject.Result.WrDataReason,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Dark
                });
            }

            // The cancel block repeats the framed layout of the first section, with a separator
            // area, a gray row and a visible separator, this time dark.
            if (!string.IsNullOrEmpty(inspObject.Result.CancelInfo))
            {
                sections.Add(new DetailSection
                {
                    ColorStyle = DetailSection.ViewStyle.GrayDark,
                    Rows = new List<DetailRow>
                    {
                        new DetailRow {Type = DetailSection.ViewType.SeparatorArea},
                        new DetailRow
                        {
                            Title = StringResources_Business.KndDetail_CancelInfo,
                            Subtitle = inspObject.Result.CancelInfo,
                            Type = DetailSection.ViewType.TitleAndValue,
                            ColorStyle = DetailSection.ViewStyle.GrayDark
                        },
                        new DetailRow {Type = DetailSection.ViewType.SeparatorVisible, ColorStyle = DetailSection.ViewStyle.Dark}
                    },
                });
            }

            return sections;
        }

        /// <summary>
        /// Always returns exactly one section titled with the upper-cased "violations found" text.
        /// It holds either the tappable violation rows or one upper-cased empty-list row.
        /// </summary>
        private List<DetailSection> GetViolationsListSection(InspObject inspObject)
        {
            var sections = new List<DetailSection>();
            var rows = new List<DetailRow>();
            if (inspObject.Result.HasViolations)
            {
                // Violations come in the order set by OrderedViolations, and each title is
                // prefixed with its own Order value rather than its position in the loop.
                foreach (var violation in inspObject.Result.OrderedViolations())
                {
                    var row = new DetailRow
                    {
                        Title = $"{violation.Order}. {violation.ViolNote}",
                        Type = DetailSection.ViewType.SelectItem,
                        DisclosureImageHidden = violation.ViolJudList.IsNullOrEmpty(),
                        DisclosureImage = violation.ViolJudList.IsNotNullOrEmpty() && violation.ViolJudList.First().ViolJudIsRefused
                            ? DetailRow.DisclosureImageType.Error
                            : DetailRow.DisclosureImageType.Arrow
                    };
                    // Since C# 5, a foreach variable is fresh on each pass, so each handler
                    // captures its own violation.
                    row.OnSelectItemHandler += delegate
                    {
                        // The violation and the whole inspection are serialized to JSON because
                        // navigation parameters are passed as strings. The next screen rebuilds
                        // them as a Violation detail item.
                        var mvxJsonConverter = Mvx.Resolve<IMvxJsonConverter>();
                        var serializedViolation = mvxJsonConverter.SerializeObject(violation);
                        var serializedItem = mvxJsonConverter.SerializeObject(_orignItem);
                        // The second-level screen gets the serialized strings, a page title, a
                        // white background and the Violation type. That type makes InitSections
                        // call GetViolationDetails there.
                        ShowViewModel<KndAdditionalLevelTwoDetailViewModel>(
                            new KndAdditionalDetailViewModel.Parameter
                            {
                                SelectedViolation = serializedViolation,
                                SerializedItem = serializedItem,
                                PageTitle = StringResources_Business.KndDetail_Violations,
                                BackGroundColor = KndAdditionalDetailViewModel.KndAdditionalBackGroundColor.White,
                                Type = KndAdditionalDetailItemType.Violation
                            });
                    };

                    rows.Add(row);
                }
            }
            else
            {
                rows.Add(new DetailRow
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
                Rows = rows
            });
            return sections;
        }

        /// <summary>
        /// Builds one section of the details of a single violation. It dereferences violation,
        /// ViolJudList and ViolOrders, so none of them may be null.
        /// </summary>
        private List<DetailSection> GetViolationDetails(Violation violation)
        {
            var sections = new List<DetailSection>();
            var rows = new List<DetailRow>();
            // Only the first judicial entry is shown. Each field gets a row only when it has a
            // value, and FirstOrDefault guards against an empty list.
            if (!string.IsNullOrEmpty(violation.ViolJudList.FirstOrDefault()?.ViolJudExecNote))
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InjExec,
                    Subtitle = violation.ViolJudList[0].ViolJudExecNote,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The act text sits between the execution note and the judicial note, and it is the
            // only row here that does not come from the judicial list.
            if (!string.IsNullOrEmpty(violation.ViolAct))
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ViolAct,
                    Subtitle = violation.ViolAct,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            if (!string.IsNullOrEmpty(violation.ViolJudList.FirstOrDefault()?.ViolJudNote))
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InjNote,
                    Subtitle = violation.ViolJudList[0].ViolJudNote,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            if (!string.IsNullOrEmpty(violation.ViolJudList.FirstOrDefault()?.ViolJudCode))
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_InjRequisites,
                    Subtitle = violation.ViolJudList[0].ViolJudCode,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // Both date rows check the count first because they index element 0 directly.
            if (violation.ViolJudList.Count > 0)
            {
                if (violation.ViolJudList[0].ViolJudDate != null)
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_InjDate,
                        Subtitle = violation.ViolJudList[0].ViolJudDate?.ToLocalString(),
                        Type = DetailSection.ViewType.TitleAndValue,
                        ColorStyle = DetailSection.ViewStyle.Light
                    });
                }
            }

            if (violation.ViolJudList.Count > 0)
            {
                if (violation.ViolJudList[0].ViolJudExecDate != null)
                {
                    rows.Add(new DetailRow
                    {
                        Title = StringResources_Business.KndDetail_InjDeadline,
                        Subtitle = violation.ViolJudList[0].ViolJudExecDate?.ToLocalString(),
                        Type = DetailSection.ViewType.TitleAndValue,
                        ColorStyle = DetailSection.ViewStyle.Light
                    });
                }
            }

            // Every order of the violation gets its own row, with its type as the title and its
            // text as the value.
            foreach (var vo in violation.ViolOrders)
            {
                rows.Add(new DetailRow
                {
                    Title = vo.ViolOrderType,
                    Subtitle = vo.ViolOrderText,
                    Type = DetailSection.ViewType.TitleAndValue,
                    ColorStyle = DetailSection.ViewStyle.Light
                });
            }

            // The section subtitle uses ViolId, while the list screen uses Order. For example,
            // ViolId 7 with note "N" is shown as "7. N".
            sections.Add(new DetailSection
            {
                Subtitle = $"{violation.ViolId}. {violation.ViolNote}",
                Type = DetailSection.ViewType.TitleAndValue,
                ColorStyle = DetailSection.ViewStyle.Light,
                Rows = rows
            });

            return sections;
        }
    }
}
