/*
 * Appends simple XML elements to a TextBuilder3 buffer and ends each line with CRLF. escapeNames,
 * true by default, decides whether names and values pass through AppendEscaped. Every writer
 * method returns 0.
 */
namespace CloudStorage2
{
	internal sealed class XmlElementWriter2 : TextBuilder3
	{
		private bool escapeNames;

		public XmlElementWriter2()
		{
			this.escapeNames = true;
		}

		public void SetEscapeNames(bool value)
		{
			this.escapeNames = value;
		}

		public int WriteStartTag(string name)
		{
			return this.WriteOpenTag(name, true);
		}

		/// <summary>
		/// The name here is never escaped, whatever escapeNames says.
		/// </summary>
		public int WriteOpenTag(string name, bool newLine)
		{
			int result = 0;
			this.AppendChar('<');
			this.AppendText(name);
			this.AppendChar('>');
			if (newLine)
			{
				this.AppendText("\r\n");
			}
			return result;
		}

		public int WriteCloseTag(string name)
		{
			int result = 0;
			this.AppendText("</");
			if (this.escapeNames)
			{
				this.AppendEscaped(name);
			}
			else
			{
				this.AppendText(name);
			}
			this.AppendText(">\r\n");
			return result;
		}

		public int WriteElement(string name, string value, bool writeEmpty)
		{
			int result = 0;
			// With writeEmpty false, a null or empty value writes nothing at all, not even an
			// empty element.
			if (!writeEmpty)
			{
				if ((object)value == null || XmlElementWriter2.GetLength(value) == 0)
				{
					return 0;
				}
			}
			this.AppendChar('<');
			if (this.escapeNames)
			{
				this.AppendEscaped(name);
			}
			else
			{
				this.AppendText(name);
			}
			this.AppendChar('>');
			if (this.escapeNames)
			{
				this.AppendEscaped(value);
			}
			else
			{
				this.AppendText(value);
			}
			this.AppendText("</");
			if (this.escapeNames)
			{
				this.AppendEscaped(name);
			}
			else
			{
				this.AppendText(name);
			}
			this.AppendText(">\r\n");
			return result;
		}

		/// <summary>
		/// An int always has text, so even 0 is written as an element and the ?? fallback never
		/// applies.
		/// </summary>
		public int WriteIntElement(string name, int value, bool writeEmpty)
		{
			return this.WriteElement(name, value.ToString() ?? "", writeEmpty);
		}

		public int WriteStringElement(string name, string value)
		{
			return this.WriteElement(name, value, false);
		}

		public int WriteIntElementSimple(string name, int value)
		{
			return this.WriteIntElement(name, value, false);
		}

		private static int GetLength(string value)
		{
			if ((object)value == null)
			{
				return 0;
			}
			return value.Length;
		}
	}
}
