/*
 * Describes one requirement for one organization, with two parallel status tracks: one prefixed As
 * and one for the declaration. Each track has a code, name, date, a new flag and a delay value,
 * and the requirement also brings its question list and recorded violations.
 */
namespace SolnoLor.Entities.KNO
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    /// <summary>
    /// Both status codes are non-nullable enums with no converter attribute of their own, unlike
    /// ReqStatus.StatusCode, so a missing key leaves the enum's zero value; the status dates are
    /// nullable and stay null when absent.
    /// </summary>
    public class KnoRequirementResponse : BaseResponse
    {
        [JsonProperty("agencyId")]
        public long AgencyId { get; set; }

        [JsonProperty("agencyName")]
        public string AgencyName { get; set; }

        [JsonProperty("reqInListId")]
        public long ReqInListId { get; set; }

        [JsonProperty("reqName")]
        public string ReqName { get; set; }

        /// <summary>
        /// Код статуса требования
        /// </summary>
        [JsonProperty("asStatusCode")]
        public KnoReqStatusCode AsStatusCode { get; set; }

        /// <summary>
        /// Наименование статуса требования
        /// </summary>
        [JsonProperty("asStatusName")]
        public string AsStatusName { get; set; }

        /// <summary>
        /// Дата установки статуса требования
        /// </summary>
        [JsonProperty("asStatusDate")]
        public DateTime? AsStatusDate { get; set; }

        /// <summary>
        /// Код статуса декларации
        /// </summary>
        [JsonProperty("declStatusCode")]
        public KnoReqStatusCode DeclStatusCode { get; set; }

        /// <summary>
        /// Наименование статуса декларации
        /// </summary>
        [JsonProperty("declStatusName")]
        public string DeclStatusName { get; set; }

        /// <summary>
        /// Дата установки статуса декларации
        /// </summary>
        [JsonProperty("declStatusDate")]
        public DateTime? DeclStatusDate { get; set; }

        /// <summary>
        /// Cписок вопросов, связанных с требованием
        /// </summary>
        [JsonProperty("questionList")]
        public List<ReqQuestion> QuestionList { get; set; }

        [JsonProperty("violations")]
        public List<ViolationItem> Violations { get; set; }

        /// <summary>
        /// The two new flags default to false when their keys are absent.
        /// </summary>
        [JsonProperty("asStatusNew")]
        public bool AsStatusNew { get; set; }

        [JsonProperty("declStatusNew")]
        public bool DeclStatusNew { get; set; }

        [JsonProperty("orgOgrn")]
        public string OrgOgrn { get; set; }

        /// <summary>
        /// Both delays are nullable longs, so a missing key stays null rather than reading as zero.
        /// </summary>
        [JsonProperty("declDelay")]
        public long? DeclDelay { get; set; }

        [JsonProperty("asDelay")]
        public long? AsDelay { get; set; }
    }

    /// <summary>
    /// One violation as an id and value pair, both kept as raw strings.
    /// </summary>
    public class ViolationItem
    {
        [JsonProperty("violId")]
        public string ViolId { get; set; }

        [JsonProperty("violValue")]
        public string ViolValue { get; set; }
    }

    public class ReqQuestion
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("extId")]
        public string ExtId { get; set; }

        /// <summary>
        /// Текст вопроса
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Перечень нормативных правовых актов, связанных с вопросом
        /// </summary>
        [JsonProperty("legalAct")]
        public string LegalAct { get; set; }

        /// <summary>
        /// Answer is nullable and read through DefaultStringEnumConverter, so a question with no
        /// answer key keeps null.
        /// </summary>
        [JsonProperty("answer"), JsonConverter(typeof(JsonConverters.DefaultStringEnumConverter))]
        public KnoAnswerType? Answer { get; set; }
    }
}
