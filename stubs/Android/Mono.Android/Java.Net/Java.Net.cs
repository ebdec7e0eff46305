// Stand-in for Mono.Android (plain host stand-in): Java.Net (URL, URI parsing, exceptions).
using System;

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
        readonly Uri uri;

        public URL(string spec)
        {
            if (!Uri.TryCreate(spec, UriKind.Absolute, out uri))
                throw new MalformedURLException(spec);
        }

        public string Host { get { return uri.Host; } }
        public string Path { get { return uri.AbsolutePath; } }
        /// <summary>
        /// With no query this gives an empty string, where Java's URL gives null.
        /// </summary>
        public string Query { get { return uri.Query.TrimStart('?'); } }
        /// <summary>
        /// An explicit default port, such as :80 for http, gives -1 here, while Java returns 80.
        /// </summary>
        public int Port { get { return uri.IsDefaultPort ? -1 : uri.Port; } }
        public override string ToString() { return uri.ToString(); }
    }

    public class URI : Java.Lang.Object
    {
        readonly Uri uri;

        public URI(string str)
        {
            if (!Uri.TryCreate(str, UriKind.RelativeOrAbsolute, out uri))
                throw new URISyntaxException(str, "Malformed URI");
        }

        public string Host { get { return uri.IsAbsoluteUri ? uri.Host : null; } }
        public string Path { get { return uri.IsAbsoluteUri ? uri.AbsolutePath : uri.OriginalString; } }
        public string Scheme { get { return uri.IsAbsoluteUri ? uri.Scheme : null; } }
        public string Query { get { return uri.IsAbsoluteUri ? uri.Query.TrimStart('?') : null; } }
        public override string ToString() { return uri.OriginalString; }
    }

    public class URISyntaxException : Java.Lang.Exception
    {
        public URISyntaxException(string input, string reason) : base(reason + ": " + input) { }
    }

    public class MalformedURLException : Java.IO.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string message) : base(message) { }
    }
}
