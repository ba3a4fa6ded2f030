using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
    internal partial class StringUtil
    {
        /// <summary>The text, or "" for null.</summary>
        public static string OrEmpty(string text) { return text ?? ""; }

        /// <summary>The first count bytes as text, for the log.</summary>
        public static string LogText(byte[] data, int count) { return ByteArrayHelper.DecodeRange(data, 0, count); }

        public static byte[] BytesOf(string text) { return GetBytes(text); }

        /// <summary>Whether the text is plain ASCII, so it needs no IDN encoding.</summary>
        public static bool IsAscii(string text) { return ByteArrayHelper.IsAscii(text); }

        /// <summary>The ASCII (IDN) form of a host name.</summary>
        public static string ToAsciiHost(string host) { return new IdnMapping().GetAscii(host); }

        /// <summary>Whether the text starts with the prefix, ignoring case.</summary>
        public static bool StartsWith(string text, string prefix)
        {
            return text != null && prefix != null && text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Base64 of the data as bytes, wrapped at 76 chars when wrap is set.</summary>
        public static byte[] EncodeBase64(byte[] data, bool wrap)
        {
            return Encoding.ASCII.GetBytes(Convert.ToBase64String(data, wrap ? Base64FormattingOptions.InsertLineBreaks : Base64FormattingOptions.None));
        }

        public static byte[] Base64Bytes(byte[] data, bool wrap) { return EncodeBase64(data, wrap); }

        /// <summary>
        /// Splits a URL into scheme, host, path, query, user, password and port. A redirect may
        /// give a location without scheme and host (or a path relative to the current one): the
        /// current values passed in stay. ipv6[0] tells whether the host is an IPv6 literal ([...]).
        /// The path is percent-encoded when encodeUrl is set (on a redirect when encodeRedirect is
        /// set), the query when encodeQuery is set.
        /// </summary>
        public static void SplitUrl(string url, string[] scheme, string[] host, string[] path, string[] query, string[] user, string[] password, int[] port, bool[] ipv6, bool redirect, bool encodeQuery, bool encodeRedirect, bool encodeUrl, string plainScheme, int plainPort, string secureScheme, int securePort, string charset, object encoder)
        {
            string rest = url.Trim();
            int hash = rest.IndexOf('#');
            if (hash >= 0) rest = rest.Substring(0, hash);
            int schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
            bool absolute = schemeEnd > 0;
            if (absolute)
            {
                scheme[0] = rest.Substring(0, schemeEnd).ToLower(CultureInfo.InvariantCulture);
                rest = rest.Substring(schemeEnd + 3);
            }
            else if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                absolute = true;
                rest = rest.Substring(2);
            }
            else if (!redirect)
            {
                absolute = true;
            }
            string pathPart;
            if (absolute)
            {
                int authorityEnd = rest.IndexOfAny(new char[] { '/', '?' });
                string authority = authorityEnd < 0 ? rest : rest.Substring(0, authorityEnd);
                pathPart = authorityEnd < 0 ? "" : rest.Substring(authorityEnd);
                int at = authority.LastIndexOf('@');
                if (at >= 0)
                {
                    string userInfo = authority.Substring(0, at);
                    authority = authority.Substring(at + 1);
                    int colon = userInfo.IndexOf(':');
                    user[0] = Uri.UnescapeDataString(colon < 0 ? userInfo : userInfo.Substring(0, colon));
                    password[0] = colon < 0 ? "" : Uri.UnescapeDataString(userInfo.Substring(colon + 1));
                }
                else
                {
                    user[0] = "";
                    password[0] = "";
                }
                int portStart = -1;
                if (authority.StartsWith("[", StringComparison.Ordinal))
                {
                    ipv6[0] = true;
                    int close = authority.IndexOf(']');
                    host[0] = close < 0 ? authority.Substring(1) : authority.Substring(1, close - 1);
                    if (close >= 0 && close + 1 < authority.Length && authority[close + 1] == ':') portStart = close + 2;
                }
                else
                {
                    int colon = authority.LastIndexOf(':');
                    host[0] = colon < 0 ? authority : authority.Substring(0, colon);
                    if (colon >= 0) portStart = colon + 1;
                }
                if (string.Equals(scheme[0], secureScheme, StringComparison.OrdinalIgnoreCase)) port[0] = securePort;
                else if (string.Equals(scheme[0], plainScheme, StringComparison.OrdinalIgnoreCase)) port[0] = plainPort;
                if (portStart >= 0 && portStart < authority.Length)
                {
                    int value;
                    if (!int.TryParse(authority.Substring(portStart), NumberStyles.None, CultureInfo.InvariantCulture, out value) || value <= 0 || value > 65535)
                    {
                        throw new CodecException(151, "Invalid port in URL: " + url);
                    }
                    port[0] = value;
                }
            }
            else
            {
                pathPart = rest;
                if (!pathPart.StartsWith("/", StringComparison.Ordinal) && !pathPart.StartsWith("?", StringComparison.Ordinal))
                {
                    string current = path[0] ?? "";
                    int queryStart = current.IndexOf('?');
                    if (queryStart >= 0) current = current.Substring(0, queryStart);
                    int slash = current.LastIndexOf('/');
                    pathPart = (slash < 0 ? "/" : current.Substring(0, slash + 1)) + pathPart;
                }
            }
            int question = pathPart.IndexOf('?');
            string pathOnly = question < 0 ? pathPart : pathPart.Substring(0, question);
            string queryOnly = question < 0 ? "" : pathPart.Substring(question + 1);
            if (pathOnly.Length == 0) pathOnly = "/";
            if (encodeUrl || (redirect && encodeRedirect)) pathOnly = EncodeUrlPart(pathOnly, "/;:@&=+$,!~*'()%-._", charset);
            if (encodeQuery) queryOnly = EncodeUrlPart(queryOnly, "/?:@&=+$,!~*'()%-._;", charset);
            path[0] = pathOnly;
            query[0] = queryOnly;
        }

        /// <summary>Percent-encodes every byte that is neither a letter, a digit nor one of the kept chars.</summary>
        private static string EncodeUrlPart(string text, string keep, string charset)
        {
            Encoding encoding = StringUtil.IsEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset);
            StringBuilder result = new StringBuilder();
            foreach (byte b in encoding.GetBytes(text))
            {
                char c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || keep.IndexOf(c) >= 0)) result.Append(c);
                else result.Append('%').Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return result.ToString();
        }
    }
}
