/*
 * Abstract base for KND detail items that keeps the original deserialized item and offers row
 * builders for subclasses. Each helper builds a DetailRow from one part of an inspection result or
 * a related list. A helper returns null when there is nothing to show, so callers must drop null
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Entities.KND;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Common.Extensions;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public abstract class KndBaseItem : DetailItem
    {
        /// <summary>
        /// Shared with subclasses; GetObjectInspectorsRow derives its text from this item together
        /// with the given result.
        /// </summary>
        protected readonly KndItemNew _originalItem;

        #region Initializaion

        public KndBaseItem(KndItemNew originalItem, BusyCapableViewModel viewModel) : base(viewModel)
        {
            _originalItem = originalItem;
        }

        #endregion


        #region Public

        /// <summary>
        /// Empty or null parts are dropped before joining. With ActPlaceType "Office" and an empty
        /// ActPlace, the subtitle is "Office"; with both set, it is "Office, " followed by the
        /// place.
        /// </summary>
        protected DetailRow GetActPlaceRow(InspResult result)
        {
            var actPlace = new List<string>
            {
                result.ActPlaceType,
                result.ActPlace
            }.Where(i => !string.IsNullOrEmpty(i));

            if (actPlace.Count() > 0)
            {
                return new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ActPlace,
                    Subtitle = string.Join(", ", actPlace)
                };
            }

            return null;
        }

        protected DetailRow GetObjectSupervisionsRow(List<ObjectSupervision> supervisions)
        {
            // IsNotNullOrEmpty guards against both null and empty lists, so an absent list gives
            // no row instead of an exception.
            if (supervisions.IsNotNullOrEmpty())
            {
                return new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ObjectSupervisions,
                    Subtitle = string.Join(", ", supervisions.Select(x => x.ObjSupervision).ToList())
                };
            }

            return null;
        }

        protected DetailRow GetObjectInspectorsRow(InspResult result)
        {
            // ObjectInspectorsList is called twice, once to test the text and once to fill the
            // subtitle.
            if (!string.IsNullOrEmpty(_originalItem.ObjectInspectorsList(result)))
            {
                return new DetailRow
                {
                    Title = StringResources_Business.KndDetail_ObjectInspectorsPersons,
                    Subtitle = _originalItem.ObjectInspectorsList(result),
                };
            }

            return null;
        }

        protected DetailRow GetObjRepresentativesRow(List<ObjRepresentative> objRepresentatives)
        {
            if (objRepresentatives.IsNotNullOrEmpty())
            {
                return new DetailRow
                {
                    Title = StringResources_Business.KndDetail_AuditeeRepr,
                    Subtitle = string.Join(", ", objRepresentatives.Select(item => TextHelper.GetStringForPair(item.Name, item.Position, " - ")).ToList())
                };
            }

            return null;
        }

        protected DetailRow GetAdditionalInfoRow(List<ResultInfo> resultInfo)
        {
            if (resultInfo.IsNotNullOrEmpty())
            {
                // Additional info is shown as a dark expandable row whose entries are (type, text)
                // tuples, one per ResultInfo in list order.
                return new DetailRow
                {
                    Title = StringResources_Business.KndDetail_AdditionalInfoTitle,
                    Type = DetailSection.ViewType.ExpandableRow,
                    ColorStyle = DetailSection.ViewStyle.Dark,
                    ExpandableInfo = resultInfo.Select(res => new Tuple<string, string>(res.ResultInfoType, res.ResultInfoText)).ToList()
                };
            }

            return null;
        }

        #endregion
    }
}
