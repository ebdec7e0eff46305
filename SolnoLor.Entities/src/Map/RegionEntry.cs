/*
 * Describes a region with code, name, slash-separated path and extra codes, and builds a display
 * title from the name and path.
 */
namespace SolnoLor.Entities.Map
{
    using System.Collections.Generic;
    using System.Linq;

    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;
    using SolnoLor.Entities.Extensions;

    public class RegionEntry : BaseResponse
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("codes")]
        public IList<string> Codes { get; set; }

        /// <summary>
        /// Drops the last path fragment when it equals Name, compared case-sensitively, and puts
        /// the rest in brackets after the name; empty fragments from stray slashes are removed
        /// first. Example: Path "A/B/C" with Name "C" gives "C (A/B)", while Path "A/B" with Name
        /// "C" keeps the whole path and also gives "C (A/B)". Without a path the title is just
        /// Name.
        /// </summary>
        [JsonIgnore]
        public string Title
        {
            get
            {
                if (this.Path.HasValue())
                {
                    string[] fragments = this.Path.Split(new[] { @"/" }, System.StringSplitOptions.RemoveEmptyEntries);
                    string providingTitle = this.Path;
                    if (fragments.Any() && fragments.Last() == this.Name)
                    {
                        providingTitle = string.Join ("/", fragments.Take(fragments.Count() - 1));
                    }

                    if (providingTitle.HasValue())
                    {
                        return string.Format("{0} ({1})", this.Name, providingTitle);
                    }

                    return this.Name;
                }

                return this.Name;
            }
        }

        /// <summary>
        /// Selection state for display, never serialized.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected { get; set; }
    }
}
