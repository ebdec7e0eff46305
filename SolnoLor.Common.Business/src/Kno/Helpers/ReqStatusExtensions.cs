/*
 * Helpers for showing a requirement's status: GetStatusColor maps a status code to a color, and
 * GetReqName looks up a requirement's display name in a list response.
 */
using System.Linq;
using MvvmCross.Platform.UI;
using SolnoLor.Entities.KNO;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Kno.Helpers
{
    public static class ReqStatusExtensions
    {
        /// <summary>
        /// Unfilled is WhiteWith50Alpha, Passed and DECLINED_EXT are green, DECLINED is red, and
        /// Declared or any other value is orange.
        /// </summary>
        public static MvxColor GetStatusColor(this KnoReqStatusCode status)
        {
            switch (status)
            {
                case KnoReqStatusCode.Unfilled:
                    return Colors.WhiteWith50Alpha;
                case KnoReqStatusCode.Passed:
                case KnoReqStatusCode.DECLINED_EXT:
                    return Colors.Green;
                case KnoReqStatusCode.DECLINED:
                    return Colors.Red;
                case KnoReqStatusCode.Declared:
                    return Colors.Orange;
                default:
                    return Colors.Orange;
            }
        }

        public static string GetReqName(this ReqStatus reqStatus, KnoReqListResponse response)
        {
            // A non-null RootGroup.ReqList is used alone, even when empty; otherwise subgroups are
            // flattened via Traverse on SubGroups and only groups with a non-empty ReqList
            // contribute.
            var data = response.ReqListContent.ProfilingResult.RootGroup.ReqList
                       ?? response.ReqListContent.ProfilingResult.RootGroup.SubGroups.Traverse(x => x.SubGroups)
                           .Where(x => x.ReqList != null && x.ReqList.Any()).SelectMany(x => x.ReqList).ToList();

            // Matches ReqInListId against the status's ReqInListExtId; no match or a null name
            // yields an empty string.
            return data.FirstOrDefault(x => x.ReqInListId == reqStatus.ReqInListExtId)?.ReqName ?? "";
        }
    }
}
