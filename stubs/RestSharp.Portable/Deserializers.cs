// Stand-in for RestSharp.Portable (working replacement): response deserializers (Newtonsoft.Json).
using System.Text;
using Newtonsoft.Json;

namespace RestSharp.Portable.Deserializers
{
    public interface IDeserializer
    {
        T Deserialize<T>(IRestResponse response);
    }

    public class JsonDeserializer : IDeserializer
    {
        public T Deserialize<T>(IRestResponse response)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length));
        }
    }
}
