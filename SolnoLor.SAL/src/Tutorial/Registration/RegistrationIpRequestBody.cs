/*
 * Holds the ogrn and inn sent by RegistrationIpRequest, serialized under lowercase names. Either
 * one is omitted from the JSON when it is null.
 */
using Newtonsoft.Json;

namespace SolnoLor.SAL.Requests.Tutorial.Registration
{
  public class RegistrationIpRequestBody
  {
    [JsonProperty("ogrn", NullValueHandling = NullValueHandling.Ignore)]
    public string Ogrn { get; set; }

    [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
    public string Inn { get; set; }

    public RegistrationIpRequestBody(string ogrn, string inn)
    {
      Ogrn = ogrn;
      Inn = inn;
    }
  }
}
