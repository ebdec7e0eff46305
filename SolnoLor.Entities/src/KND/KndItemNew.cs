/*
 * Maps an inspection list payload onto classes through Newtonsoft.Json attributes: KndListResponse
 * carries a total and a list of KndItemNew, which nests authorities, approval details, inspected
 * objects with their results and violations, and GepsItem request records. The display properties
 * of KndItemNew are worked out from the deserialized data on each read, except the two violation
 * totals, which are cached after their first read. KndType carries no JSON name and picks the date
 * format, while the regularity Type decides whether any duration text is produced; both need their
 * final values before those properties are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Entities.KND
{
    public class KndListResponse : Base.BaseResponse
    {
        /// <summary>
        /// Read from the JSON as given; nothing here derives it from Items.
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("list")]
        public List<KndItemNew> Items { get; set; }
    }

    public class KndItemNew
    {
        [JsonProperty("erpid")]
        public string Erpid { get; set; }

        [JsonProperty("typeCode")]
        public string TypeCode { get; set; }

        /// <summary>
        /// Regularity of the inspection, read through DefaultStringEnumConverter; _DurationTime
        /// produces text only when this is Regular.
        /// </summary>
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        [JsonProperty("type")]
        public KndRegularityType Type { get; set; }

        /// <summary>
        /// Expected in the range 1 to 12, since CheckDate indexes the month-name table with Month -
        /// 1; a value below 1 makes that lookup throw.
        /// </summary>
        [JsonProperty("month")]
        public int Month { get; set; }

        [JsonProperty("year")]
        public int Year { get; set; }

        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("erpCreated")]
        public DateTime ErpCreated { get; set; }

        [JsonProperty("inspStatusCode")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public KndInspStatus InspStatusCode { get; set; }

        [JsonProperty("inspStatus")]
        public string InspStatus { get; set; }

        [JsonProperty("prosec")]
        public string Prosec { get; set; }

        [JsonProperty("fz")]
        public string Fz { get; set; }

        [JsonProperty("inspPlanNum")]
        public string InspPlanNum { get; set; }

        [JsonProperty("prosecOkato")]
        public ProsecOkato ProsecOkato { get; set; }

        [JsonProperty("authority")]
        public List<Autority> Autority { get; set; }

        [JsonProperty("classification")]
        public Classification Classification { get; set; }

        [JsonProperty("inspSub")]
        public InspSub InspSub { get; set; }

        [JsonProperty("inspObjects")]
        public List<InspObject> InspObjects { get; set; }

        [JsonProperty("inspApprovement")]
        public InspApprovement InspApprovement { get; set; }

        [JsonProperty("linkedInspections")]
        public List<LinkedInspection> LinkedInspections { get; set; }

        /// <summary>
        /// Cache for TotalViolNumber: null until the first read, then it keeps that sum for the
        /// life of the object, so later changes to InspObjects are not reflected.
        /// </summary>
        private int? _totalViolNumber;

        /// <summary>
        /// Separate cache for OverallViolNumber, filled the same way on its first read.
        /// </summary>
        [JsonIgnore]
        private int? _overallViolNumber;

        [JsonIgnore]
        public string InspDateFormatted
        {
            get
            {
                var date = this.StartDate;

                // Proactive items show StartDate as two-digit day, two-digit month and four-digit
                // year with dots. All others use the ru-RU "Y" year-month pattern, which drops the
                // day, and then pass through FirstLetterToUpper.
                if (KndType == KndType.Proactive)
                {
                    return date.ToString("dd.MM.yyyy");
                }

                return date.ToString("Y", new CultureInfo("ru-RU")).FirstLetterToUpper();
            }
        }

        [JsonIgnore]
        public int TotalViolNumber
        {
            get
            {
                // Sums ViolNumber over objects whose HasResult is set. Objects without the flag
                // are skipped, and a null InspObjects gives 0. Every flagged object must have a
                // non-null Result. Example: two flagged objects reporting 2 and 3 plus one
                // unflagged object give 5.
                _totalViolNumber = _totalViolNumber ??
                                    (InspObjects?.Where(x => x.HasResult).Sum(x => x.Result.ViolNumber) ?? 0);

                return _totalViolNumber.Value;
            }
        }

        [JsonIgnore]
        public int OverallViolNumber
        {
            get
            {
                // Same sum as TotalViolNumber, taken through List.FindAll instead of Where, and
                // kept in its own cache.
                _overallViolNumber = _overallViolNumber ??
                                      (InspObjects?.FindAll(s => s.HasResult).Sum(s => s.Result.ViolNumber) ?? 0);

                return _overallViolNumber.Value;
            }
        }

        /// <summary>
        /// Result of the first object flagged HasResult; null when no object is flagged or
        /// InspObjects is null.
        /// </summary>
        [JsonIgnore]
        public InspResult InspResult => InspObjects?.FirstOrDefault(x => x.HasResult)?.Result;

        /// <summary>
        /// Month 3 picks MonthNames[2], the third ru-RU month name, followed by the year and the
        /// literal word "года".
        /// </summary>
        [JsonIgnore]
        public string CheckDate => $"{new CultureInfo("ru-RU").DateTimeFormat.MonthNames[Month - 1]} {Year} года";

        [JsonIgnore]
        public DateTime? DeadLineDate =>
            GepsData?.Where(x => (x.Type == RequestType.Motiv || x.Type == RequestType.Additional)
                                 && x.OrderStatusId == 0
                                 && x.ExpDate.HasValue
                                 && x.ExpDate.Value >= DateTime.Now.Date)
                .Min(x => x.ExpDate);

        [JsonIgnore]
        public int? DeadLineDays
        {
            get
            {
                // Whole days from today's date to the deadline: 0 when the deadline is today, 3
                // when it is three days later. Null when there is no deadline.
                var deadLineDays = DeadLineDate.HasValue ? (DeadLineDate.Value-DateTime.Now.Date).Days : (int?) null;

                return deadLineDays;
            }
        }

        /// <summary>
        /// Approved duration text. A null InspApprovement passes two nulls, which give an empty
        /// string.
        /// </summary>
        [JsonIgnore]
        public string DurationTime => _DurationTime(InspApprovement?.DurDays, InspApprovement?.DurHours, this);

        /// <summary>
        /// Same as DurationTime, but built from the extended duration fields.
        /// </summary>
        [JsonIgnore]
        public string ExtDurTime => _DurationTime(InspApprovement?.ExtDurDays, InspApprovement?.ExtDurHours, this);

        [JsonIgnore]
        public string InspectorsList
        {
            get
            {
                // Only the first authority's inspectors are listed; any further authorities are
                // ignored.
                var inspectors = Autority?.FirstOrDefault()?.Inspectors;
                List<string> items = new List<string>();
                if (inspectors != null)
                {
                    items = inspectors.Select(GetInspectorRow).Where(x => !string.IsNullOrEmpty(x)).ToList();
                }

                // Rows are separated by a blank line. A missing authority list or inspector list
                // gives an empty string.
                return string.Join("\n\n", items);
            }
        }

        /// <summary>
        /// Has no JsonProperty attribute; InspDateFormatted chooses its date format from this
        /// value.
        /// </summary>
        public KndType KndType { get; set; }

        /// <summary>
        /// Builds a Russian duration phrase from day and hour strings, each number followed by the
        /// word form TextHelper.GetDeclension picks for it. It returns an empty string for any item
        /// whose Type is not Regular.
        /// </summary>
        public static string _DurationTime(string days, string hours, KndItemNew item)
        {
            var retValue = string.Empty;
            if (item.Type != KndRegularityType.Regular)
            {
                return retValue;
            }

            // Hours are shown only when present and not "0", while days are shown whenever
            // present, even "0". Example: days "5" with hours "0" falls to the days-only branch.
            // Every value shown goes through int.Parse, so non-numeric text throws
            // FormatException.
            if (days != null && hours != null && hours != "0")
            {
                retValue = $"{days} {TextHelper.GetDeclension(int.Parse(days), "день", "дня", "дней")} {hours} {TextHelper.GetDeclension(int.Parse(hours), "час", "часа", "часов")}";
            }
            else if (days != null)
            {
                retValue = $"{days} {TextHelper.GetDeclension(int.Parse(days), "день", "дня", "дней")}";
            }
            else if (hours != null && hours != "0")
            {
                // Reached only when days is null. With both values null, or with hours "0", the
                // empty string from the start is returned.
                retValue = $"{hours} {TextHelper.GetDeclension(int.Parse(hours), "час", "часа", "часов")}";
            }
            return retValue;
        }

        /// <summary>
        /// Formats one result's ObjInspectors in the same way as InspectorsList. Neither result nor
        /// its ObjInspectors is checked for null, so both must be set.
        /// </summary>
        public string ObjectInspectorsList(InspResult result)
        {
            var items = result.ObjInspectors.Select(GetInspectorRow).Where(x => !string.IsNullOrEmpty(x)).ToList();

            return string.Join("\n\n", items);
        }

        /// <summary>
        /// Shared row format: the name and position combined by TextHelper.GetStringForPair with a
        /// comma separator. Callers drop any row that comes back null or empty.
        /// </summary>
        private static string GetInspectorRow(Inspector inspector)
        {
            return TextHelper.GetStringForPair(inspector.InspectorName, inspector.InspectorPosition, ", ");
        }

        /// <summary>
        /// Source records for DeadLineDate and, through it, DeadLineDays.
        /// </summary>
        [JsonProperty("gepsData")]
        public List<GepsItem> GepsData { get; set; }
    }

    public class GepsItem
    {
        [JsonProperty("erpId")]
        public string ErpId { get; set; }

        [JsonProperty("messageId")]
        public string MessageId { get; set; }

        [JsonProperty("type")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public RequestType Type { get; set; }

        [JsonProperty("OrderId")]
        public string OrderId { get; set; }

        /// <summary>
        /// DeadLineDate counts only entries whose status is 0.
        /// </summary>
        [JsonProperty("orderStatusId")]
        public int OrderStatusId { get; set; }

        [JsonProperty("ownerId")]
        public int OwnerId { get; set; }

        [JsonProperty("userId")]
        public int UserId { get; set; }

        [JsonProperty("orgId")]
        public int OrgId { get; set; }

        [JsonProperty("params")]
        public List<GespParam> Params { get; set; }

        public DateTime? ExpDate
        {
            get
            {
                // Takes the first parameter named doc_expire_date and parses it strictly as
                // day-month-year with dashes under the invariant culture. A null Params, a missing
                // parameter or text in any other shape gives null. The parse runs again on each
                // read.
                var date = Params?.FirstOrDefault(x => x.Name == "doc_expire_date")?.Value;

                return date == null ? (DateTime?) null :
                    DateTime.TryParseExact(date, "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed)
                        ? parsed : (DateTime?) null;
            }
        }
    }

    public class GespParam
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class LinkedInspection
    {
        [JsonProperty("inspErpid")]
        public string InspErpid { get; set; }

        [JsonProperty("iConnectionType")]
        public string ConnectionType { get; set; }
    }

    public class Autority
    {
        /// <summary>
        /// A public field rather than a property; Newtonsoft still maps it through the attribute.
        /// </summary>
        [JsonProperty("ctrlOrgFRGU")]
        public string CtrlOrgFRGU;

        [JsonProperty("ctrlOrgId")]
        public string CtrlOrgId { get; set; }

        [JsonProperty("ctrlOrgName")]
        public string CtrlOrgName { get; set; }

        [JsonProperty("ctrlOrgAddress")]
        public string CtrlOrgAddress { get; set; }

        [JsonProperty("jointCtrl")]
        public string JointCtrl { get; set; }

        [JsonProperty("koJointlyFRGU")]
        public List<JointlyFRGU> KoJointlyFRGU { get; set; }

        [JsonProperty("functions")]
        public List<AutorityFunction> Functions { get; set; }

        [JsonProperty("inspectors")]
        public List<Inspector> Inspectors { get; set; }

    }

    public class JointlyFRGU
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("idBk")]
        public string IdBk { get; set; }
    }

    public class InspApprovement
    {
        [JsonProperty("inspTarget")]
        public string InspTarget { get; set; }

        /// <summary>
        /// Duration values are kept as strings and are parsed to numbers only inside _DurationTime.
        /// </summary>
        [JsonProperty("durDays")]
        public string DurDays { get; set; }

        [JsonProperty("durHours")]
        public string DurHours { get; set; }

        [JsonProperty("extDurDays")]
        public string ExtDurDays { get; set; }

        [JsonProperty("extDurHours")]
        public string ExtDurHours { get; set; }

        [JsonProperty("decisionPlace")]
        public string DecisionPlace { get; set; }

        [JsonProperty("signerPos")]
        public string SignerPos { get; set; }

        [JsonProperty("signerName")]
        public string SignerName { get; set; }

        [JsonProperty("controlEvents")]
        public List<ControlEvent> ControlEvents { get; set; }

        [JsonProperty("isApproved")]
        public bool IsApproved { get; set; }

        [JsonProperty("startDate")]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }

        [JsonProperty("approveDocs")]
        public List<ApproveDoc> ApprovedDocs { get; set; }

        [JsonProperty("reasons")]
        public List<Reason> Reasons { get; set; }

        [JsonProperty("denyReasons")]
        public List<Reason> DenyReasons { get; set; }
    }

    public class InspSub
    {
        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }

        [JsonProperty("orgName")]
        public string OrgName { get; set; }

        [JsonProperty("dateReg")]
        public DateTime? DateReg { get; set; }

        [JsonProperty("dateEstablish")]
        public DateTime? DateEstablish { get; set; }

        [JsonProperty("lastInspDate")]
        public DateTime? LastInspDate { get; set; }

        [JsonProperty("annulDecision")]
        public string AnnulDecision { get; set; }

        [JsonProperty("annulDecisionDate")]
        public DateTime? AnnulDecisionDate { get; set; }

        [JsonProperty("annulDecisionInspDate")]
        public DateTime? AnnulDecisionInspDate { get; set; }
    }

    public class InspObject
    {
        [JsonProperty("objType")]
        public string ObjectType { get; set; }

        [JsonProperty("objAddrType")]
        public string ObjAddrType { get; set; }

        [JsonProperty("objAddr")]
        public string ObjAddr { get; set; }

        [JsonProperty("riskObjCode")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public RiskType RiskObjCode { get; set; }

        [JsonProperty("riskObj")]
        public string RiskObj { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }

        /// <summary>
        /// TotalViolNumber, OverallViolNumber and InspResult read Result only from objects with
        /// this flag set.
        /// </summary>
        [JsonProperty("hasResult")]
        public bool HasResult { get; set; }

        [JsonProperty("objectSupervisions")]
        public List<ObjectSupervision> ObjectSupervisions { get; set; }

        [JsonProperty("result")]
        public InspResult Result { get; set; }

        [JsonProperty("inspDurDays")]
        public string InspDurDays { get; set; }

        [JsonProperty("inspDurHours")]
        public string InspDurHours { get; set; }

        [JsonProperty("appealShow")]
        public bool IsAppealShow { get; set; }
    }

    public class ObjectSupervision
    {
        [JsonProperty("objSupervision")]
        public string ObjSupervision { get; set; }
    }

    public class InspResult
    {
        [JsonProperty("actDate")]
        public DateTime? ActDate { get; set; }

        [JsonProperty("actPlace")]
        public string ActPlace { get; set; }

        [JsonProperty("actPlaceType")]
        public string ActPlaceType { get; set; }

        [JsonProperty("actNotReaded")]
        public bool ActNotReaded { get; set; }

        [JsonProperty("actNotReadedNote")]
        public string ActNotReadedNote { get; set; }

        [JsonProperty("inspReprType")]
        public string InspReprType { get; set; }

        [JsonProperty("objRepresentatives")]
        public List<ObjRepresentative> ObjRepresentatives { get; set; }

        [JsonProperty("hasViolations")]
        public bool HasViolations { get; set; }

        [JsonProperty("violNumber")]
        public int ViolNumber { get; set; }

        [JsonProperty("objInspectors")]
        public List<Inspector> ObjInspectors { get; set; }

        [JsonProperty("resultInfos")]
        public List<ResultInfo> ResultInfo { get; set; }

        [JsonProperty("inspViolations")]
        public List<Violation> InspViolations { get; set; }

        [JsonProperty("inspReprName")]
        public string InspReprName { get; set; }

        [JsonProperty("inspReprPos")]
        public string InspReprPosition { get; set; }

        [JsonProperty("unimpReason")]
        public string UnimpReason { get; set; }

        [JsonProperty("cancelInfo")]
        public string CancelInfo { get; set; }

        [JsonProperty("wrDataReason")]
        public string WrDataReason { get; set; }

        /// <summary>
        /// Returns the violations sorted by ViolId and numbers them in that order. InspViolations
        /// must not be null. Example: ViolIds 7, 3 and 5 get Order 3, 1 and 2.
        /// </summary>
        public List<Violation> OrderedViolations()
        {
            return InspViolations.OrderBy(violation => violation.ViolId).Select((violation, index) =>
            {
                // Order is the 1-based position after sorting. It is written onto the same
                // Violation instances held in InspViolations, and ToList forces the lambda to run
                // for every element.
                violation.Order = index + 1;
                return violation;
            }).ToList();
        }
    }

    public class ResultInfo
    {
        [JsonProperty("resultInfoType")]
        public string ResultInfoType { get; set; }

        [JsonProperty("resultInfoText")]
        public string ResultInfoText { get; set; }
    }

    public class Violation
    {
        [JsonProperty("violId")]
        public int ViolId { get; set; }

        [JsonProperty("violType")]
        public string ViolType { get; set; }

        [JsonProperty("violNote")]
        public string ViolNote { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }

        [JsonProperty("violJudList")]
        public List<ViolationJud> ViolJudList { get; set; }

        [JsonProperty("violOrders")]
        public List<ViolationOrder> ViolOrders { get; set; }

        [JsonProperty("violAct")]
        public string ViolAct { get; set; }

        /// <summary>
        /// Not part of the JSON; it is set only by OrderedViolations.
        /// </summary>
        [JsonIgnore]
        public int Order { get; set; }
    }

    public class ViolationOrder
    {
        [JsonProperty("violOrderType")]
        public string ViolOrderType { get; set; }

        [JsonProperty("violOrderText")]
        public string ViolOrderText { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }
    }
}
