/*
 * A life-situation catalog node read from JSON, nesting child entries of the same type. It extends
 * BaseResponse, so it can also stand as a response on its own.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Catalog
{
    public class LifeSituationEntry : BaseResponse
    {
        private string _imageUrl;
        private string _description;

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("icon")]
        public string ImageUrl
        {
            // An icon address ending in ".svg" gets ".png" appended, so "x.svg" becomes
            // "x.svg.png". Other values pass through unchanged.
            get { return _imageUrl.HasValue() && _imageUrl.EndsWith(".svg") ? _imageUrl + ".png" : _imageUrl; }
            set { _imageUrl = value; }
        }

        [JsonProperty("description")]
        public string Description
        {
            get
            {
                // A description that was set always wins. Otherwise the child titles are joined
                // with ", ", giving for example "A, B"; with no children the result is an empty
                // string.
                if (_description.HasValue())
                    return _description;

                if (Children != null && Children.Any())
                    return string.Join(", ", Children.Select(x => x.Title));

                return string.Empty;
            }
            set { _description = value; }
        }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("children")]
        public List<LifeSituationEntry> Children { get; set; }
    }
}
