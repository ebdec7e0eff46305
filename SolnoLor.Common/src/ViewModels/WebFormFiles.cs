/*
 * Holds files from a web form, each with a name, base64 content, size and MIME type. The whole set
 * is turned into JSON under the keys set by the JsonProperty attributes.
 */
using System;
using System.Collections.Generic;

// Для сериализации в JSON
using Newtonsoft.Json;


namespace SolnoLor.Common.ViewModels
{
    public class WebFormFile
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("base64")]
        public string Base64Body { get; set; }

        [JsonProperty("size")]
        public string Size { get; set; }

        [JsonProperty("mime")]
        public string Mime { get; set; }
    }

    public class WebFormFiles
    {
        [JsonProperty("files")]
        public List<WebFormFile> Files { get; set; }

        /// <summary>
        /// Json.NET gives an object with a single files array. Under default settings, a null Files
        /// is written as null.
        /// </summary>
        public String GetSerialzedJSON()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
