/*
 * The INN, last update time and cache flag returned with tax debt results; LastUpdate stays null
 * when absent.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using System;

namespace SolnoLor.Entities.CustomServices
{
  public class TaxDebtsFormParams
  {
    [JsonProperty("userInn")]
    public string UserInn { get; set; }

    [JsonProperty("lastUpdated")]
    [JsonConverter(typeof(InformersUpdateDateConverter))]
    public DateTime? LastUpdate { get; set; }
    [JsonProperty("fromCache")]
    public bool FromCache { get; set; }
  }
}
