/*
 * Appends simple XML elements, each followed by CRLF, to the inherited text buffer. While
 * escapeNames is true, which is the default, element names and values go through
 * TextBuilder3.XmlEscape. SetEscapeNames(false) writes them raw. WriteOpenTag always writes the
 * name as given. Every Write method returns 0.
 */
namespace CloudStorage2 {
internal sealed class XmlElementWriter : TextBuffer
{
  private bool escapeNames;
  public XmlElementWriter()
  {
    escapeNames = true;
  }

  public void SetEscapeNames(bool escape)
  {
    escapeNames = escape;
  }

  private void AppendEscaped(string text)
  {
    this.Append(TextBuilder3.XmlEscape(text));
  }

  public int WriteOpenTagLine(string name)
  {
    return WriteOpenTag(name, true);
  }

  public int WriteOpenTag(string name, bool newLine)
  {
    int result = 0;
    AppendChar('<');
    this.Append(name);
    AppendChar('>');
    if (newLine) {
      this.Append("\r\n");
    }

    return result;
  }

  public int WriteCloseTag(string name)
  {
    int result = 0;
    this.Append("</");
    if (escapeNames) {
      this.AppendEscaped(name);
    } else {
      this.Append(name);
    }

    this.Append(">\r\n");
    return result;
  }

  public int WriteElementChecked(string name, string value, bool writeEmpty)
  {
    int result = 0;
    if (!writeEmpty) {
      // Unless writeEmpty is set, a null or empty value writes nothing, so the element is left
      // out.
      if ((object)value == null || GetLength(value) == 0) {
        return 0;
      }
    }

    AppendChar('<');
    if (escapeNames) {
      this.AppendEscaped(name);
    } else {
      this.Append(name);
    }

    AppendChar('>');
    if (escapeNames) {
      // The value is escaped under the same flag as the name.
      this.AppendEscaped(value);
    } else {
      this.Append(value);
    }

    this.Append("</");
    if (escapeNames) {
      this.AppendEscaped(name);
    } else {
      this.Append(name);
    }

    this.Append(">\r\n");
    return result;
  }

  public int WriteIntElementChecked(string name, int value, bool writeEmpty)
  {
    // An int always formats to a non-empty string, so WriteIntElement always writes the element,
    // e.g. 0 gives <name>0</name>.
    return this.WriteElementChecked(name, value.ToString() ?? "", writeEmpty);
  }

  public int WriteElement(string name, string value)
  {
    return this.WriteElementChecked(name, value, false);
  }

  public int WriteIntElement(string name, int value)
  {
    return this.WriteIntElementChecked(name, value, false);
  }

  private static int GetLength(string text)
  {
    // Null counts as length 0, so it is treated like an empty string.
    if ((object)text == null) return 0; else return text.Length;
  }
}
}
