using RestSharp.Portable;
using RestSharp.Portable.Deserializers;

namespace SolnoLor.SAL.Serializer
{
    /// <summary>
    /// Deserializer returning the raw response bytes.
    /// </summary>
    public class BytesDeserializer : IDeserializer
    {
        /// <summary>
        /// Returns the raw bytes of the response when T is byte[]
        /// </summary>
        public T Deserialize<T>(IRestResponse response)
        {
            // For any T other than byte[] the result is null. Casting that null to a value-type T
            // throws.
            object result = null;
            if (typeof(T) == typeof(byte[]))
            {
                result = response.RawBytes;
            }
            return (T)result;
        }
    }
}
