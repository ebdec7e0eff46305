/*
 * Serializes request bodies as text/plain for RestSharp.Portable. It accepts strings or raw bytes.
 */
using System.Net.Http.Headers;
using System.Text;
using RestSharp.Portable.Serializers;

namespace SolnoLor.SAL.Requests.Payment
{
    public class PlainSerializer : ISerializer
    {
        #region Implementation of ISerializer

        /// <summary>
        ///     Content type used for the serialization.
        /// </summary>
        public MediaTypeHeaderValue ContentType
        {
            // A new text/plain header is built on every read.
            get { return new MediaTypeHeaderValue("text/plain"); }
            // Assignments are ignored, so the content type stays text/plain.
            set { }
        }

        /// <summary>
        /// Method for the serialization.
        /// </summary>
        public byte[] Serialize(object obj)
        {
            // Strings are encoded as UTF-8, so "é" becomes two bytes.
            if (obj is string)
                return Encoding.UTF8.GetBytes(obj as string);

            // Byte arrays are passed through as they are, with no copy.
            if (obj is byte[])
                return obj as byte[];

            // Any other object, null included, serializes to null.
            return null;
        }

        #endregion
    }
}
