/*
 * Holds the captions for each part of an address, read from JSON. Each getter returns the stored
 * caption when HasValue holds for it, and otherwise returns a fixed Russian default for that part.
 * The setters store values exactly as given, so the fallback happens only when a caption is read.
 */
using Newtonsoft.Json;

using SolnoLor.Entities.Extensions;

namespace SolnoLor.Entities.Forms
{
    public class KladrLabels
    {
        /// <summary>
        /// The backing fields keep the raw values, and the defaults exist only in the getters.
        /// Because serialization reads through the getters, it writes the default whenever HasValue
        /// is false for a field.
        /// </summary>
        private string _regionLabel;
        private string _districtLabel;
        private string _cityLabel;
        private string _townLabel;
        private string _streetLabel;
        private string _houseLabel;
        private string _building1Label;
        private string _building2Label;
        private string _apartmentLabel;

        [JsonProperty("region")]
        public string RegionLabel { get { return _regionLabel.HasValue() ? _regionLabel : "Регион"; } set { _regionLabel = value; } }

        [JsonProperty("district")]
        public string DistrictLabel { get { return _districtLabel.HasValue() ? _districtLabel : "Район"; } set { _districtLabel = value; } }

        [JsonProperty("city")]
        public string CityLabel { get { return _cityLabel.HasValue() ? _cityLabel : "Город"; } set { _cityLabel = value; } }

        [JsonProperty("town")]
        public string TownLabel { get { return _townLabel.HasValue() ? _townLabel : "Населенный пункт"; } set { _townLabel = value; } }

        [JsonProperty("street")]
        public string StreetLabel { get { return _streetLabel.HasValue() ? _streetLabel : "Улица"; } set { _streetLabel = value; } }

        [JsonProperty("house")]
        public string HouseLabel { get { return _houseLabel.HasValue() ? _houseLabel : "Дом"; } set { _houseLabel = value; } }

        [JsonProperty("building1")]
        public string Building1Label { get { return _building1Label.HasValue() ? _building1Label : "Корпус"; } set { _building1Label = value; } }

        [JsonProperty("building2")]
        public string Building2Label { get { return _building2Label.HasValue() ? _building2Label : "Строение"; } set { _building2Label = value; } }

        [JsonProperty("apartment")]
        public string ApartmentLabel { get { return _apartmentLabel.HasValue() ? _apartmentLabel : "Квартира"; } set { _apartmentLabel = value; } }
    } 
}
