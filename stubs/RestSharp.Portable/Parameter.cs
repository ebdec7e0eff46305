// Stand-in for RestSharp.Portable (working replacement): request parameters and their kinds.
using System.Net.Http.Headers;

namespace RestSharp.Portable
{
    public enum ParameterType
    {
        GetOrPost,
        QueryString,
        Query,
        QueryStringWithoutEncode,
        UrlSegment,
        RequestBody,
        HttpHeader,
        Cookie,
        PostOnly
    }

    public enum ContentCollectionMode
    {
        Basic,
        MultiPart
    }

    public class Parameter
    {
        public Parameter()
        {
            ValidateOnAdd = true;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public ParameterType Type { get; set; }

        public MediaTypeHeaderValue ContentType { get; set; }

        /// <summary>
        /// When false, a header parameter is added to the message without header validation.
        /// </summary>
        public bool ValidateOnAdd { get; set; }
    }

    /// <summary>
    /// A file sent as one part of a multipart form body.
    /// </summary>
    public class FileParameter : Parameter
    {
        public FileParameter()
        {
            Type = ParameterType.PostOnly;
        }

        public string FileName { get; set; }

        public static FileParameter Create(string name, byte[] data, string fileName, MediaTypeHeaderValue contentType = null)
        {
            return new FileParameter { Name = name, Value = data, FileName = fileName, ContentType = contentType };
        }
    }
}
