/*
 * Holds two flags read from the informer settings. A missing key leaves its flag false.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Informers
{
	public class InformerSettings
	{
		[JsonProperty("multipayEnabled")]
		public bool MultipayEnabled { get; set; }

        [JsonProperty("gibddPhotoEnabled")]
        public bool GibddPhotoEnabled { get; set; }
	}
}
