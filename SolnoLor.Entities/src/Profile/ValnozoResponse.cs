using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Проверка корректности ИНН и ОГРНИП
    /// </summary>
    public class CheckIpInOgripData : BaseResponse, IErrorCode
    {
        /// <summary>
        /// ОГРНИП индивидуального предпринимателя
        /// </summary>
        [JsonProperty("ogrnip", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrnip;

        /// <summary>
        /// ИНН индивидуального предпринимателя
        /// </summary>
        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public string Inn;

        /// <summary>
        /// Код результата выполнения операции
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
    }

    /// <summary>
    /// Проверка наличия организации в ЕСИА
    /// </summary>
    public class CheckOrgnExistData : BaseResponse, IErrorCode
    {
        /// <summary>
        /// ОГРН организации, если задано
        /// </summary>
        [JsonProperty("ogrn", NullValueHandling = NullValueHandling.Ignore)]
        public string Ogrnip;

        /// <summary>
        /// ИНН физического лица
        /// </summary>
        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public string Inn;

        /// <summary>
        /// OID для объекта в ЕСИА
        /// </summary>
        [JsonProperty("oid", NullValueHandling = NullValueHandling.Ignore)]
        public string Oid;

        /// <summary>
        /// Код результата выполнения операции
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
    }

    /// <summary>
    /// Получение списка организаций в ЕСИА для заданного ПП
    /// </summary>
    public class HasOrgsData : BaseResponse, IErrorCode
    {
        /// <summary>
        /// Признак наличия привязанных организаций для ПП
        /// </summary>
        [JsonProperty("hasOrg", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasOrg;

        /// <summary>
        /// Код результата выполнения операции
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Collection of organization statusing
        /// </summary>
        [JsonProperty("mapReqs", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<int, RequestForServiceStatus> MapReqs { get; set; }

        /// <summary>
        /// Collection of ValnozoRequestForService
        /// </summary>
        [JsonProperty("reqs", NullValueHandling = NullValueHandling.Ignore)]
        public List<ValnozoRequestForService> Reqs { get; set; }
    }

    /// <summary>
    /// Object containing info about VALNOZO request for service
    /// </summary>
    public class ValnozoRequestForService
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ValnozoRequestForService()
        {
        }

        /// <summary>
        /// ID of service
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id;

        /// <summary>
        /// Status of service request
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public RequestForServiceStatus Status;

        /// <summary>
        /// Service marker
        /// </summary>
        [JsonProperty("marker", NullValueHandling = NullValueHandling.Ignore)]
        public Marker Marker;
    }
}
