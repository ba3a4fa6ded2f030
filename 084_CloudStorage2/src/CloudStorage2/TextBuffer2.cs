/*
 * Holds one string that starts empty and is reset to empty; the three getters return the same
 * value, and CopyFrom takes another buffer's current text.
 */
namespace CloudStorage2
{
	internal sealed partial class TextBuffer2
	{
		public int Length()
		{
			return text.Length;
		}

		public int Reset()
		{
			text = "";
			return 0;
		}

		public string GetValue()
		{
			return text;
		}

		public string GetContents()
		{
			return text;
		}

		public string Snapshot()
		{
			return text;
		}

		public int SetText(string value)
		{
			// Null is stored as empty text, so Length never dereferences null.
			text = (value == null) ? "" : value;
			return 0;
		}

		public int CopyFrom(TextBuffer2 other)
		{
			text = other.Snapshot();
			return 0;
		}

		public int Append(string value)
		{
			text += value;
			return 0;
		}

		private string text = "";

	}
}
