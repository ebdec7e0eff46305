/*
 * Describes a service passport read from JSON and derives display values from it. The description
 * is emptied when it holds only HTML tags, and the image address is chosen from the icons. An
 * explicit conversion turns a Passport into a CatalogService.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Utilities.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Catalog
{
    public class Passport
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("epguId")]
        public string EpguId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("descr")]
        public string Descr { get; set; }

        [JsonProperty("stateStructureId")]
        public string StateStructureId { get; set; }

        [JsonProperty("stateStructure")]
        public string StateStructure { get; set; }

        [JsonProperty("icons")]
        [System.Obsolete("Испрользовать свойство Icon")]
        public List<Icon> Icons { get; set; }

        [JsonIgnore]
        public string DescrFormatted
        {
            get
            {
                // TextHelper.EmptyHtmlOnlyTags decides; when it returns true, string.Empty
                // replaces the raw markup.
                return TextHelper.EmptyHtmlOnlyTags(this.Descr) ? string.Empty : this.Descr;
            }
        }

        /// <summary>
        /// Picks an icon by priority: the first Small, then SmallBanner, then Banner, then
        /// whichever comes first. It returns null when Icons is null or empty.
        /// </summary>
        private Icon Icon
        {
            get
            {
                if (Icons == null || !Icons.Any()) return null;

                var ic = Icons.FirstOrDefault(x => x.IconType == IconType.Small);
                if (ic == null)
                    ic = Icons.FirstOrDefault(x => x.IconType == IconType.SmallBanner);
                if (ic == null)
                    ic = Icons.FirstOrDefault(x => x.IconType == IconType.Banner);
                if (ic == null)
                    ic = Icons.FirstOrDefault();

                return ic;
            }
        }

        public string ImageUrl
        {
            get
            {
                // Icon is evaluated again on each access. A missing icon or a blank Path gives
                // string.Empty.
                if (Icon == null || string.IsNullOrWhiteSpace(Icon.Path)) return string.Empty;

                // SVG paths get ".256.png" appended, so "a.svg" becomes "a.svg.256.png".
                return Icon.Path.EndsWith(".svg") ? Icon.Path + ".256.png" : Icon.Path;
            }
        }

        public static explicit operator CatalogService(Passport q)
        {
            // A null Passport gives null. Id is turned into a string, Services is left null, and
            // Descr and Icons are not carried over.
            if (q == null) return null;

            var item = new CatalogService
            {
                Id = q.Id.ToString(),
                Title = q.Title,
                ShortTitle = q.ShortTitle,
                Services = null,
                DepartmentId = q.StateStructureId,
                EpguId = q.EpguId,
            };

            return item;
        }
    }
}
