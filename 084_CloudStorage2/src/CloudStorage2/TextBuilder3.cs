using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Mutable text value of the engine: set, append, search and cut in place, read back as a string.
	/// Bytes are taken and given as Latin-1 (one char per byte), formats use %s / %d placeholders.
	/// </summary>
	internal partial class TextBuilder3
	{
		private StringBuilder text = new StringBuilder();

		public TextBuilder3()
		{
		}

		// reading
		public string AsString() { return text.ToString(); }
		public override string ToString() { return text.ToString(); }
		public string toString() { return text.ToString(); }
		public string Get() { return text.ToString(); }
		public string GetText() { return text.ToString(); }
		public string GetString() { return text.ToString(); }
		public string GetValue() { return text.ToString(); }
		public string Value() { return text.ToString(); }
		public string ToText() { return text.ToString(); }
		public string AsText() { return text.ToString(); }
		public int CharCount() { return text.Length; }
		public int Length() { return text.Length; }
		public int GetLength() { return text.Length; }
		public char CharAtIndex(int index) { return text[index]; }
		public char CharAt(int index) { return text[index]; }
		public string TextFrom(int start) { return start >= text.Length ? "" : text.ToString(start, text.Length - start); }
		public string Substring(int start) { return TextFrom(start); }
		public byte[] ToByteArray() { return ToBytes(text.ToString()); }
		public long ParseLong() { return ToLong(); }
		public long ToLong() { long v; return long.TryParse(text.ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public long ToInt64() { return ToLong(); }
		public int ParseInt() { return ToInt(); }
		public int ToInt() { return (int)ToLong(); }

		// setting
		public void SetTo(string value) { text.Length = 0; text.Append(value); }
		public void SetTo(byte[] value) { SetTo(FromBytes(value, value == null ? 0 : value.Length)); }
		public void Set(string value) { SetTo(value); }
		public void SetText(string value) { SetTo(value); }
		public void SetText(bool value) { SetTo(value ? "true" : "false"); }
		public void SetValue(string value) { SetTo(value); }
		public void Assign(string value) { SetTo(value); }
		public void assign(string value) { SetTo(value); }
		public void CopyFrom(string value) { SetTo(value); }
		public void SetFrom(TextBuilder3 other) { SetTo(other == null ? null : other.AsString()); }
		public void SetFrom(string value) { SetTo(value); }
		public void SetToBytes(byte[] value) { SetTo(value); }
		public void SetToNumber(long value) { SetTo(value.ToString(CultureInfo.InvariantCulture)); }
		public void SetToStart(string value, int length) { SetTo(value == null ? null : value.Substring(0, Math.Min(length, value.Length))); }
		public void SetFormatted(string format, params object[] args) { SetTo(FormatPrintf(format, args)); }
		public void Format(string format, params object[] args) { SetFormatted(format, args); }
		public void SetFormat(string format, params object[] args) { SetFormatted(format, args); }
		public void Reset() { text.Length = 0; }
		public void Clear() { text.Length = 0; }
		public void clear() { text.Length = 0; }

		// appending
		public void Add(string value) { text.Append(value); }
		public void AddUpTo(string value, int length) { Add(value, length); }
		public void Add(string value, int length) { if (value != null) text.Append(value, 0, Math.Min(length, value.Length)); }
		public void Add(byte[] value, int length) { text.Append(FromBytes(value, length)); }
		public int Append(string value) { text.Append(value); return text.Length; }
		public void Append(char value) { text.Append(value); }
		public void Append(byte[] value) { text.Append(FromBytes(value, value == null ? 0 : value.Length)); }
		public void append(string value) { text.Append(value); }
		public void append(long value) { text.Append(value.ToString(CultureInfo.InvariantCulture)); }
		public void AppendText(string value) { text.Append(value); }
		public void AppendRaw(string value) { text.Append(value); }
		public void AppendCharacter(char value) { text.Append(value); }
		public void AppendUpTo(string value, int length) { Add(value, length); }
		public void AppendChar(char value) { text.Append(value); }
		public void AppendInteger(int value) { text.Append(value.ToString(CultureInfo.InvariantCulture)); }
		public void AppendInt(int value) { AppendInteger(value); }
		public void AppendLongValue(long value) { text.Append(value.ToString(CultureInfo.InvariantCulture)); }
		public void AppendNumber(long value) { AppendLongValue(value); }
		public void AddBytes(byte[] value, int length) { text.Append(FromBytes(value, length)); }
		public void AppendHex(byte[] value) { if (value != null) foreach (byte x in value) text.Append(x.ToString("x2")); }
		public void AddHex(byte[] value) { AppendHex(value); }
		public void AddFormatted(string format, params object[] args) { text.Append(FormatText(format, args)); }
		public void AppendFormat(string format, params object[] args) { AddFormatted(format, args); }
		public void AppendFormatted(string format, params object[] args) { AddFormatted(format, args); }
		public void AddUrlEncoded(string value) { text.Append(UrlEncode(value)); }
		public void AppendEncoded(string value) { AddUrlEncoded(value); }
		public void AppendUrlEncoded(string value) { AddUrlEncoded(value); }
		public void AppendEscaped(string value) { text.Append(XmlEscape(value)); }

		// comparing and searching
		public bool EqualsNoCase(string value) { return string.Equals(text.ToString(), value, StringComparison.OrdinalIgnoreCase); }
		public bool EqualsIgnoreCase(string value) { return EqualsNoCase(value); }
		public bool EqualsExactly(string value) { return string.Equals(text.ToString(), value, StringComparison.Ordinal); }
		public bool EqualsText(string value) { return EqualsExactly(value); }
		public bool IsEqual(string value) { return EqualsExactly(value); }
		public bool Matches(string value) { return EqualsNoCase(value); }
		public bool StartsWithIgnoreCase(string prefix) { return prefix != null && text.ToString().StartsWith(prefix, StringComparison.OrdinalIgnoreCase); }
		public bool StartsWith(string prefix) { return StartsWithIgnoreCase(prefix); }
		public bool HasSuffix(string suffix) { return suffix != null && text.ToString().EndsWith(suffix, StringComparison.Ordinal); }
		public bool EndsWith(string suffix) { return HasSuffix(suffix); }
		public bool ContainsIgnoreCase(string value) { return value != null && text.ToString().IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0; }
		public bool Contains(string value) { return ContainsIgnoreCase(value); }
		public int IndexOfChar(char value) { return text.ToString().IndexOf(value); }
		public int IndexOf(char value) { return IndexOfChar(value); }
		public int IndexOf(string value, int start) { return text.ToString().IndexOf(value, start, StringComparison.Ordinal); }
		public int IndexOfText(string value) { return text.ToString().IndexOf(value, StringComparison.Ordinal); }
		public int LastIndexOfChar(char value) { return text.ToString().LastIndexOf(value); }
		public int LastIndexOf(char value) { return LastIndexOfChar(value); }
		public int lastIndexOf(char value) { return LastIndexOfChar(value); }
		public int LastIndexOfText(string value) { return text.ToString().LastIndexOf(value, StringComparison.Ordinal); }
		public int LastIndexOf(string value) { return LastIndexOfText(value); }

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
		public void SetSubstring(int begin, int end) { KeepRange(begin, end); }
		/// <summary>Drops the first count chars.</summary>
		public void DropStart(int count) { text.Remove(0, Math.Min(Math.Max(count, 0), text.Length)); }
		public void DropFirst(int count) { DropStart(count); }
		public void KeepFrom(int start) { DropStart(start); }
		public void RemoveFirst(int count) { DropStart(count); }
		public void RemovePrefix(int count) { DropStart(count); }
		public void RemoveStart(int count) { DropStart(count); }
		/// <summary>Appends the fill char count times.</summary>
		public void AppendRepeated(int count, char fill) { if (count > 0) text.Append(fill, count); }
		/// <summary>Cuts the text to the given length.</summary>
		public void Truncate(int length) { if (length >= 0 && length < text.Length) text.Length = length; }
		public void Remove(int length) { Truncate(length); }
		public void setPos(int begin, int end) { KeepRange(begin, end); }
		public void ReplaceAll(string oldValue, string newValue) { if (!string.IsNullOrEmpty(oldValue)) SetTo(text.ToString().Replace(oldValue, newValue ?? "")); }
		public void Replace(string oldValue, string newValue) { ReplaceAll(oldValue, newValue); }
		/// <summary>Lower-cases the text, for comparisons that ignore case.</summary>
		public void LowerCase() { SetTo(text.ToString().ToLowerInvariant()); }
		public void TrimWhiteSpace() { SetTo(text.ToString().Trim()); }
		public void TrimSpaces() { TrimWhiteSpace(); }
		public void Strip() { TrimWhiteSpace(); }
		public void TrimBoth() { TrimWhiteSpace(); }
		public void Trim() { TrimWhiteSpace(); }
		public void Normalize() { TrimWhiteSpace(); }
		/// <summary>Strips the char from both ends.</summary>
		public void TrimChar(char value) { SetTo(text.ToString().Trim(value)); }
		/// <summary>URL-decodes the text in place.</summary>
		public void Decode() { SetTo(Uri.UnescapeDataString(text.ToString().Replace('+', ' '))); }

		/// <summary>printf-style text; %lld and %ld are read as %d.</summary>
		internal static string FormatPrintf(string format, params object[] args) { return FormatText(format == null ? null : format.Replace("%lld", "%d").Replace("%ld", "%d"), args); }
		internal static int CompareIgnoreCase(string first, string second) { return string.Compare(first, second, StringComparison.OrdinalIgnoreCase); }
		internal static int CompareExact(string first, string second) { return string.CompareOrdinal(first, second); }

		internal static string FormatText(string format, object[] args)
		{
			if (format == null) return "";
			StringBuilder sb = new StringBuilder();
			int next = 0;
			for (int i = 0; i < format.Length; i++)
			{
				char c = format[i];
				if (c == '%' && i + 1 < format.Length)
				{
					char k = format[i + 1];
					if (k == '%') { sb.Append('%'); i++; continue; }
					if (k == 's' || k == 'd' || k == 'i' || k == 'u' || k == 'x')
					{
						object arg = args != null && next < args.Length ? args[next++] : null;
						if (k == 'x' && arg is IConvertible) sb.Append(Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString("x"));
						else sb.Append(Convert.ToString(arg, CultureInfo.InvariantCulture));
						i++;
						continue;
					}
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		internal static string UrlEncode(string value)
		{
			return value == null ? "" : UrlEncode(Encoding.UTF8.GetBytes(value));
		}

		/// <summary>The bytes percent-encoded: all but letters, digits and "-_.~" as %XX.</summary>
		internal static string UrlEncode(byte[] value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in value)
			{
				char c = (char)b;
				if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~') sb.Append(c);
				else sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		internal static string XmlEscape(string value)
		{
			if (value == null) return "";
			return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		internal static byte[] ToBytes(string value)
		{
			byte[] result = new byte[value.Length];
			for (int i = 0; i < value.Length; i++) result[i] = (byte)value[i];
			return result;
		}

		internal static string FromBytes(byte[] value, int length)
		{
			if (value == null) return "";
			length = Math.Min(length, value.Length);
			char[] chars = new char[length];
			for (int i = 0; i < length; i++) chars[i] = (char)value[i];
			return new string(chars);
		}
	}
}
