/*
 * A tree node for a federal department read from JSON. It nests Children of the same type and
 * builds a full icon address from Ico.
 */
using Newtonsoft.Json;
using SolnoLor.Utilities;
using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    public class FederalDepartment
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("children")]
        public List<FederalDepartment> Children { get; set; }

        [JsonProperty("ico")]
        public string Ico { get; set; }

        [JsonProperty("largeImageUrl")]

        public string LargeImageUrl { get; set; }

        [JsonProperty("smallImageUrl")]

        public string SmallImageUrl { get; set; }


        /// <summary>
        /// Not read from JSON; callers set it themselves.
        /// </summary>
        [JsonIgnore]
        public bool IsTopLevel { get; set; }

        private string _fullIconPath;
        public string FullIconPath
        {
            get
            {
                // Computed once and cached in _fullIconPath. An empty Ico gives string.Empty;
                // otherwise the result is RequestUrls.BaseGuUrl, then the fixed folder path, then
                // Ico. Changes to Ico after the first read are not reflected.
                return _fullIconPath ?? (_fullIconPath = String.IsNullOrEmpty(Ico) ?
                    string.Empty : RequestUrls.BaseGuUrl + ("pgu/htdocs/img/2012/gerb_depts/" + Ico));
            }
        }
    }
}
