/*
 * Parses and writes header blocks of 'Name: value' lines separated by CRLF, held as OptionPair
 * entries in an ObjectList2. ParseHeaders joins folded continuation lines and splits each logical
 * line at its first colon outside double quotes. A value with no name is appended to the previous
 * header. Serialize writes the list back as name, colon, space, value and CRLF, and the other
 * helpers look headers up by name, split a single line or remove folding.
 */
using System;

using CloudStorage2;

namespace CloudStorage2
{
	internal sealed class HeaderParser
	{
		private string rawText = "";
		private ObjectList2 headerList = new ObjectList2();

		internal HeaderParser()
		{
		}

		internal static string GetName(string str)
		{
			// Null, empty or a line starting with space or tab has no name, so "" is returned;
			// without a colon the whole line is the name.
			if ((object)str == null || str.Length == 0 || IsWhitespace(str[0]))
				return "";
			int index = str.IndexOf(':');
			if (index == -1)
			{
				index = str.Length;
			}
			return StringUtil.Slice(str, 0, index);
		}

		internal static string GetValue(string str)
		{
			if ((object)str == null || str.Length == 0 || IsWhitespace(str[0]))
				return StringUtil.TextFrom(str, 0);

			// ': ' is tried first so its space is skipped: 'Subject: hi' gives 'hi', while 'X:y'
			// falls back to the plain colon and gives 'y'.
			int index = str.IndexOf(": ", StringComparison.Ordinal);
			if (index != -1)
				return StringUtil.TextFrom(str, index + 2);

			index = str.IndexOf(':');
			if (index == -1)
				return "";
			return StringUtil.TextFrom(str, index + 1);
		}

		private static bool IsWhitespace(char c)
		{
			return c == ' ' || c == '\t';
		}

		public static void ParseInto(ObjectList2 headers, string data)
		{
			ParseHeaders(headers, data, null);
		}

		public static void ParseHeaders(ObjectList2 headers, string data, string[] errors)
		{
			int i;
			string text;
			headers.Clear();
			if ((object)data == null || data.Length == 0)
				return;
			for (i = 0; i < data.Length; )
			{
				text = "";
				while (i < data.Length)
				{
					// A line followed by one starting with space or tab is folded, so 'A: 1\r\n b'
					// becomes one text with the CRLF kept inside it.
					int j = data.IndexOf("\r\n", i, StringComparison.Ordinal);
					if (j == -1)
					{
						int start = i;
						i = data.Length;
						text += StringUtil.TextFrom(data, start);
						break;
					}
					text += StringUtil.Slice(data, i, j);
					i = j + 2;
					if (i == data.Length || (data[i] != ' ' && data[i] != '\t'))
						break;
					text += "\r\n";
				}
				// Blank lines yield no text and are skipped; i has already moved past them.
				if (text.Length == 0)
					continue;

				int num = 0;
				bool flag = false;
				for (; num < text.Length; num++)
				{
					char ch = text[num];
					// A colon inside double quotes stays part of the name, so the split happens at
					// the first unquoted colon.
					if (ch == '"')
						flag = !flag;
					if (ch == ':' && !flag)
					{
						break;
					}
				}

				if (num >= text.Length)
				{
					// A line with no usable colon is dropped; only the message for the latest such
					// line stays in errors[0].
					if (errors != null) errors[0] = "Invalid header line '" + text + "'.";
				}
				else
				{
					string name = StringUtil.Slice(text, 0, num++);
					name = name.Trim();
					while (num < text.Length && IsWhitespace(text[num]))
					{
						num++;
					}

					string value = StringUtil.TextFrom(text, num);

					// Trim only clears the ends, so a folded value keeps its inner CRLF and
					// indentation, as in '1\r\n b'.
					value = value.Trim();

					// A nameless entry adds its value to the header taken from HeaderAccess.Last on
					// the list.
					if (name.Length == 0)
						((OptionPair)HeaderAccess.Last(headers)).AppendValue(value);
					else
						headers.Add(new OptionPair(name, value));
				}
			}
		}

		public static string Serialize(ObjectList2 headers)
		{
			string text = "";
			for (int i = 0; i < headers.Count; i++)
			{
				OptionPair header = (OptionPair)headers[i];
				if (header.GetName().Length > 0)
				{
					text = text + header.GetName() + ":";
				}
				// A nameless entry comes out as space, value and CRLF, so after another header it
				// parses back as part of that header's value.
				text = text + " " + header.GetValue() + "\r\n";
			}
			return text;
		}

		public static bool HasHeader(ObjectList2 headers, string name)
		{
			for (int i = 0; i < headers.Count; i++)
			{
				OptionPair header = (OptionPair)headers[i];
				if (header.MatchesName(name))
				{
					return true;
				}
			}
			return false;
		}

		public static OptionPair FindHeader(ObjectList2 headers, string name)
		{
			OptionPair header = null;
			if (headers == null)
			{
				return null;
			}
			// The first entry whose name matches is returned; a null list or no match gives null.
			for (int i = 0; i < headers.Count; i++)
			{
				header = (OptionPair)headers[i];
				if (header.MatchesName(name))
				{
					return header;
				}
			}
			return null;
		}

		public static string Unfold(string str)
		{
			string text = "";
			int i = 0;
			while (i < str.Length)
			{
				int j = str.IndexOf("\r\n", i, StringComparison.Ordinal);
				if (j < 0)
				{
					text += StringUtil.TextFrom(str, i);
					i = str.Length;
					continue;
				}
				text += StringUtil.Slice(str, i, j);
				i = j + 2;
				// A CRLF is dropped when a space or tab follows it and kept otherwise: 'a\r\n
				// b\r\nc' becomes 'a b\r\nc', and a trailing CRLF is dropped.
				if (i < str.Length && !IsWhitespace(str[i]))
				{
					text += "\r\n";
				}
			}
			return text;
		}
	}
}
