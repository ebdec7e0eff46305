// Stand-in for RestSharp.Portable (working replacement): request body serializers (Newtonsoft.Json).
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace RestSharp.Portable.Serializers
{
    public interface ISerializer
    {
        MediaTypeHeaderValue ContentType { get; set; }

        byte[] Serialize(object obj);
    }

    public class JsonSerializer : ISerializer
    {
        public JsonSerializer()
        {
            ContentType = new MediaTypeHeaderValue("application/json");
        }

        public MediaTypeHeaderValue ContentType { get; set; }

        public byte[] Serialize(object obj)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj));
        }
    }
}
