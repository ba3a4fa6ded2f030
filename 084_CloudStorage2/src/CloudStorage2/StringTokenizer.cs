namespace CloudStorage2
{
	/// <summary>Splits text into tokens at any of the delimiter chars (blanks when none are given); empty tokens are skipped.</summary>
	internal sealed class StringTokenizer
	{
		private readonly string text;
		private readonly string delimiters;
		private int position;

		public StringTokenizer(string text) : this(text, " \t\n\r\f")
		{
		}

		public StringTokenizer(string text, string delimiters)
		{
			this.text = text ?? "";
			this.delimiters = delimiters ?? "";
		}

		private void SkipDelimiters()
		{
			while (position < text.Length && delimiters.IndexOf(text[position]) >= 0) position++;
		}

		/// <summary>Whether another token follows.</summary>
		public bool HasMoreTokens()
		{
			SkipDelimiters();
			return position < text.Length;
		}

		/// <summary>The next token, or "" at the end.</summary>
		public string NextToken()
		{
			SkipDelimiters();
			int start = position;
			while (position < text.Length && delimiters.IndexOf(text[position]) < 0) position++;
			return text.Substring(start, position - start);
		}
	}
}
