/*
 * Models a service-center search response: a count and a list of entries, each read by
 * ServiceCenterConverter. That converter binds Location and Contacts and then copies raw
 * properties into three dictionaries. StringValues holds scalar fields as text, CommonValues holds
 * every raw token, and FilterGroupsDictionary holds string arrays. ServiceCentersFields lists key
 * names used to look values up in StringValues, as Oid does.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;
using System.Collections.Generic;

namespace SolnoLor.Entities.Map
{
    public class ServiceCenters : BaseResponse
    {
        [JsonProperty("servicecount")]
        public int ServiceCount { get; set; }

        [JsonProperty("services")]
        public List<ServiceCenterEntry> Services { get; set; }
    }

    [JsonConverter(typeof(ServiceCenterConverter))]
    public class ServiceCenterEntry
    {
        private Dictionary<string, string> _stringValuesDictionary;
        private Dictionary<string, Newtonsoft.Json.Linq.JToken> _commonValuesDictionary;
        private Dictionary<string, List<string>> _filterGroupsDictionary;

        /// <summary>
        /// The dictionaries are created here because the converter adds to them right after
        /// binding, without null checks.
        /// </summary>
        public ServiceCenterEntry()
        {
            _stringValuesDictionary = new Dictionary<string, string>();
            _commonValuesDictionary = new Dictionary<string, Newtonsoft.Json.Linq.JToken>();
            _filterGroupsDictionary = new Dictionary<string, List<string>>();
        }

        public string Oid
        {
            get
            {
                // A missing key, or a StringValues set to null, gives an empty string instead of
                // an exception.
                if (!(StringValues?.ContainsKey(ServiceCentersFields.Oid) ?? false))
                {
                    return string.Empty;
                }
                return StringValues[ServiceCentersFields.Oid];
            }
        }

        public Dictionary<string, string> StringValues
        {
            get { return _stringValuesDictionary; }
            set { this._stringValuesDictionary = value; }
        }

        public Dictionary<string, Newtonsoft.Json.Linq.JToken> CommonValues
        {
            get { return _commonValuesDictionary; }
            set { this._commonValuesDictionary = value; }
        }

        public Dictionary<string, List<string>> FilterGroupsDictionary
        {
            get { return _filterGroupsDictionary; }
            set { this._filterGroupsDictionary = value; }
        }

        /// <summary>
        /// The nested serializer binds this property; the same raw token also lands in
        /// CommonValues.
        /// </summary>
        [JsonProperty("location")]
        public Location Location { get; set; }

        [JsonProperty("contacts")]
        public List<string> Contacts { get; set; }
    }

    public class Location
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("coordinates")]
        public List<double> Coordinates { get; set; }
    }

    /// <summary>
    /// Key names as they appear in the JSON, used as lookup keys into StringValues with the default
    /// case-sensitive comparer.
    /// </summary>
    public static class ServiceCentersFields
    {
        public static string Oid => "oid";
        public static string Type => "type";
        public static string OrgName => "orgName";
        public static string Address => "address";
        public static string Worktime => "worktime";
        public static string Comment => "comment";
        public static string UrlCard => "urlCard";
        public static string Distance => "distance";
        public static string OfficeName => "officeName";
    }
}
