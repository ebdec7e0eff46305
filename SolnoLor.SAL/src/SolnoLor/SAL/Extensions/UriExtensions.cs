/*
 * Builds a relative URI from a base URI to a target with the same scheme and host, and
 * percent-decodes the target's query and fragment. MakeRelativeUriUnescaped compares path segments
 * to write ../ steps and the remaining target segments. AppendQueryAndFragment then passes the
 * query and fragment through Unescape. Unescape hands each %XX to HexUnescapeMultiByte, which
 * joins a UTF-8 run of escapes into one char or a surrogate pair.
 */
using System;
using System.Text;

namespace SolnoLor.SAL.Extensions
{
    public static class UriExtensions
    {
        /// <summary>
        /// A null uri throws. A different host or scheme returns uri itself, still absolute. Equal
        /// paths yield only the query and fragment, for example ?y#z.
        /// </summary>
        public static Uri MakeRelativeUriUnescaped(this Uri baseUri, Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException("uri");

            if (baseUri.Host != uri.Host || baseUri.Scheme != uri.Scheme)
                return uri;

            string result = string.Empty;

            if (baseUri.AbsolutePath != uri.AbsolutePath)
            {
                string[] baseSegments = baseUri.Segments;
                string[] segments = uri.Segments;
                int index = 0;
                // Counts leading matching segments; for /a/b/c Uri.Segments gives /, a/, b/, c.
                for (int n = Math.Min(baseSegments.Length, segments.Length); index < n; index++)
                {
                    if (baseSegments[index] != segments[index])
                        break;
                }
                // Each unmatched base segment ending in a slash adds one ../, so a trailing file
                // name is never climbed out of. Base /a/b/c to /a/d/e stops at index 2, emits ../
                // for b/, then appends d/e.
                for (int index2 = index; index2 < baseSegments.Length && baseSegments[index2].EndsWith("/", StringComparison.Ordinal); ++index2)
                    result += "../";
                for (int index2 = index; index2 < segments.Length; ++index2)
                    result += segments[index2];
                // Base /a/b/c to /a/b/ matches every target segment and adds nothing, so ./ is
                // used.
                if (result == string.Empty)
                    result = "./";
            }

            AppendQueryAndFragment(uri, ref result);

            return new Uri(result, UriKind.Relative);
        }

        internal static void AppendQueryAndFragment(Uri uri, ref string result)
        {
            if (uri.Query.Length > 0)
            {
                // Uri.Query includes its leading ?, which is kept while the rest is decoded with
                // special characters left encoded, so ?q=a%20b%2Bc becomes ?q=a b%2Bc.
                string query = uri.Query[0] == '?' ? "?" + Unescape(uri.Query.Substring(1), true, false) : Unescape(uri.Query, false, false);
                result += query;
            }

            // The fragment, # included, keeps %23, %25, %3F and %2B encoded.
            if (uri.Fragment.Length > 0)
                result += Unescape(uri.Fragment, true, false);
        }

        internal static string Unescape(string str, bool excludeSpecial, bool excludeBackslash)
        {
            // Null or empty gives empty. A % not followed by two hex digits is copied unchanged.
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            StringBuilder stringBuilder = new StringBuilder();
            for (int length = str.Length, index = 0; index < length; ++index)
            {
                char current = str[index];
                if (current == 37)
                {
                    char surrogate;
                    char decoded = HexUnescapeMultiByte(str, ref index, out surrogate);
                    // With excludeSpecial, the characters that %23, %25, %3F and %2B encode are
                    // written back encoded; excludeBackslash does the same for %5C.
                    if (excludeSpecial && decoded == 35)
                        stringBuilder.Append("%23");
                    else if (excludeSpecial && decoded == 37)
                        stringBuilder.Append("%25");
                    else if (excludeSpecial && decoded == 63)
                        stringBuilder.Append("%3F");
                    else if (excludeSpecial && decoded == 43)
                        stringBuilder.Append("%2B");
                    else if (excludeBackslash && decoded == 92)
                    {
                        stringBuilder.Append("%5C");
                    }
                    else
                    {
                        stringBuilder.Append(decoded);
                        if (surrogate != char.MinValue)
                            stringBuilder.Append(surrogate);
                    }
                    // HexUnescapeMultiByte already moved index past what it consumed, so this
                    // cancels the loop's ++index.
                    --index;
                }
                else
                    stringBuilder.Append(current);
            }
            return stringBuilder.ToString();
        }

