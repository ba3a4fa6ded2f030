/*
 * Parses parameter strings such as `a=1; b="x;y"` into a list of key/value entries and looks up
 * values by key without regard to case. Parse runs a two-state scan: it reads a key up to '=',
 * then reads a value up to the separator outside quotes, and Slice trims each piece and removes
 * its quotes. If any key ends in "*" or contains "*0", MergeContinuations groups the parts that
 * share a base name, orders them, and decodes the joined text as a percent-encoded value with an
 * optional charset'language' prefix.
 */
using System;

namespace CloudStorage2
{
	internal sealed class KeyValueEntry
	{
		private string key = "";

		private string value = "";

		public KeyValueEntry(string key, string value)
		{
			this.key = key;
			this.value = value;
		}

		public string GetKey()
		{
			return this.key;
		}

		public string GetValue()
		{
			return this.value;
		}

		public bool MatchesKey(string key)
		{
			return StringUtil.EqualsNoCase(key, this.key);
		}

		public override string ToString()
		{
			return this.key + "=\"" + this.value + "\"";
		}

		/// <summary>
		/// Trims whitespace first, then removes at most one leading and one trailing quote, so `
		/// "abc" ` becomes abc.
		/// </summary>
		private static string Slice(char[] chars, int start, int end, bool trim, bool unquote)
		{
			if (trim)
			{
				while (start < end && char.IsWhiteSpace(chars[start]))
				{
					start++;
				}
				while (end > start && char.IsWhiteSpace(chars[end - 1]))
				{
					end--;
				}
			}
			if (unquote)
			{
				if (start < end && chars[start] == '"')
				{
					start++;
				}
				if (start < end && chars[end - 1] == '"')
				{
					end--;
				}
			}
			return new string(chars, start, end - start);
		}

		public static ObjectList2 Parse(string text)
		{
			return KeyValueEntry.Parse(text, ';');
		}

		public static ObjectList2 Parse(string text, char separator)
		{
			ObjectList2 list = new ObjectList2();
			bool hasContinuations = false;
			// State 0 reads a key and state 1 reads a value.
			int state = 0;
			int index = 0;
			string key = "";
			string value = "";
			bool inQuotes = false;
			char[] chars = new char[0];
			if (text != null && text.Length > 0)
			{
				chars = text.ToCharArray();
			}
			int start = index = 0;
			while (index < chars.Length)
			{
				char ch = chars[index];
				switch (state)
				{
				case 0:
					// A key ends only at '=', and a ';' here starts the next key. A segment with
					// no '=', such as "flag;", is dropped.
					if (ch == ';')
					{
						start = index + 1;
					}
					else
					{
						if (ch == '=')
						{
							key = KeyValueEntry.Slice(chars, start, index, true, false);
							start = index + 1;
							state = 1;
							// For example, "title*" or "title*0" marks the list for continuation
							// merging.
							if (key.EndsWith("*", StringComparison.Ordinal) || key.Contains("*0"))
							{
								hasContinuations = true;
							}
						}
					}
					break;
				case 1:
					// Quotes toggle a flag so that a separator inside quotes stays part of the
					// value. For example, a="x;y";b=1 gives a = x;y.
					if (ch == '"')
					{
						inQuotes = !inQuotes;
					}
					else
					{
						if (ch == separator && !inQuotes)
						{
							value = KeyValueEntry.Slice(chars, start, index, true, true);
							list.Add(new KeyValueEntry(key, value));
							start = index + 1;
							state = 0;
						}
					}
					break;
				}
				index++;
			}
			// Stores the last value when the text ends without a separator. A trailing key with no
			// '=' is discarded.
			if (state == 1)
			{
				value = KeyValueEntry.Slice(chars, start, index, true, true);
				list.Add(new KeyValueEntry(key, value));
			}
			if (hasContinuations)
			{
				list = KeyValueEntry.MergeContinuations(list);
			}
			return list;
		}

