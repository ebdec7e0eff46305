/*
 * Maps a Yandex Geocoder JSON reply as nested types. YandexGeocoderResponse wraps Response, which
 * holds a GeoObjectCollection of FeatureMember entries, each wrapping one GeoObject. Each
 * GeoObject carries a name, a description, a bounding box, a point and GeocoderMetaData, whose
 * AddressDetails nest country, administrative area, sub-area, locality, thoroughfare and premise.
 * All values, numbers and coordinates included, are kept as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Yandex
{
    /// <summary>
    /// A summary of the query as a whole, with all three fields kept as raw strings that are not
    /// parsed into numbers.
    /// </summary>
    public class GeocoderResponseMetaData
    {
        [JsonProperty("request")]
        public string Request { get; set; }
        [JsonProperty("found")]
        public string Found { get; set; }
        [JsonProperty("results")]
        public string Results { get; set; }
    }

    /// <summary>
    /// Wraps collection-level metadata. MetaDataProperty2 is a separate wrapper for per-object
    /// metadata, because both appear under the key "metaDataProperty" with different contents.
    /// </summary>
    public class MetaDataProperty
    {
        [JsonProperty("GeocoderResponseMetaData")]
        public GeocoderResponseMetaData GeocoderResponseMetaData { get; set; }
    }

    public class Premise
    {
        [JsonProperty("PremiseNumber")]
        public string PremiseNumber { get; set; }
    }

    public class Thoroughfare
    {
        [JsonProperty("ThoroughfareName")]
        public string ThoroughfareName { get; set; }
        [JsonProperty("Premise")]
        public Premise Premise { get; set; }
    }

    public class Locality
    {
        [JsonProperty("LocalityName")]
        public string LocalityName { get; set; }
        [JsonProperty("Thoroughfare")]
        public Thoroughfare Thoroughfare { get; set; }
    }

    public class SubAdministrativeArea
    {
        [JsonProperty("SubAdministrativeAreaName")]
        public string SubAdministrativeAreaName { get; set; }
        [JsonProperty("Locality")]
        public Locality Locality { get; set; }
    }

    public class AdministrativeArea
    {
        [JsonProperty("AdministrativeAreaName")]
        public string AdministrativeAreaName { get; set; }
        [JsonProperty("SubAdministrativeArea")]
        public SubAdministrativeArea SubAdministrativeArea { get; set; }
    }

    /// <summary>
    /// The top of the address chain; any level missing from the JSON stays null, so readers must
    /// check each step.
    /// </summary>
    public class Country
    {
        [JsonProperty("AddressLine")]
        public string AddressLine { get; set; }
        [JsonProperty("CountryNameCode")]
        public string CountryNameCode { get; set; }
        [JsonProperty("CountryName")]
        public string CountryName { get; set; }
        [JsonProperty("AdministrativeArea")]
        public AdministrativeArea AdministrativeArea { get; set; }
    }

    public class AddressDetails
    {
        [JsonProperty("Country")]
        public Country Country { get; set; }
    }

    /// <summary>
    /// Describes the match for one object: kind, text and precision as strings, plus the structured
    /// address.
    /// </summary>
    public class GeocoderMetaData
    {
        [JsonProperty("kind")]
        public string Kind { get; set; }
        [JsonProperty("text")]
        public string Text { get; set; }
        [JsonProperty("precision")]
        public string Precision { get; set; }
        [JsonProperty("AddressDetails")]
        public AddressDetails AddressDetails { get; set; }
    }

    /// <summary>
    /// GeoObject uses this wrapper under "metaDataProperty"; it holds GeocoderMetaData instead of
    /// the collection summary.
    /// </summary>
    public class MetaDataProperty2
    {
        [JsonProperty("GeocoderMetaData")]
        public GeocoderMetaData GeocoderMetaData { get; set; }
    }

    /// <summary>
    /// The corner strings are stored as sent, with no split into coordinates.
    /// </summary>
    public class Envelope
    {
        [JsonProperty("lowerCorner")]
        public string LowerCorner { get; set; }
        [JsonProperty("upperCorner")]
        public string UpperCorner { get; set; }
    }

    public class BoundedBy
    {
        [JsonProperty("Envelope")]
        public Envelope Envelope { get; set; }
    }

    /// <summary>
    /// Pos holds the position as a single unparsed string.
    /// </summary>
    public class Point
    {
        [JsonProperty("pos")]
        public string Pos { get; set; }
    }

    public class GeoObject
    {
        [JsonProperty("metaDataProperty")]
        public MetaDataProperty2 MetaDataProperty { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("boundedBy")]
        public BoundedBy BoundedBy { get; set; }
        [JsonProperty("Point")]
        public Point Point { get; set; }
    }

    public class FeatureMember
    {
        [JsonProperty("GeoObject")]
        public GeoObject GeoObject { get; set; }
    }

    public class GeoObjectCollection
    {
        [JsonProperty("metaDataProperty")]
        public MetaDataProperty MetaDataProperty { get; set; }
        /// <summary>
        /// One entry per returned object, in the order of the JSON array.
        /// </summary>
        [JsonProperty("featureMember")]
        public IList<FeatureMember> FeatureMember { get; set; }
    }

    /// <summary>
    /// Matches the "response" key one level below the root.
    /// </summary>
    public class Response
    {
        [JsonProperty("GeoObjectCollection")]
        public GeoObjectCollection GeoObjectCollection { get; set; }
    }

    public class YandexGeocoderResponse
    {
        [JsonProperty("response")]
        public Response Response { get; set; }
    }
}
