/*
 * Builds the display sections for an inspection subject and its objects from a KndItemNew. Subject
 * facts go into one row list, each only when its source value is present, and per-object rows go
 * into a second list. The result always holds a main-titled section with the first list, plus an
 * upper-cased objects section only when object rows exist. Dates are shown through ToLocalString,
 * and every row uses the Light style except the separator.
 */
using SolnoLor.Common.Business.ViewModels.Knd.Helpers;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.KND;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using static SolnoLor.Common.Business.ViewModels.Knd.DetailSection;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    class DetailItemInspObjectsInfo
    {
        /// <summary>
        /// _orignItem and its InspSub must be non-null, because InspSub members are read without a
        /// null check. InspObjects may be null, which gives no separator and no objects section.
        /// </summary>
        public static List<DetailSection> GetItemsForInspObjects(KndItemNew _orignItem)
        {
            var rows = new List<DetailRow>();
            if (_orignItem.InspSub.OrgName.HasValue())
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_OrgName,
                    Subtitle = _orignItem.InspSub.OrgName,
                    ColorStyle = DetailSection.ViewStyle.Light,
                });
            }

            if (_orignItem.InspSub.DateReg != null)
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_DateRegOrg,
                    Subtitle = _orignItem.InspSub.DateReg?.ToLocalString(),
                    ColorStyle = DetailSection.ViewStyle.Light,
                });
            }

            if (_orignItem.InspSub.DateEstablish != null)
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_Additional_DateEstablish,
                    Subtitle = _orignItem.InspSub.DateEstablish?.ToLocalString(),
                    ColorStyle = DetailSection.ViewStyle.Light,
                });
            }

            if (_orignItem.InspSub.LastInspDate != null)
            {
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_DatePrevCheck,
                    Subtitle = _orignItem.InspSub.LastInspDate?.ToLocalString(),
                    ColorStyle = DetailSection.ViewStyle.Light,
                });
            }

            // An annulment row appears when any one of the three annulment values is set, so a
            // lone date still produces a row.
            if (_orignItem.InspSub.AnnulDecisionDate != null || _orignItem.InspSub.AnnulDecisionInspDate != null || !string.IsNullOrEmpty(_orignItem.InspSub.AnnulDecision))
            {
                // The text starts with AnnulDecision and falls back to the disposition title only
                // when it is null; the ?? operator leaves an empty string in place.
                var str = new List<string> { _orignItem.InspSub.AnnulDecision ?? StringResources_Business.KndDetail_DispositionTitle  };
                if (_orignItem.InspSub.AnnulDecisionDate != null)
                {
                    // A space is inserted only before the "from" date part. Nothing is inserted
                    // before the inspection end date part.
                    str.Add(" ");
                    str.Add(string.Format(StringResources_Business.KndDetail_DateFrom, _orignItem.InspSub.AnnulDecisionDate?.ToLocalString()));
                }
                if (_orignItem.InspSub.AnnulDecisionInspDate != null)
                {
                    str.Add(string.Format(StringResources_Business.KndDetail_InspectionEndDate, _orignItem.InspSub.AnnulDecisionInspDate?.ToLocalString()));
                }
                // Parts are joined with no delimiter. For example, with AnnulDecision null and
                // only AnnulDecisionInspDate set, the subtitle is the disposition title directly
                // followed by the formatted end-date text.
                var val = string.Join("", str);
                rows.Add(new DetailRow
                {
                    Title = StringResources_Business.KndDetail_AnnulDecision,
                    Subtitle = val,
                    ColorStyle = DetailSection.ViewStyle.Light,
                });
            }
            // The separator ends the subject rows in the first section and is added only when
            // there are objects to list below it.
            if (_orignItem.InspObjects?.Count > 0)
            {
                rows.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.SeparatorVisible,
                    ColorStyle = DetailSection.ViewStyle.GrayLight,
                });
            }
            var rows1 = new List<DetailRow>();
            for (var i = 0; i < (_orignItem.InspObjects?.Count ?? 0); i++)
            {
                // Numbering appears only for two or more objects: with three objects the second
                // gets "2. ", while a single object gets no prefix.
                var numerate = _orignItem.InspObjects.Count > 1 ? $"{i + 1}. " : "";
                var item = _orignItem.InspObjects[i];


                rows1.Add(new DetailRow
                {
                    Type = DetailSection.ViewType.TitleValueSwapStyles,
                    Title = $"{numerate}{item.ObjectType}",
                    Subtitle = TextHelper.GetStringForPair(item.ObjAddrType, item.ObjAddr, ", "),
                    ColorStyle = DetailSection.ViewStyle.Light,
                });

                // A risk row follows its object only when RiskObj is set, and its subtitle colour
                // is derived from RiskObjCode.
                if (item.RiskObj != null)
                {
                    rows1.Add(new DetailRow
                    {
                        Type = DetailSection.ViewType.RiskDetailRow,
                        Title = StringResources_Business.KNO_RiskDetail_ObjRiskNames_Title,
                        Subtitle = item.RiskObj,
                        ColorStyle = DetailSection.ViewStyle.Light,
                        SubtitleColorType = item.RiskObjCode.ToSubtitleColorType()
                    });
                }
            }

            // The main section is always returned, even when no subject rows were added.
            var sections = new List<DetailSection>
            {
                new DetailSection
                {
                    Title = StringResources_Business.KndDetail_InspSubjectsAndObject,
                    Subtitle = null, 
                    Type = DetailSection.ViewType.MainTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    Rows = rows,
                    BottomSpaceHeader = 10,
                }
            };

            // rows1 is non-empty exactly when InspObjects has at least one item, because every
            // object adds its title row.
            if (rows1.Count > 0)
            {
                sections.Add(new DetailSection
                {
                    Title = StringResources_Business.KndDetail_InspObjects.ToUpperInvariant(),
                    Subtitle = null,
                    Type = DetailSection.ViewType.OnlyTitle,
                    ColorStyle = DetailSection.ViewStyle.Light,
                    TitleTextSize = TextSize.Small,
                    Rows = rows1,
                    BottomSpaceHeader = 10,
                });
            }
            return sections;
        }
    }
}
