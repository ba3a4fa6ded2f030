using System.Text;

namespace CloudStorage2
{
	internal partial class TextBuilder3
	{
		// Trims in place (a URL before its trailing "/" is checked).
		public void TrimText() { SetTo(text.ToString().Trim()); }

		// Sets the text from UTF-8 bytes.
		public void SetToUtf8(byte[] utf8) { SetTo(Encoding.UTF8.GetString(utf8 ?? new byte[0])); }
	}
}