        internal static char HexUnescapeMultiByte(string pattern, ref int index, out char surrogate)
        {
            bool invalidEscape;
            return HexUnescapeMultiByte(pattern, ref index, out surrogate, out invalidEscape);
        }

        /// <summary>
        /// Returns the char at index and advances past it; a plain char or lone % advances by one.
        /// A null pattern or out-of-range index throws.
        /// </summary>
        internal static char HexUnescapeMultiByte(string pattern, ref int index, out char surrogate, out bool invalidEscape)
        {
            surrogate = char.MinValue;
            invalidEscape = false;
            if (pattern == null)
                throw new ArgumentException("pattern");
            if (index < 0 || index >= pattern.Length)
                throw new ArgumentOutOfRangeException("index");
            if (!IsHexEncoding(pattern, index))
                return pattern[index++];
            int escapeStart = index++;
            int high = FromHex(pattern[index++]);
            int low = FromHex(pattern[index++]);
            int leadBits = high;
            int byteCount = 0;
            // Leading 1 bits of the first nibble give the UTF-8 length: C or D gives 2, E gives 3,
            // F gives 4, 8 to B gives 1, below 8 gives 0.
            for (; (leadBits & 8) == 8; leadBits <<= 1)
                ++byteCount;
            if (byteCount <= 1)
            {
                char single = (char) ((high << 4) | low);
                // A lone byte above 127, such as %A9, is returned but flagged invalid.
                invalidEscape = single > 127;
                return single;
            }
            byte[] bytes = new byte[byteCount];
            bool invalid = false;
            bytes[0] = (byte) ((high << 4) | low);
            for (int i = 1; i < byteCount; ++i)
            {
                if (!IsHexEncoding(pattern, index++))
                {
                    invalid = true;
                    break;
                }
                int nextHigh = FromHex(pattern[index++]);
                // Each following byte must be a %XX escape with high nibble 8 to B.
                if ((nextHigh & 12) != 8)
                {
                    invalid = true;
                    break;
                }
                int nextLow = FromHex(pattern[index++]);
                bytes[i] = (byte) ((nextHigh << 4) | nextLow);
            }
            if (invalid)
            {
                invalidEscape = true;
                // On a bad continuation, index is rewound to just after the first escape, and only
                // its byte is returned.
                index = escapeStart + 3;
                return (char) bytes[0];
            }
            byte allBits = byte.MaxValue;
            // The mask keeps the lead byte's payload bits: 0x1F for 2 bytes, 0x0F for 3, 0x07 for
            // 4. %C3%A9 gives 3<<6 | 41 = 233.
            byte mask = (byte) (allBits >> byteCount + 1);
            int codePoint = bytes[0] & mask;
            for (int i = 1; i < byteCount; ++i)
            {
                codePoint <<= 6;
                codePoint |= bytes[i] & 63;
            }
            if (codePoint <= ushort.MaxValue)
                return (char) codePoint;
            // Above U+FFFF the value is split into a UTF-16 pair: %F0%9F%98%80 is U+1F600,
            // returned as 0xD83D with 0xDE00 in surrogate.
            int offset = codePoint - 65536;
            surrogate = (char) (offset & 1023 | 56320);
            return (char) (offset >> 10 | 55296);
        }

        public static int FromHex(char digit)
        {
            if ('0' <= digit && digit <= '9')
                return (int) digit - 48;
            if ('a' <= digit && digit <= 'f')
                return (int) digit - 97 + 10;
            if ('A' <= digit && digit <= 'F')
                return (int) digit - 65 + 10;
            throw new ArgumentException("digit");
        }

        public static bool IsHexDigit(char character)
        {
            if ('0' > character || character > '9' && ('a' > character || character > 'f'))
                return 'A' <= character && character <= 'F';
            return true;
        }

        public static bool IsHexEncoding(string pattern, int index)
        {
            // Needs three characters from index, a % and two hex digits; fewer remaining gives
            // false.
            if (index + 3 > pattern.Length)
                return false;
            if ((int) pattern[index++] == 37 && IsHexDigit(pattern[index++]))
                return IsHexDigit(pattern[index]);
            return false;
        }
    }
}
