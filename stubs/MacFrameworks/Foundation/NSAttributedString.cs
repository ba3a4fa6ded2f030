// Stand-in for Foundation's attributed strings as far as the client uses them: a plain text made
// into a Rich Text document (one paragraph per line, the characters outside ASCII as RTF escapes).
// There are no fonts or attributes to carry.
using System;
using System.Text;

namespace Foundation
{
	public struct NSRange
	{
		public NSRange(nint location, nint length)
		{
			Location = location;
			Length = length;
		}

		public nint Location { get; set; }

		public nint Length { get; set; }
	}

	public class NSAttributedStringDocumentAttributes
	{
		public NSStringEncoding StringEncoding { get; set; }
	}

	public class NSAttributedString : NSObject
	{
		public NSAttributedString(string text)
		{
			Value = text ?? string.Empty;
		}

		public string Value { get; }

		public nint Length => Value.Length;

		public NSData GetRtf(NSRange range, NSAttributedStringDocumentAttributes attributes)
		{
			var text = Value.Substring((int)range.Location, (int)range.Length);
			var rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 Helvetica;}}\\f0 ");
			foreach (var c in text.Replace("\r\n", "\n"))
			{
				switch (c)
				{
					case '\\':
					case '{':
					case '}':
						rtf.Append('\\').Append(c);
						break;
					case '\n':
						rtf.Append("\\par\n");
						break;
					case '\t':
						rtf.Append("\\tab ");
						break;
					default:
						if (c > 127)
						{
							rtf.Append("\\u").Append((short)c).Append('?');
						}
						else
						{
							rtf.Append(c);
						}

						break;
				}
			}

			return NSData.FromArray(Encoding.ASCII.GetBytes(rtf.Append('}').ToString()));
		}
	}

	public partial class NSData
	{
		/// <summary>
		/// The bytes read as UTF-8 text.
		/// </summary>
		public override string ToString()
		{
			return Encoding.UTF8.GetString(bytes);
		}
	}
}
