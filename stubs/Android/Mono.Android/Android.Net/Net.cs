// Stand-in for Mono.Android (plain host stand-in): Android.Net (Uri parsed from its string; a Wi-Fi network that the host turns on and off with `network on|off`).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Net
{
    /// <summary>
    /// Keeps the string it was made from and splits it into scheme, authority, path, query and fragment.
    /// </summary>
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        /// <summary>
        /// Uris keep their source text and recompute each part from it on every read, so equality
        /// and building work on the text exactly as given. Host input sets
        /// ConnectivityManager.Connected, which decides whether an active network is reported.
        /// MailTo splits a mailto string into its headers.
        /// </summary>
        public static readonly Uri Empty = new StringUri(string.Empty);

        public static Uri Parse(string uriString)
        {
            if (uriString == null)
            {
                throw new ArgumentNullException(nameof(uriString));
            }
            return new StringUri(uriString);
        }

        public static Uri FromFile(Java.IO.File file)
        {
            // The path is added without escaping, so spaces or a '#' stay raw, where Android's
            // fromFile percent-encodes the path; a raw '#' is then read here as the start of a
            // fragment.
            return new StringUri("file://" + file.AbsolutePath);
        }

        public static Uri FromParts(string scheme, string ssp, string fragment)
        {
            // The scheme-specific part and the fragment are joined unescaped, where Android's
            // fromParts encodes them.
            return new StringUri(scheme + ":" + ssp + (fragment == null ? string.Empty : "#" + fragment));
        }

        public abstract string Scheme { get; }
        public abstract string EncodedAuthority { get; }
        public abstract string EncodedPath { get; }
        public abstract string EncodedQuery { get; }
        public abstract string EncodedFragment { get; }

        public string Authority { get { return Decode(EncodedAuthority); } }
        public string Path { get { return Decode(EncodedPath); } }
        public string Query { get { return Decode(EncodedQuery); } }
        public string Fragment { get { return Decode(EncodedFragment); } }

        public string Host
        {
            get
            {
                var authority = EncodedAuthority;
                if (authority == null) return null;
                authority = authority.Substring(authority.IndexOf('@') + 1);
                int colon = authority.LastIndexOf(':');
                return Decode(colon >= 0 && !authority.EndsWith("]") ? authority.Substring(0, colon) : authority);
            }
        }

        public int Port
        {
            get
            {
                var authority = EncodedAuthority;
                if (authority == null) return -1;
                int colon = authority.LastIndexOf(':');
                return colon >= 0 && int.TryParse(authority.Substring(colon + 1), out int port) ? port : -1;
            }
        }

        public IList<string> PathSegments
        {
            get { return (EncodedPath ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Decode).ToList(); }
        }

        public string LastPathSegment { get { return PathSegments.LastOrDefault(); } }

        public Builder BuildUpon()
        {
            return new Builder(ToString());
        }

        public int DescribeContents() { return 0; }
        public void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) { dest.WriteString(ToString()); }

        public override bool Equals(object obj) { return obj is Uri other && other.ToString() == ToString(); }
        public override int GetHashCode() { return ToString().GetHashCode(); }

        static string Decode(string s) { return s == null ? null : System.Uri.UnescapeDataString(s); }

        public sealed class Builder : Java.Lang.Object
        {
            string text;

            internal Builder(string text)
            {
                this.text = text;
            }

            /// <summary>
            /// Adds an encoded segment to the path, before any query or fragment.
            /// </summary>
            public Builder AppendPath(string newSegment)
            {
                int end = text.IndexOfAny(new[] { '?', '#' });
                var head = end < 0 ? text : text.Substring(0, end);
                var tail = end < 0 ? string.Empty : text.Substring(end);
                text = head.TrimEnd('/') + "/" + System.Uri.EscapeDataString(newSegment ?? string.Empty) + tail;
                return this;
            }

            public Uri Build()
            {
                return new StringUri(text);
            }
        }

        sealed class StringUri : Uri
        {
            readonly string text;

            public StringUri(string text)
            {
                this.text = text;
            }

            int SchemeEnd
            {
                get
                {
                    int colon = text.IndexOf(':');
                    int stop = text.IndexOfAny(new[] { '/', '?', '#' });
                    return colon > 0 && (stop < 0 || colon < stop) ? colon : -1;
                }
            }

            string Hierarchical
            {
                get
                {
                    var rest = text.Substring(SchemeEnd + 1);
                    int hash = rest.IndexOf('#');
                    return hash < 0 ? rest : rest.Substring(0, hash);
                }
            }

            public override string Scheme { get { return SchemeEnd < 0 ? null : text.Substring(0, SchemeEnd); } }

            public override string EncodedAuthority
            {
                get
                {
                    var h = Hierarchical;
                    if (!h.StartsWith("//")) return null;
                    int end = h.IndexOfAny(new[] { '/', '?' }, 2);
                    return end < 0 ? h.Substring(2) : h.Substring(2, end - 2);
                }
            }

            public override string EncodedPath
            {
                get
                {
                    var h = Hierarchical;
                    if (SchemeEnd >= 0 && !h.StartsWith("/")) return null;
                    if (h.StartsWith("//"))
                    {
                        int start = h.IndexOfAny(new[] { '/', '?' }, 2);
                        h = start < 0 ? string.Empty : h.Substring(start);
                    }
                    int q = h.IndexOf('?');
                    return q < 0 ? h : h.Substring(0, q);
                }
            }

            public override string EncodedQuery
            {
                get
                {
                    var h = Hierarchical;
                    int q = h.IndexOf('?');
                    return SchemeEnd >= 0 && !h.StartsWith("/") || q < 0 ? null : h.Substring(q + 1);
                }
            }

            public override string EncodedFragment
            {
                get
                {
                    int hash = text.IndexOf('#');
                    return hash < 0 ? null : text.Substring(hash + 1);
                }
            }

            public override string ToString() { return text; }
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(DetailedState state)
        {
            state_ = state;
        }

        readonly DetailedState state_;

        public bool IsConnected { get { return state_ == DetailedState.Connected; } }

        public DetailedState GetDetailedState() { return state_; }

        public sealed class DetailedState : Java.Lang.Object
        {
            readonly string name;
            DetailedState(string name) { this.name = name; }
            public static DetailedState Idle { get; } = new DetailedState("IDLE");
            public static DetailedState Scanning { get; } = new DetailedState("SCANNING");
            public static DetailedState Connecting { get; } = new DetailedState("CONNECTING");
            public static DetailedState Authenticating { get; } = new DetailedState("AUTHENTICATING");
            public static DetailedState ObtainingIpaddr { get; } = new DetailedState("OBTAINING_IPADDR");
            public static DetailedState Connected { get; } = new DetailedState("CONNECTED");
            public static DetailedState Suspended { get; } = new DetailedState("SUSPENDED");
            public static DetailedState Disconnecting { get; } = new DetailedState("DISCONNECTING");
            public static DetailedState Disconnected { get; } = new DetailedState("DISCONNECTED");
            public static DetailedState Failed { get; } = new DetailedState("FAILED");
            public static DetailedState Blocked { get; } = new DetailedState("BLOCKED");
            public static DetailedState VerifyingPoorLink { get; } = new DetailedState("VERIFYING_POOR_LINK");
            public static DetailedState CaptivePortalCheck { get; } = new DetailedState("CAPTIVE_PORTAL_CHECK");
            public override string ToString() { return name; }
        }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        ConnectivityManager()
        {
        }

        /// <summary>Host input (`network on|off`): whether the device has a network.</summary>
        public static bool Connected { get; set; } = true;

        /// <summary>The connected network, or null while there is none.</summary>
        public virtual NetworkInfo ActiveNetworkInfo
        {
            get { return Connected ? new NetworkInfo(NetworkInfo.DetailedState.Connected) : null; }
        }
    }

    public class MailTo : Java.Lang.Object
    {
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        MailTo()
        {
        }

        public static bool IsMailTo(string url)
        {
            return url != null && url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads "mailto:ADDRESS?subject=..&amp;body=..": the address goes to "to", the query pairs to their names.
        /// </summary>
        public static MailTo Parse(string url)
        {
            if (!IsMailTo(url))
            {
                throw new ArgumentException("Not a mailto scheme");
            }
            var result = new MailTo();
            var rest = url.Substring("mailto:".Length);
            int q = rest.IndexOf('?');
            result.headers["to"] = System.Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
            if (q >= 0)
            {
                foreach (var pair in rest.Substring(q + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    // A pair with no '=' is dropped here, where Android keeps its name with a null
                    // value.
                    if (eq > 0)
                    {
                        // A "to" pair in the query replaces the address read from before the '?',
                        // where Android joins both with a comma.
                        result.headers[System.Uri.UnescapeDataString(pair.Substring(0, eq)).ToLowerInvariant()] = System.Uri.UnescapeDataString(pair.Substring(eq + 1));
                    }
                }
            }
            return result;
        }

        public string To { get { return Get("to"); } }
        public string Subject { get { return Get("subject"); } }
        public string Body { get { return Get("body"); } }

        string Get(string key)
        {
            return headers.TryGetValue(key, out var value) ? value : null;
        }
    }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        WifiManager()
        {
        }
    }
}
