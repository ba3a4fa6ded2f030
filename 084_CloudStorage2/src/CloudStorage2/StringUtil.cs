using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    /// The newer generation's names for the engine's byte and string helpers (see ByteArrayHelper):
    /// ranges, comparisons, text and byte conversions, Java-style substrings, splitting, PEM and
    /// base64 forms and fixed-width integers.
    /// </summary>
    internal partial class StringUtil
    {
        public static byte[] Utf8Bytes(string text) { return ByteArrayHelper.Utf8Bytes(text); }
        public static byte[] EncodeUtf8(string text) { return ByteArrayHelper.Utf8Bytes(text); }
        public static byte[] GetBytes(string text) { return ByteArrayHelper.Utf8Bytes(text); }
        public static byte[] ToBytes(string text) { return ByteArrayHelper.Utf8Bytes(text); }
        public static byte[] StringToBytes(string text) { return ByteArrayHelper.Utf8Bytes(text); }
        public static byte[] AsciiToBytes(string text) { return Encoding.ASCII.GetBytes(text); }
        public static byte[] ToAsciiBytes(string text) { return Encoding.ASCII.GetBytes(text); }
        public static byte[] GetBytes(string text, string charset) { return ByteArrayHelper.EncodeText(text, charset); }
        public static byte[] ToBytes(string text, string charset) { return ByteArrayHelper.EncodeText(text, charset); }
        public static byte[] ToCharsetBytes(string text, string charset) { return ByteArrayHelper.EncodeText(text, charset); }
        public static byte[] EncodeString(string text, string charset) { return ByteArrayHelper.EncodeText(text, charset); }

        public static string FromUtf8(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string DecodeUtf8Bytes(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string Utf8Text(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string BytesToString(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string BytesToText(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string EncodedToString(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string DecodeUtf8(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string Utf8ToString(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string GetString(byte[] data) { return ByteArrayHelper.Utf8String(data); }
        public static string AsciiToString(byte[] data) { return Encoding.ASCII.GetString(data); }
        public static string DecodeAscii(byte[] data) { return Encoding.ASCII.GetString(data); }
        public static string ToLatin1String(byte[] data) { return ByteArrayHelper.ToRawString(data); }
        public static string GetString(byte[] data, int offset, int length) { return ByteArrayHelper.DecodeRange(data, offset, length); }
        public static string Utf8Decode(byte[] data, int offset, int length) { return ByteArrayHelper.DecodeRange(data, offset, length); }
        public static string DecodeUtf8Range(byte[] data, int offset, int length) { return ByteArrayHelper.DecodeRange(data, offset, length); }
        public static string DecodeWith(byte[] data, string charset) { return ByteArrayHelper.DecodeText(data, charset); }
        public static string DecodeCharset(byte[] data, string charset) { return ByteArrayHelper.DecodeText(data, charset); }
        public static string DecodeString(byte[] data, string charset) { return ByteArrayHelper.DecodeText(data, charset); }
        public static string DecodeRangeWith(byte[] data, int offset, int length, string charset) { return Encoding.GetEncoding(charset).GetString(data, offset, length); }

        public static Encoding DefaultEncoding() { return ByteArrayHelper.DefaultEncoding(); }
        public static Encoding GetDefaultEncoding() { return ByteArrayHelper.DefaultEncoding(); }

        public static bool EqualsNoCase(string first, string second) { return ByteArrayHelper.SameIgnoringCase(first, second); }
        public static bool EqualsIgnoreCase(string first, string second) { return ByteArrayHelper.SameIgnoringCase(first, second); }
        public static bool SameText(string first, string second) { return ByteArrayHelper.SameIgnoringCase(first, second); }

        public static bool IsEmpty(string text) { return ByteArrayHelper.IsEmptyText(text); }
        public static bool IsNullOrEmpty(string text) { return ByteArrayHelper.IsEmptyText(text); }
        public static bool IsBlank(string text) { return text == null || text.Trim().Length == 0; }
        public static string NullToEmpty(string text) { return text ?? ""; }

        public static string Slice(string text, int start, int end) { return ByteArrayHelper.SubstringBetween(text, start, end); }
        public static string Substring(string text, int start, int end) { return ByteArrayHelper.SubstringBetween(text, start, end); }
        public static string TextFrom(string text, int start) { return text.Substring(start); }
        public static string Substring(string text, int start) { return text.Substring(start); }
        public static string SubstringFrom(string text, int start) { return text.Substring(start); }
        public static string TrimEnd(string text, char[] characters) { return text.TrimEnd(characters); }
        public static string TrimEndChars(string text, char[] characters) { return text.TrimEnd(characters); }

        public static string[] SplitText(string text, string separator, bool removeEmpty, bool firstOnly) { return ByteArrayHelper.SplitText(text, separator, removeEmpty, firstOnly); }
        public static string[] Split(string text, string separator, bool removeEmpty, bool firstOnly) { return ByteArrayHelper.SplitText(text, separator, removeEmpty, firstOnly); }
        public static string[] Split(string text, string separator, bool removeEmpty) { return ByteArrayHelper.SplitText(text, separator, removeEmpty, false); }
        public static string[] SplitText(string text, string separator, bool removeEmpty) { return ByteArrayHelper.SplitText(text, separator, removeEmpty, false); }
        public static string[] Split(string text, string separator) { return ByteArrayHelper.Split(text, separator); }
        public static string[] SplitText(string text, string separator) { return ByteArrayHelper.Split(text, separator); }
        public static bool ContainsItem(string[] items, string item) { return Array.IndexOf(items, item) >= 0; }

        public static byte[] SliceBytes(byte[] data, int offset, int length) { return ByteArrayHelper.CopyBytes(data, offset, length); }
        public static byte[] CopyRange(byte[] data, int offset, int length) { return ByteArrayHelper.CopyBytes(data, offset, length); }
        public static byte[] CopyBytes(byte[] data, int offset, int length) { return ByteArrayHelper.CopyBytes(data, offset, length); }
        public static byte[] SubArray(byte[] data, int offset, int length) { return ByteArrayHelper.CopyBytes(data, offset, length); }
        public static byte[] SubBytes(byte[] data, int offset, int length) { return ByteArrayHelper.CopyBytes(data, offset, length); }
        public static byte[] Duplicate(byte[] data) { return ByteArrayHelper.CloneBytes(data); }
        public static byte[] CloneBytes(byte[] data) { return ByteArrayHelper.CloneBytes(data); }
        public static byte[] CopyBytes(byte[] data) { return ByteArrayHelper.CloneBytes(data); }
        public static byte[] Concat(byte[] first, byte[] second) { return ByteArrayHelper.Concat(first, second); }

        /// <summary>Overwrites a secret with zeros.</summary>
        public static void ZeroOut(byte[] data) { if (data != null) Array.Clear(data, 0, data.Length); }

        public static bool BytesEqual(byte[] first, byte[] second) { return ByteArrayHelper.BytesEqual(first, second); }
        public static bool SameBytes(byte[] first, byte[] second) { return ByteArrayHelper.BytesEqual(first, second); }
        public static bool BytesMatch(byte[] first, byte[] second) { return ByteArrayHelper.BytesEqual(first, second); }

        public static byte[] ToPem(byte[] der, string label) { return ByteArrayHelper.DerToPem(der, label); }
        public static byte[] PemEncode(byte[] der, string label) { return ByteArrayHelper.DerToPem(der, label); }
        public static byte[] EncodePem(byte[] der, string label) { return ByteArrayHelper.DerToPem(der, label); }
        public static byte[] PemDecode(byte[] pem, string label) { return ByteArrayHelper.PemToDer(pem, label); }
        public static byte[] DecodePem(byte[] pem, string label) { return ByteArrayHelper.PemToDer(pem, label); }

        public static string ToBase64(byte[] data) { return Convert.ToBase64String(data); }
        public static string ToBase64String(byte[] data) { return Convert.ToBase64String(data); }
        public static byte[] DecodeBase64(string text) { return Convert.FromBase64String(text); }
        public static byte[] FromBase64(string text) { return Convert.FromBase64String(text); }
        public static string ToBase64Url(byte[] data) { return ByteArrayHelper.ToBase64Url(data); }
        public static bool IsBase64(byte[] data) { return ByteArrayHelper.IsBase64(data); }
        public static byte[] FromHex(string hex) { return ByteArrayHelper.HexToBytes(hex); }
        public static string UrlDecode(string text) { return ByteArrayHelper.UrlDecode(text); }

        /// <summary>Lower-case hexadecimal text of the bytes.</summary>
        public static string ToLowerHex(byte[] data) { return Encoding.ASCII.GetString(ByteArrayHelper.ToHexBytes(data, true)); }
        public static string ToHex(byte[] data) { return Encoding.ASCII.GetString(ByteArrayHelper.ToHexBytes(data, true)); }
        public static string ToHex(int value) { return value.ToString("X", CultureInfo.InvariantCulture); }
        public static string ToHexString(int value) { return value.ToString("X", CultureInfo.InvariantCulture); }
        public static string ToHex(long value, int digits) { return ByteArrayHelper.HexDigits(value, digits); }
        public static string HexDigits(long value, int digits) { return ByteArrayHelper.HexDigits(value, digits); }
        public static string IntToText(int value) { return value.ToString(CultureInfo.InvariantCulture); }
        public static string FormatInt(int value) { return value.ToString(CultureInfo.InvariantCulture); }

        public static int ToInt32(string text) { return int.Parse(text.Trim(), CultureInfo.InvariantCulture); }
        public static long ParseLong(string text) { return long.Parse(text.Trim(), CultureInfo.InvariantCulture); }
        public static ulong ParseUnsignedLong(string text) { return ulong.Parse(text.Trim(), CultureInfo.InvariantCulture); }

        public static string NewGuid() { return ByteArrayHelper.NewId(); }

        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public static long UnixSeconds() { return ByteArrayHelper.UnixSeconds(); }

        // Fixed-width integers: big-endian (ToBigEndian, ToBigEndianBytes, Int32ToBigEndian, IntToBytes(int), PutNumber, WriteLong,
        // GetNumber, ReadBigEndianInt, ReadInt32BigEndian, ReadInt64BigEndian, ReadNumber) and little-endian (ToLittleEndian, IntToBytes(int, int), PutNumberReversed,
        // WriteInt, CopyLong, GetNumberReversed, ReadInteger, ReadLittleEndian).
        public static byte[] ToBigEndian(long value, int length) { return ByteArrayHelper.BigEndianBytes(value, length); }
        public static byte[] ToBigEndianBytes(long value, int length) { return ByteArrayHelper.BigEndianBytes(value, length); }
        public static byte[] Int32ToBigEndian(int value) { return ByteArrayHelper.BigEndianBytes(value, 4); }
        public static byte[] IntToBytes(int value) { return ByteArrayHelper.BigEndianBytes(value, 4); }
        public static byte[] ToLittleEndian(long value, int length) { return ByteArrayHelper.LittleEndianBytes(value, length); }
        public static byte[] IntToBytes(int value, int length) { return ByteArrayHelper.LittleEndianBytes(value, length); }
        public static void PutNumber(long value, byte[] target, int offset, int length) { ByteArrayHelper.PutBigEndian(value, target, offset, length); }
        public static void WriteLong(long value, byte[] target, int offset, int length) { ByteArrayHelper.PutBigEndian(value, target, offset, length); }
        public static void PutNumberReversed(long value, byte[] target, int offset, int length) { ByteArrayHelper.PutLittleEndian(value, target, offset, length); }
        public static void WriteInt(long value, byte[] target, int offset, int length) { ByteArrayHelper.PutLittleEndian(value, target, offset, length); }
        public static void CopyLong(long value, byte[] target, int offset, int length) { ByteArrayHelper.PutLittleEndian(value, target, offset, length); }
        public static long GetNumber(byte[] data, int offset, int length) { return ByteArrayHelper.ReadNumber(data, offset, length, true); }
        public static int ReadBigEndianInt(byte[] data, int offset, int length) { return (int)ByteArrayHelper.ReadNumber(data, offset, length, true); }
        public static int ReadInt32BigEndian(byte[] data, int offset, int length) { return (int)ByteArrayHelper.ReadNumber(data, offset, length, true); }
        public static long ReadInt64BigEndian(byte[] data, int offset, int length) { return ByteArrayHelper.ReadNumber(data, offset, length, true); }
        public static long ReadNumber(byte[] data, int offset, int length, bool bigEndian) { return ByteArrayHelper.ReadNumber(data, offset, length, bigEndian); }
        public static long GetNumberReversed(byte[] data, int offset, int length) { return ByteArrayHelper.ReadNumber(data, offset, length, false); }
        public static long ReadInteger(byte[] data, int offset, int length) { return ByteArrayHelper.ReadNumber(data, offset, length, false); }
        public static long ReadLittleEndian(byte[] data, int offset, int length) { return ByteArrayHelper.ReadNumber(data, offset, length, false); }

        public static byte[] FromBase64Text(string base64) { return ByteArrayHelper.DecodeFormat(1, ByteArrayHelper.Utf8Bytes(base64)); }
        public static byte[] DecodeFormat(int format, byte[] data) { return ByteArrayHelper.DecodeFormat(format, data); }
        public static byte[] EncodeAs(int format, byte[] data) { return ByteArrayHelper.EncodeAs(format, data); }
        public static string EncodeInFormat(int format, string text) { return ByteArrayHelper.Encode(format, text); }
        public static byte[] DecodeBase64Url(string base64Url) { return ByteArrayHelper.FromBase64Url(base64Url); }
        public static byte[] Encode(int format, byte[] data, int offset, int count) { return ByteArrayHelper.Transcode(format, data, offset, count, true); }
        public static byte[] EncodeBytes(int format, byte[] data, bool upperCase) { return ByteArrayHelper.EncodeFormat(format, data, upperCase); }
        public static byte[] EncodeBytes(int format, byte[] data, int offset, int count, bool upperCase) { return ByteArrayHelper.EncodeFormat(format, ByteArrayHelper.CopyBytes(data, offset, count), upperCase); }
        public static string FormatLogText(byte[] data) { return ByteArrayHelper.ToRawString(data); }
        public static byte[] DecodePemOrBase64(byte[] data, string label) { return ByteArrayHelper.PemOrBase64(data, label); }
        public static bool IsBinary(byte[] data) { return ByteArrayHelper.IsBinary(data); }
        public static bool IsPrintable(byte[] data) { return ByteArrayHelper.IsPrintable(data); }
        public static int ReadInt32(byte[] data) { return ByteArrayHelper.ReadInt32(data); }
        public static int ParseHex(string hex) { return ByteArrayHelper.ParseHex(hex); }
        public static string RawText(byte[] data) { return ByteArrayHelper.RawText(data); }
        public static string TextFromUtf8(byte[] data) { return ByteArrayHelper.Utf8Text(data); }
        public static bool IsUnsignedForm(byte[] data) { return ByteArrayHelper.IsUnsignedForm(data); }
        public static byte[] PrependZeros(int count, byte[] data) { return ByteArrayHelper.PrependZeros(count, data); }
        public static byte[] FormatPem(byte[] der, string label, int dashes, int lineLength, string headers) { return ByteArrayHelper.FormatPem(der, label, dashes, lineLength, headers); }
    }
}
