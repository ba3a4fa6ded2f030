using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Mutable text value of the engine's older generation: set, append, search and cut in place.
	/// Bytes are taken and given as Latin-1 (one char per byte), formats use %s / %d / %lld placeholders.
	/// </summary>
	internal partial class TextBuffer
	{
		private StringBuilder text = new StringBuilder();

		public TextBuffer()
		{
		}

		// reading
		public string AsString() { return text.ToString(); }
		public override string ToString() { return text.ToString(); }
		public string Text() { return text.ToString(); }
		public string GetText() { return text.ToString(); }
		public int CharCount() { return text.Length; }
		public int Length() { return text.Length; }
		public int GetLength() { return text.Length; }
		public char CharAtIndex(int index) { return text[index]; }
		public char CharAt(int index) { return text[index]; }
		public string TextFrom(int start) { return start >= text.Length ? "" : text.ToString(start, text.Length - start); }
		public string lO() { return text.ToString(); }
		public string Substring(int start) { return TextFrom(start); }
		public string SubstringFrom(int start) { return TextFrom(start); }
		public byte[] ToByteArray() { return TextBuilder3.ToBytes(text.ToString()); }
		public byte[] GetBytes() { return ToByteArray(); }
		public long ParseLong() { return ToLong(); }
		public long ToLong() { long v; return long.TryParse(text.ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public int ParseInt() { return (int)ToLong(); }
		public int ToInt() { return (int)ToLong(); }

		// setting
		public void SetTo(string value) { text.Length = 0; text.Append(value); }
		public void Set(string value) { SetTo(value); }
		public void SetText(string value) { SetTo(value); }
		public void SetFrom(TextBuffer other) { SetTo(other == null ? null : other.AsString()); }
		public void CopyFrom(TextBuffer other) { SetFrom(other); }
		public void SetToBytes(byte[] value) { SetTo(TextBuilder3.FromBytes(value, value == null ? 0 : value.Length)); }
		public void l(byte[] value) { SetToBytes(value); }
		public void SetBytes(byte[] value) { SetToBytes(value); }
		public void AppendInteger(int value) { text.Append(value.ToString(CultureInfo.InvariantCulture)); }
		public void SetToNumber(long value) { SetTo(value.ToString(CultureInfo.InvariantCulture)); }
		public void SetToStart(string value, int length) { SetTo(value == null ? null : value.Substring(0, Math.Min(length, value.Length))); }
		/// <summary>Appends the base64 text of the first length chars taken as bytes (Latin-1).</summary>
		public void AppendBase64(string value, int length) { text.Append(Convert.ToBase64String(TextBuilder3.ToBytes(value.Substring(0, Math.Min(length, value.Length))))); }
		public void SetFormatted(string format, params object[] args) { SetTo(FormatText(format, args)); }
		public void Format(string format, params object[] args) { SetFormatted(format, args); }
		public void Reset() { text.Length = 0; }
		public void Clear() { text.Length = 0; }
		/// <summary>Appends value, percent-encoding every char whose entry in the table (from char 32 on) is not set.</summary>
		public void Q(string value, bool[] unreserved, string prefix)
		{
			StringBuilder sb = new StringBuilder(prefix);
			foreach (byte b in Encoding.UTF8.GetBytes(value ?? ""))
			{
				if (b >= 32 && b - 32 < unreserved.Length && unreserved[b - 32]) sb.Append((char)b);
				else sb.Append('%').Append(b.ToString("X2"));
			}
			text.Append(sb);
		}

		// appending
		public int AppendText(string value) { text.Append(value); return text.Length; }
		public void Append(string value) { text.Append(value); }
		public void Append(byte[] value) { AddBytes(value, value == null ? 0 : value.Length); }
		public void AppendBytes(byte[] value) { Append(value); }
		public void AppendUpTo(string value, int length) { if (value != null) text.Append(value, 0, Math.Min(length, value.Length)); }
		public void AppendCharacter(char value) { text.Append(value); }
		public void AppendChar(char value) { text.Append(value); }
		public void AppendRepeated(int count, char fill) { if (count > 0) text.Append(fill, count); }
		public void AppendLongValue(long value) { text.Append(value.ToString(CultureInfo.InvariantCulture)); }
		public void f(long value) { AppendLongValue(value); }
		public void AppendLong(long value) { AppendLongValue(value); }
		public void AppendNumber(long value) { AppendLongValue(value); }
		public void AddBytes(byte[] value, int length) { text.Append(TextBuilder3.FromBytes(value, length)); }
		public void P(byte[] value, int length) { AddBytes(value, length); }
		public void AppendHex(byte[] value) { if (value != null) foreach (byte x in value) text.Append(x.ToString("x2")); }
		public void AppendFormatted(string format, params object[] args) { text.Append(FormatText(format, args)); }
		public void AppendFormat(string format, params object[] args) { AppendFormatted(format, args); }
		public void AppendUrlEncoded(string value) { text.Append(TextBuilder3.UrlEncode(value)); }
		public void AppendEncoded(string value) { AppendUrlEncoded(value); }

		// comparing and searching
		public bool EqualsIgnoreCase(string value) { return string.Equals(text.ToString(), value, StringComparison.OrdinalIgnoreCase); }
		public bool Matches(string value) { return EqualsIgnoreCase(value); }
		public bool EqualsExactly(string value) { return string.Equals(text.ToString(), value, StringComparison.Ordinal); }
		public bool StartsWithIgnoreCase(string prefix) { return prefix != null && text.ToString().StartsWith(prefix, StringComparison.OrdinalIgnoreCase); }
		public bool StartsWith(string prefix) { return StartsWithIgnoreCase(prefix); }
		public bool HasSuffix(string suffix) { return suffix != null && text.ToString().EndsWith(suffix, StringComparison.Ordinal); }
		public bool EndsWith(string suffix) { return HasSuffix(suffix); }
		public bool ContainsIgnoreCase(string value) { return value != null && text.ToString().IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0; }
		public bool Contains(string value) { return ContainsIgnoreCase(value); }
		public int IndexOfChar(char value) { return text.ToString().IndexOf(value); }
		public int IndexOf(char value) { return IndexOfChar(value); }
		public int IndexOfText(string value) { return text.ToString().IndexOf(value, StringComparison.Ordinal); }
		public int IndexOf(string value) { return IndexOfText(value); }
		public int IndexOf(string value, int start) { return text.ToString().IndexOf(value, start, StringComparison.Ordinal); }
		public int LastIndexOfChar(char value) { return text.ToString().LastIndexOf(value); }
		public int LastIndexOf(string value) { return text.ToString().LastIndexOf(value, StringComparison.Ordinal); }

		// cutting
		/// <summary>Keeps the chars from begin up to, not including, end.</summary>
		public void KeepRange(int begin, int end)
		{
			if (begin < 0) begin = 0;
			if (end > text.Length) end = text.Length;
			if (end < begin) end = begin;
			SetTo(text.ToString(begin, end - begin));
		}
		public void Slice(int begin, int end) { KeepRange(begin, end); }
		public void Cut(int begin, int end) { KeepRange(begin, end); }
		public void Crop(int begin, int end) { KeepRange(begin, end); }
		/// <summary>Drops the first count chars.</summary>
		public void DropStart(int count) { text.Remove(0, Math.Min(Math.Max(count, 0), text.Length)); }
		public void DropFirst(int count) { DropStart(count); }
		public void RemoveStart(int count) { DropStart(count); }
		/// <summary>Cuts the text to the given length.</summary>
		public void SetLength(int length) { if (length >= 0 && length < text.Length) text.Length = length; }
		public void ReplaceAll(string oldValue, string newValue) { if (!string.IsNullOrEmpty(oldValue)) SetTo(text.ToString().Replace(oldValue, newValue ?? "")); }
		public void Replace(string oldValue, string newValue) { ReplaceAll(oldValue, newValue); }
		public void TrimWhiteSpace() { SetTo(text.ToString().Trim()); }
		public void TrimSpaces() { TrimWhiteSpace(); }
		public void Strip() { TrimWhiteSpace(); }
		public void Trim() { TrimWhiteSpace(); }
		public void TrimEnd(char value) { SetTo(text.ToString().TrimEnd(value)); }
		/// <summary>Strips the char from both ends.</summary>
		public void TrimChar(char value) { SetTo(text.ToString().Trim(value)); }
		public void ToLowerCase() { SetTo(text.ToString().ToLowerInvariant()); }
		/// <summary>URL-decodes the text in place.</summary>
		public void UrlDecode() { SetTo(Uri.UnescapeDataString(text.ToString().Replace('+', ' '))); }

		internal static int CompareIgnoreCase(string first, string second) { return string.Compare(first, second, StringComparison.OrdinalIgnoreCase); }
		internal static int CompareExact(string first, string second) { return string.CompareOrdinal(first, second); }

		private static string FormatText(string format, object[] args)
		{
			return TextBuilder3.FormatText(format == null ? null : format.Replace("%lld", "%d").Replace("%ld", "%d"), args);
		}
	}
}