		/// <summary>
		/// Plain keys pass through in order. For a starred key, every remaining entry with the same
		/// base name, starred or not, is pulled into one group, and the merged entry takes the
		/// place of the group's first entry.
		/// </summary>
		private static ObjectList2 MergeContinuations(ObjectList2 entries)
		{
			ObjectList2 result = new ObjectList2();
			while (entries.Count > 0)
			{
				KeyValueEntry entry = (KeyValueEntry)entries[0];
				if (!entry.key.Contains("*"))
				{
					result.Add(entry);
					entries.RemoveAt(0);
				}
				else
				{
					string baseName = KeyValueEntry.GetBaseName(entry.key);
					ObjectList2 parts = new ObjectList2();
					int i = 0;
					int count = entries.Count;
					while (i < count)
					{
						string partKey = ((KeyValueEntry)entries[i]).key;
						if (baseName.Equals(KeyValueEntry.GetBaseName(partKey)))
						{
							parts.Add(entries[i]);
							// After a removal, i is stepped back so the entry that moved into this
							// slot is checked too.
							entries.RemoveAt(i);
							count--;
							i--;
						}
						i++;
					}
					// Parts are ordered by their number, so "*2" sorts before "*10".
					KeyValueEntry.SortByKey(parts);
					string merged = KeyValueEntry.DecodeExtendedValue(parts);
					result.Add(new KeyValueEntry(baseName, merged));
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the text before the first '*'. A key with no star, or one that starts with '*',
		/// is returned unchanged.
		/// </summary>
		private static string GetBaseName(string key)
		{
			int star = key.IndexOf('*');
			if (star > 0)
			{
				key = StringUtil.Slice(key, 0, star);
			}
			return key;
		}

		private static void SortByKey(ObjectList2 entries)
		{
			for (int i = 0; i < entries.Count - 1; i++)
			{
				for (int j = i + 1; j < entries.Count; j++)
				{
					string first = ((KeyValueEntry)entries[i]).GetKey().TrimEnd('*');
					string second = ((KeyValueEntry)entries[j]).GetKey().TrimEnd('*');
					// The trailing '*' is removed before comparing. Keys are ordered by length
					// first and then ordinally, so "title*1*" and "title*0" become "title*1" and
					// "title*0" and sort with *0 first.
					if (first.Length != second.Length ? first.Length > second.Length : string.Compare(first, second, StringComparison.Ordinal) > 0)
					{
						object temp = entries[i];
						entries.SetAt(entries[j], i);
						entries.SetAt(temp, j);
					}
				}
			}
		}

		/// <summary>
		/// Joins the parts in order. A prefix before two quotes sets the charset, for example
		/// "utf-8''a%20b" gives charset utf-8 and text a%20b, which decodes to "a b". With no
		/// prefix, or an empty charset, utf-8 is used.
		/// </summary>
		private static string DecodeExtendedValue(ObjectList2 parts)
		{
			string text = "";
			string charset = "utf-8";
			string language = "";
			for (int i = 0; i < parts.Count; i++)
			{
				text += ((KeyValueEntry)parts[i]).GetValue();
			}
			int firstQuote = text.IndexOf('\'', 0);
			int secondQuote = text.IndexOf('\'', firstQuote + 1);
			if (firstQuote > 0 && secondQuote > firstQuote)
			{
				charset = StringUtil.Slice(text, 0, firstQuote);
				language = StringUtil.Slice(text, firstQuote + 1, secondQuote);
				text = StringUtil.TextFrom(text, secondQuote + 1);
			}
			byte[] bytes = StringUtil.Utf8Bytes(text);
			ByteBuffer3 buffer = new ByteBuffer3();
			buffer.SetCharset(charset);
			int j = 0;
			while (j < bytes.Length)
			{
				byte b = bytes[j++];
				if (b == 37)
				{
					b = CharsetConverter.ParseHexByte(bytes, j);
					// Skips the two hex digits just read.
					j += 2;
				}
				buffer.AppendByte(b);
			}
			return buffer.GetText();
		}

		public static bool ContainsKey(ObjectList2 entries, string key)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				KeyValueEntry entry = (KeyValueEntry)entries[i];
				if (entry.MatchesKey(key))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first match. It returns "" both when the key is missing and when its value
		/// is empty, so use ContainsKey to tell the two apart.
		/// </summary>
		public static string FindValue(ObjectList2 entries, string key)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				KeyValueEntry entry = (KeyValueEntry)entries[i];
				if (entry.MatchesKey(key))
				{
					return entry.GetValue();
				}
			}
			return "";
		}
	}
}
