/*
 * Static helpers that copy and compare byte arrays, convert between text and bytes (UTF-8, ASCII,
 * Latin-1 or a named charset), and read and write fixed-width integers in either byte order. Many
 * public members are one-line aliases that forward to a single implementation such as CopyBytes,
 * BytesEqual, SplitText or ReadNumber, so a change to that method changes every alias with it.
 * EncodeFormat and DecodeFormat take a numbered format code and route the data to base64,
 * quoted-printable, URL escaping, hexadecimal, base64url or a CryptoEngine digest. The PEM helpers
 * wrap base64 bodies between BEGIN and END lines and unwrap them again. Apart from the fixed epoch
 * read by UnixSeconds, the class holds no state.
 */
using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    /// Byte and string helpers of the engine: ranges, comparisons, text and byte conversions,
    /// Java-style substrings (start and end index), splitting and fixed-width integers
    /// (big-endian: BigEndianBytes, ToBigEndian, PutBigEndian, BigEndianInt, ReadBigEndianLong, ReadNumber; little-endian: LittleEndianBytes, ReadLittleEndianLong, PutLittleEndian).
    /// </summary>
    internal static partial class ByteArrayHelper
    {
        /// <summary>
        /// Origin for UnixSeconds. It is declared UTC so that subtracting DateTime.UtcNow gives a
        /// true elapsed span with no local-time offset.
        /// </summary>
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Returns a new array of length bytes taken from data at offset. Buffer.BlockCopy throws
        /// when the range runs past the source, and a length of zero gives an empty array. The four
        /// aliases below forward here unchanged.
        /// </summary>
        public static byte[] CopyBytes(byte[] data, int offset, int length)
        {
            byte[] result = new byte[length];
            Buffer.BlockCopy(data, offset, result, 0, length);
            return result;
        }

        public static byte[] CopyRange(byte[] data, int offset, int length) { return CopyBytes(data, offset, length); }
        public static byte[] Copy(byte[] data, int offset, int length) { return CopyBytes(data, offset, length); }
        public static byte[] Slice(byte[] data, int offset, int length) { return CopyBytes(data, offset, length); }
        public static byte[] SubArray(byte[] data, int offset, int length) { return CopyBytes(data, offset, length); }

        /// <summary>
        /// Array.Clone gives a separate array, so the caller can change it without touching the
        /// source. Null passes through as null.
        /// </summary>
        public static byte[] CloneBytes(byte[] data) { return data == null ? null : (byte[])data.Clone(); }
        public static byte[] Clone(byte[] data) { return CloneBytes(data); }

        /// <summary>The two arrays one after the other.</summary>
        public static byte[] Concat(byte[] first, byte[] second)
        {
            // Both arrays must be non-null. The second lands right after the first, so {1,2} and
            // {3} give {1,2,3}.
            byte[] result = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, result, 0, first.Length);
            Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
            return result;
        }

        /// <summary>
        /// Stops at the first differing byte. Two nulls are equal, while one null against any
        /// array, even an empty one, is not.
        /// </summary>
        public static bool BytesEqual(byte[] first, byte[] second)
        {
            if (first == null || second == null) return first == second;
            if (first.Length != second.Length) return false;
            for (int i = 0; i < first.Length; i++) if (first[i] != second[i]) return false;
            return true;
        }

        public static bool SameBytes(byte[] first, byte[] second) { return BytesEqual(first, second); }
        public static bool AreEqual(byte[] first, byte[] second) { return BytesEqual(first, second); }
        /// <summary>
        /// Ordinal and case-sensitive; two nulls count as equal.
        /// </summary>
        public static bool AreEqual(string first, string second) { return string.Equals(first, second); }

        /// <summary>
        /// Null and zero-length text are treated alike, but whitespace-only text is not empty.
        /// </summary>
        public static bool IsEmptyText(string text) { return text == null || text.Length == 0; }
        public static bool IsEmpty(string text) { return IsEmptyText(text); }
        public static bool IsNullOrEmpty(string text) { return IsEmptyText(text); }

        /// <summary>
        /// OrdinalIgnoreCase compares without culture rules, so the result does not vary with the
        /// current culture.
        /// </summary>
        public static bool SameIgnoringCase(string first, string second) { return string.Equals(first, second, StringComparison.OrdinalIgnoreCase); }
        public static bool EqualsIgnoreCase(string first, string second) { return SameIgnoringCase(first, second); }

        /// <summary>Java-style substring: from start up to (not including) end.</summary>
        public static string SubstringBetween(string text, int start, int end) { return text.Substring(start, end - start); }
        /// <summary>
        /// Takes start and end positions, not a length: ("abcdef", 1, 4) becomes Substring(1, 3)
        /// and gives "bcd". An end below start throws.
        /// </summary>
        public static string Substring(string text, int start, int end) { return SubstringBetween(text, start, end); }
        /// <summary>
        /// Everything from start on; a start equal to the length gives an empty string.
        /// </summary>
        public static string SubstringStartingAt(string text, int start) { return text.Substring(start); }
        public static string Substring(string text, int start) { return text.Substring(start); }
        public static string SubstringFrom(string text, int start) { return text.Substring(start); }

        /// <summary>The text with the given characters cut from its end.</summary>
        public static string TrimEnd(string text, char[] characters) { return text.TrimEnd(characters); }

        /// <summary>
        /// Characters outside ASCII take two to four bytes in UTF-8, so the byte count can exceed
        /// the text length. The ToUtf8Bytes, EncodeText, GetBytes and ToBytes forms below do the
        /// same.
        /// </summary>
        public static byte[] Utf8Bytes(string text) { return Encoding.UTF8.GetBytes(text); }
        /// <summary>The text as bytes, one byte per char (Latin-1): the inverse of Latin1Text, so text buffers that hold binary data give it back whole.</summary>
        public static byte[] Latin1Bytes(string text) { return TextBuilder3.ToBytes(text); }
        public static byte[] ToUtf8Bytes(string text) { return Encoding.UTF8.GetBytes(text); }
        public static byte[] EncodeText(string text) { return Encoding.UTF8.GetBytes(text); }
        /// <summary>
        /// Encoding.GetEncoding resolves the charset name and throws for a name it does not know.
        /// </summary>
        public static byte[] EncodeText(string text, string charset) { return Encoding.GetEncoding(charset).GetBytes(text); }
        public static byte[] GetBytes(string text) { return Encoding.UTF8.GetBytes(text); }
        public static byte[] ToBytes(string text) { return Encoding.UTF8.GetBytes(text); }
        /// <summary>
        /// The ASCII encoder replaces characters outside ASCII with '?', so such text does not
        /// round-trip.
        /// </summary>
        public static byte[] ToAsciiBytes(string text) { return Encoding.ASCII.GetBytes(text); }

        /// <summary>
        /// Invalid UTF-8 sequences decode to the replacement character, so binary data does not
        /// come back whole here; Latin1Text keeps every byte.
        /// </summary>
        public static string Utf8Text(byte[] data) { return Encoding.UTF8.GetString(data); }
        public static string TextOf(byte[] data) { return Utf8Text(data); }
        public static string Utf8String(byte[] data) { return Encoding.UTF8.GetString(data); }
        /// <summary>The bytes as text, one char per byte (Latin-1), so binary data such as a MAC comes back whole.</summary>
        public static string Latin1Text(byte[] data) { return TextBuilder3.FromBytes(data, data.Length); }
        /// <summary>
        /// Unlike the other decoders, this one returns null for null input instead of throwing.
        /// </summary>
        public static string DecodeText(byte[] data) { return data == null ? null : Encoding.UTF8.GetString(data); }
        public static string DecodeText(byte[] data, string charset) { return Encoding.GetEncoding(charset).GetString(data); }
        public static string TextInCharset(byte[] data, string charset) { return Encoding.GetEncoding(charset).GetString(data); }
        /// <summary>
        /// Decodes only length bytes starting at offset. A range that cuts through a multi-byte
        /// character leaves replacement characters at the cut.
        /// </summary>
        public static string DecodeRange(byte[] data, int offset, int length) { return Encoding.UTF8.GetString(data, offset, length); }
        public static string GetString(byte[] data, int offset, int length) { return Encoding.UTF8.GetString(data, offset, length); }
        public static string DecodeString(byte[] data) { return Encoding.UTF8.GetString(data); }
        public static string DecodeUtf8(byte[] data) { return Encoding.UTF8.GetString(data); }
        public static string ToUtf8String(byte[] data) { return Encoding.UTF8.GetString(data); }
        public static string BytesToString(byte[] data) { return Encoding.UTF8.GetString(data); }
        public static string BytesToText(byte[] data) { return Encoding.UTF8.GetString(data); }

        /// <summary>The system's default text encoding.</summary>
        public static Encoding DefaultEncoding() { return Encoding.Default; }

        /// <summary>
        /// The invariant culture keeps digits and the minus sign free of culture-specific
        /// formatting.
        /// </summary>
        public static string IntText(int value) { return value.ToString(CultureInfo.InvariantCulture); }
        public static string NumberText(int value) { return value.ToString(CultureInfo.InvariantCulture); }
        /// <summary>
        /// Surrounding whitespace is trimmed first. Empty, non-numeric or out-of-range text throws.
        /// </summary>
        public static long ParseLong(string text) { return long.Parse(text.Trim(), CultureInfo.InvariantCulture); }

        /// <summary>
        /// Array.IndexOf compares with Equals, so a boxed number matches an equal boxed number, and
        /// a null item matches a null slot.
        /// </summary>
        public static bool ArrayContains(object[] items, object item) { return Array.IndexOf(items, item) >= 0; }

        /// <summary>Upper-case hexadecimal of the value, at least digits long.</summary>
        public static string HexDigits(long value, int digits) { return value.ToString("X" + digits, CultureInfo.InvariantCulture); }

        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public static long UnixSeconds() { return (long)(DateTime.UtcNow - epoch).TotalSeconds; }

        /// <summary>
        /// Splits at every occurrence of the whole separator string and keeps empty pieces: "a,,b"
        /// on "," gives "a", "" and "b".
        /// </summary>
        public static string[] Split(string text, string separator) { return text.Split(new[] { separator }, StringSplitOptions.None); }

        /// <summary>Big-endian, length bytes.</summary>
        public static byte[] BigEndianBytes(long value, int length)
        {
            // Fills from the last byte backwards, shifting 8 bits each step, so the low byte lands
            // at the end and bits beyond length bytes are dropped. For example, 0x0102 with length
            // 3 gives 00 01 02, and with length 1 gives 02. A negative value pads with FF, so -1
            // with length 2 gives FF FF.
            byte[] result = new byte[length];
            for (int i = length - 1; i >= 0; i--, value >>= 8) result[i] = (byte)value;
            return result;
        }

        public static byte[] ToBigEndian(long value, int length) { return BigEndianBytes(value, length); }

        /// <summary>Little-endian, length bytes.</summary>
        public static byte[] LittleEndianBytes(long value, int length)
        {
            // The low byte comes first: 0x0102 with length 3 gives 02 01 00.
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++, value >>= 8) result[i] = (byte)value;
            return result;
        }

        /// <summary>Writes the value little-endian into length bytes at offset.</summary>
        public static void PutLittleEndian(long value, byte[] target, int offset, int length)
        {
            // target must have room for offset + length bytes. Bytes outside that range are left
            // unchanged.
            for (int i = 0; i < length; i++, value >>= 8) target[offset + i] = (byte)value;
        }

        /// <summary>Writes the value big-endian into length bytes at offset.</summary>
        public static void PutBigEndian(long value, byte[] target, int offset, int length)
        {
            // Same byte order as BigEndianBytes, written in place instead of into a new array.
            for (int i = length - 1; i >= 0; i--, value >>= 8) target[offset + i] = (byte)value;
        }

        /// <summary>Big-endian number of length bytes at offset.</summary>
        public static long ReadNumber(byte[] data, int offset, int length, bool bigEndian)
        {
            // Each step shifts the total left 8 bits and ORs in the next byte. bigEndian chooses
            // whether bytes are taken from offset forward or from the end of the range backward,
            // so 01 02 reads as 0x0102 big-endian and 0x0201 little-endian. Bytes are never
            // sign-extended.
            long value = 0;
            for (int i = 0; i < length; i++) value = (value << 8) | data[bigEndian ? offset + i : offset + length - 1 - i];
            return value;
        }

        /// <summary>
        /// The int forms cast the long down, so FF FF FF FF becomes -1, and a longer read keeps
        /// only the low 32 bits.
        /// </summary>
        public static int ReadBigEndianInt(byte[] data, int offset, int length) { return (int)ReadNumber(data, offset, length, true); }
        public static int BigEndianInt(byte[] data, int offset, int length) { return (int)ReadNumber(data, offset, length, true); }
        public static long ReadBigEndianLong(byte[] data, int offset, int length) { return ReadNumber(data, offset, length, true); }
        public static long ReadLittleEndianLong(byte[] data, int offset, int length) { return ReadNumber(data, offset, length, false); }

        /// <summary>
        /// Splits at each separator; removeEmpty drops empty pieces, firstOnly splits at the first
        /// separator only.
        /// </summary>
        public static string[] SplitText(string text, string separator, bool removeEmpty, bool firstOnly)
        {
            // A count of 2 leaves every later separator inside the second piece: "a=b=c" on "="
            // with firstOnly gives "a" and "b=c".
            return text.Split(new[] { separator }, firstOnly ? 2 : int.MaxValue, removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }

        public static string[] Split(string text, string separator, bool removeEmpty, bool firstOnly) { return SplitText(text, separator, removeEmpty, firstOnly); }
        public static string[] SplitPair(string text, string separator, bool removeEmpty, bool firstOnly) { return SplitText(text, separator, removeEmpty, firstOnly); }
        public static string[] SplitAll(string text, string separator, bool removeEmpty) { return SplitText(text, separator, removeEmpty, false); }
        public static string[] SplitLines(string text, string separator, bool removeEmpty) { return SplitText(text, separator, removeEmpty, false); }
        /// <summary>
        /// Forwards to the two-argument Split, so empty pieces are kept and every separator splits.
        /// </summary>
        public static string[] SplitAt(string text, string separator) { return Split(text, separator); }

        /// <summary>A new unique identifier text.</summary>
        public static string NewId() { return Guid.NewGuid().ToString("N"); }
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens or braces.
        /// </summary>
        public static string GenerateId() { return NewId(); }

        /// <summary>
        /// Standard base64 alphabet with '+', '/' and '=' padding. DecodeBase64 throws
        /// FormatException on malformed text.
        /// </summary>
        public static string ToBase64(byte[] data) { return Convert.ToBase64String(data); }
        public static string EncodeBase64(byte[] data) { return Convert.ToBase64String(data); }
        public static byte[] DecodeBase64(string text) { return Convert.FromBase64String(text); }

        /// <summary>The account key of a shared-key signer: base64 text to its bytes.</summary>
        public static byte[] DecodeAccountKey(string text) { return Convert.FromBase64String(text); }

        /// <summary>Base64url text (RFC 4648 section 5), with its padding.</summary>
        public static string ToBase64Url(byte[] data) { return Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_'); }

        /// <summary>
        /// Accepts letters, digits, '=' and the symbols of both the standard and the URL-safe
        /// alphabets. Length and padding position are not checked, and an empty array passes.
        /// </summary>
        public static bool IsBase64(byte[] data)
        {
            foreach (byte c in data)
                if (!(c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z' || c >= '0' && c <= '9' || c == '+' || c == '/' || c == '=' || c == '-' || c == '_')) return false;
            return true;
        }

        public static string ToRawString(byte[] data) { return Encoding.GetEncoding(28591).GetString(data); }

        /// <summary>
        /// '+' becomes a space before unescaping, so form-encoded text decodes, and an escaped %2B
        /// still yields a literal '+'.
        /// </summary>
        public static string UrlDecode(string text) { return Uri.UnescapeDataString(text.Replace('+', ' ')); }

        /// <summary>
        /// Reads two characters per byte, so "0aFF" gives 0A FF. An odd final character is not
        /// read, and a pair that is not hexadecimal throws.
        /// </summary>
        public static byte[] HexToBytes(string hex)
        {
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++) result[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>Each byte as two hexadecimal digits, upper case unless lower is set.</summary>
        public static byte[] ToHexBytes(byte[] data, bool lower)
        {
            // Produces two ASCII bytes per input byte; {0xAB} gives "AB", or "ab" when lower is
            // set.
            StringBuilder text = new StringBuilder(data.Length * 2);
            foreach (byte value in data) text.Append(value.ToString(lower ? "x2" : "X2", CultureInfo.InvariantCulture));
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        public static byte[] ToUpperHex(byte[] data) { return ToHexBytes(data, false); }

        /// <summary>DER bytes as PEM text bytes under the label.</summary>
        public static byte[] DerToPem(byte[] der, string label) { return FormatPem(der, label, 5, 64, null); }

        /// <summary>
        /// Alias of DerToPem, which calls FormatPem with five dashes, 64-character base64 lines and
        /// no header lines.
        /// </summary>
        public static byte[] ToPem(byte[] der, string label) { return DerToPem(der, label); }

        /// <summary>The DER bytes of the first PEM block under the label; input without it is returned as it is.</summary>
        public static byte[] PemToDer(byte[] pem, string label)
        {
            // Both markers are built from the label and found by ordinal search, so a label that
            // differs in case or spacing counts as absent.
            string text = Encoding.ASCII.GetString(pem);
            string begin = "-----BEGIN " + label + "-----", end = "-----END " + label + "-----";
            int start = text.IndexOf(begin, StringComparison.Ordinal);
            if (start < 0) return pem;
            start += begin.Length;
            // END is searched only after BEGIN, so an END marker earlier in the text is passed
            // over.
            int stop = text.IndexOf(end, start, StringComparison.Ordinal);
            if (stop < 0) return pem;
            // CR and LF are removed and outer whitespace is trimmed, and the rest must be plain
            // base64 for FromBase64String.
            return Convert.FromBase64String(text.Substring(start, stop - start).Replace("\r", "").Replace("\n", "").Trim());
        }

        public static byte[] FromPem(byte[] pem, string label) { return PemToDer(pem, label); }

        // Numbered encodings: 1 base64, 3 URL (percent) encoding, 8 hexadecimal, 14 base64url
        // without padding. upperCase sets the case of hexadecimal digits.
        public static byte[] Transcode(int format, byte[] data, int offset, int count, bool encode)
        {
            // Copies the range first, so the caller's array is not touched. Encoding always passes
            // upperCase true, so format 8 gives upper-case hex here.
            byte[] part = CopyBytes(data, offset, count);
            return encode ? EncodeFormat(format, part, true) : DecodeFormat(format, part);
        }

        public static byte[] EncodeAs(int format, byte[] data) { return EncodeFormat(format, data, true); }
        public static byte[] EncodeBytes(int format, byte[] data) { return EncodeFormat(format, data, true); }
        /// <summary>
        /// Null text is treated as empty. The text is encoded as UTF-8 and the encoded output is
        /// read back as ASCII text.
        /// </summary>
        public static string Encode(int format, string text) { return Encoding.ASCII.GetString(EncodeFormat(format, Encoding.UTF8.GetBytes(text ?? ""), true)); }

        public static byte[] EncodeFormat(int format, byte[] data, bool upperCase)
        {
            // Null data encodes as empty input. Codes 6, 7 and 15 return raw digest bytes rather
            // than text, and any code not listed throws CryptoException.
            if (data == null) data = new byte[0];
            switch (format)
            {
                case 1: return Encoding.ASCII.GetBytes(Convert.ToBase64String(data));
                case 2: return EncodeQuotedPrintable(data);
                case 3: return Encoding.ASCII.GetBytes(TextBuilder3.UrlEncode(data));
                case 6: return CryptoEngine.ComputeHash("MD5", data);
                case 7: return CryptoEngine.ComputeHash("SHA1", data);
                // upperCase is inverted because ToHexBytes takes a lower flag.
                case 8: return ToHexBytes(data, !upperCase);
                // Padding is trimmed, then '+' and '/' become '-' and '_': bytes FB FF give "+/8="
                // in base64 and "-_8" here.
                case 14: return Encoding.ASCII.GetBytes(Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_'));
                case 15: return CryptoEngine.ComputeHash("SHA256", data);
                default: throw new CryptoException(0, "Unsupported encoding: " + format + ".");
            }
        }

        public static byte[] DecodeFormat(int format, byte[] data)
        {
            // Every format except quoted-printable works on the input read as ASCII text; null
            // counts as empty. Only codes 1, 2, 3, 8 and 14 decode, so the hash codes throw here.
            string text = Encoding.ASCII.GetString(data ?? new byte[0]);
            switch (format)
            {
                // Whitespace is stripped first so that line-wrapped base64 decodes.
                case 1: return Convert.FromBase64String(StripSpace(text));
                case 2: return DecodeQuotedPrintable(data ?? new byte[0], true);
                case 3:
                    // An escape needs two hex digits after '%'. Any other '%' and every other
                    // character are copied as their low byte, and '+' becomes a space, so "a%41+b"
                    // gives "aA b".
                    System.IO.MemoryStream bytes = new System.IO.MemoryStream();
                    for (int k = 0; k < text.Length; k++)
                    {
                        if (text[k] == '%' && k + 2 < text.Length && HexValue((byte)text[k + 1]) >= 0 && HexValue((byte)text[k + 2]) >= 0)
                        {
                            bytes.WriteByte((byte)(HexValue((byte)text[k + 1]) * 16 + HexValue((byte)text[k + 2])));
                            k += 2;
                        }
                        else bytes.WriteByte(text[k] == '+' ? (byte)' ' : (byte)text[k]);
                    }
                    return bytes.ToArray();
                // Whitespace is removed before hex parsing, so "0A FF" decodes.
                case 8: return HexToBytes(StripSpace(text));
                case 14: return FromBase64Url(text);
                default: throw new CryptoException(0, "Unsupported encoding: " + format + ".");
            }
        }

        /// <summary>Quoted-printable (RFC 2045): printable ASCII as it is, others as =XX, lines of at most 76.</summary>
        public static byte[] EncodeQuotedPrintable(byte[] data)
        {
            StringBuilder text = new StringBuilder();
            int column = 0;
            for (int i = 0; i < data.Length; i++)
            {
                byte c = data[i];
                // A CRLF pair in the data is kept as a hard line break and resets the column. A
                // lone CR or LF is escaped as =0D or =0A.
                if (c == '\r' && i + 1 < data.Length && data[i + 1] == '\n') { text.Append("\r\n"); column = 0; i++; continue; }
                // last marks a character at the end of the data or just before a CR. There a
                // trailing space or tab is escaped so it survives line-end trimming.
                bool last = i + 1 == data.Length || data[i + 1] == '\r';
                // Printable ASCII other than '=' passes through as is. '=' gives "=3D" and a byte
                // such as 0xE9 gives "=E9".
                string piece = (c >= 33 && c <= 126 && c != '=') || ((c == ' ' || c == '\t') && !last) ? ((char)c).ToString() : "=" + c.ToString("X2", CultureInfo.InvariantCulture);
                // A soft break ("=" plus CRLF) goes in before a piece that would pass column 75,
                // which leaves room for the '=' within 76 characters. An =XX piece is never split.
                if (column + piece.Length > 75) { text.Append("=\r\n"); column = 0; }
                text.Append(piece);
                column += piece.Length;
            }
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>Quoted-printable to bytes; a bad =XX is kept as it is when ignoreInvalid is set.</summary>
        public static byte[] DecodeQuotedPrintable(byte[] data, bool ignoreInvalid)
        {
            System.IO.MemoryStream output = new System.IO.MemoryStream();
            for (int i = 0; i < data.Length; i++)
            {
                byte c = data[i];
                if (c != '=') { output.WriteByte(c); continue; }
                // An '=' before CRLF, or before a bare LF, is a soft line break: both are dropped
                // and the lines join.
                if (i + 2 < data.Length && data[i + 1] == '\r' && data[i + 2] == '\n') { i += 2; continue; }
                if (i + 1 < data.Length && data[i + 1] == '\n') { i += 1; continue; }
                // A missing or non-hex digit, including an '=' too close to the end of the data,
                // counts as a bad escape.
                int high = i + 1 < data.Length ? HexValue(data[i + 1]) : -1;
                int low = i + 2 < data.Length ? HexValue(data[i + 2]) : -1;
                // Hex digits of either case are accepted, so both =3d and =3D give '='.
                if (high >= 0 && low >= 0) { output.WriteByte((byte)(high * 16 + low)); i += 2; continue; }
                if (!ignoreInvalid) throw new CryptoException(0, "Invalid quoted-printable data.");
                // Only the '=' is written here; the following characters are copied on later
                // passes, so "=ZZ" stays "=ZZ".
                output.WriteByte(c);
            }
            return output.ToArray();
        }

        /// <summary>
        /// Returns 0 to 15 for a hex digit of either case and -1 otherwise. Callers test for -1
        /// before combining two digits as high * 16 + low.
        /// </summary>
        private static int HexValue(byte c)
        {
            if (c >= '0' && c <= '9') return c - '0';
            if (c >= 'A' && c <= 'F') return c - 'A' + 10;
            if (c >= 'a' && c <= 'f') return c - 'a' + 10;
            return -1;
        }

        /// <summary>
        /// Removes CR, LF, tab and space anywhere in the text, not just at the ends.
        /// </summary>
        private static string StripSpace(string text) { return text.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", ""); }

        /// <summary>Base64url text, with or without padding, to its bytes.</summary>
        public static byte[] FromBase64Url(string text)
        {
            // Padding is trimmed and then rebuilt from the length, so text with or without '='
            // decodes alike: "-_8" becomes "+/8" and gains one '=' to reach four characters.
            text = StripSpace(text ?? "").TrimEnd('=').Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(text + new string('=', (4 - text.Length % 4) % 4));
        }

        /// <summary>Base64 of a range, broken into lines of lineLength when wrap is set.</summary>
        public static byte[] Base64Lines(byte[] data, int offset, int count, bool wrap, int lineLength)
        {
            // With wrap off, or a lineLength of zero or less, the body comes back unbroken.
            // Otherwise CRLF goes between lines but not after the last: 10 characters with
            // lineLength 4 give lines of 4, 4 and 2.
            string body = Convert.ToBase64String(data, offset, count);
            if (!wrap || lineLength <= 0) return Encoding.ASCII.GetBytes(body);
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < body.Length; i += lineLength)
            {
                if (i > 0) text.Append("\r\n");
                text.Append(body, i, Math.Min(lineLength, body.Length - i));
            }
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>True when the data is not printable text (DER rather than base64 or PEM).</summary>
        public static bool IsBinary(byte[] data)
        {
            // Null counts as text. Bytes 9 to 13 and 32 to 126 are printable; any other byte marks
            // the data binary, including every byte above 126, so UTF-8 text with non-ASCII
            // characters also counts as binary.
            if (data == null) return false;
            foreach (byte c in data) if (c < 9 || (c > 13 && c < 32) || c > 126) return true;
            return false;
        }

        /// <summary>True when the data is printable text.</summary>
        public static bool IsPrintable(byte[] data) { return !IsBinary(data); }

        /// <summary>The four bytes of a value, most significant first.</summary>
        public static byte[] Int32Bytes(int value) { return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }; }
        /// <summary>
        /// Shifts right by 24, 16, 8 and 0 and keeps each low byte: 0x01020304 gives 01 02 03 04,
        /// and -1 gives FF FF FF FF.
        /// </summary>
        public static byte[] FromInt(int value) { return Int32Bytes(value); }

        /// <summary>A value of up to four bytes, most significant byte first.</summary>
        public static int ReadInt32(byte[] data) { return (int)ReadNumber(data, 0, data.Length, true); }
        /// <summary>
        /// Reads the whole array as one big-endian number, so it inverts Int32Bytes. Arrays longer
        /// than four bytes keep only the low 32 bits after the cast.
        /// </summary>
        public static int ToInt32(byte[] data) { return ReadInt32(data); }

        /// <summary>A hexadecimal number (a character reference such as "&amp;#x41;").</summary>
        public static int ParseHex(string hex) { return int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture); }

        /// <summary>Raw bytes of a protocol line as text.</summary>
        public static string RawText(byte[] data) { return data == null ? "" : ToRawString(data); }

        /// <summary>Whether the value already reads as non-negative in two's complement.</summary>
        public static bool IsUnsignedForm(byte[] data) { return data == null || data.Length == 0 || (data[0] & 0x80) == 0; }

        /// <summary>
        /// Returns a new array that is count bytes longer, with data copied after count zero bytes.
        /// Count 1 on {0x80} gives {0x00, 0x80}, which IsUnsignedForm then reports as non-negative.
        /// </summary>
        public static byte[] PrependZeros(int count, byte[] data)
        {
            byte[] result = new byte[count + data.Length];
            Buffer.BlockCopy(data, 0, result, count, data.Length);
            return result;
        }

        /// <summary>PEM text bytes: dashes of the given count around the label, optional header lines, lines of lineLength.</summary>
        public static byte[] FormatPem(byte[] der, string label, int dashes, int lineLength, string headers)
        {
            // headers is appended exactly as given right after the BEGIN line, so it must carry
            // its own line endings. Every base64 line, including a short last one, ends with CRLF,
            // and an empty der gives only the BEGIN and END lines.
            string dash = new string('-', dashes);
            StringBuilder text = new StringBuilder(dash + "BEGIN " + label + dash + "\r\n");
            if (!string.IsNullOrEmpty(headers)) text.Append(headers);
            string body = Convert.ToBase64String(der);
            for (int i = 0; i < body.Length; i += lineLength) text.Append(body, i, Math.Min(lineLength, body.Length - i)).Append("\r\n");
            text.Append(dash + "END " + label + dash + "\r\n");
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>The DER bytes of a PEM block under the label, or of base64 text without one.</summary>
        public static byte[] PemOrBase64(byte[] data, string label)
        {
            // Only the BEGIN marker is checked here. PemToDer also needs the END marker and
            // returns the input unchanged without it. Text without BEGIN is decoded as bare base64
            // after whitespace is removed.
            string text = Encoding.ASCII.GetString(data);
            if (text.IndexOf("-----BEGIN " + label + "-----", StringComparison.Ordinal) >= 0) return PemToDer(data, label);
            return Convert.FromBase64String(StripSpace(text));
        }
    }
}
