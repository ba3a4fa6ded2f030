namespace CloudStorage2
{
	/// <summary>
	/// The newer generation's name for the string tokenizer: splits text at any of the delimiter
	/// chars (blanks when none are given) and skips empty tokens.
	/// </summary>
	internal sealed class HttpStatusLineParser
	{
		private readonly StringTokenizer tokenizer;

		public HttpStatusLineParser(string text)
		{
			tokenizer = new StringTokenizer(text);
		}

		public HttpStatusLineParser(string text, string delimiters)
		{
			tokenizer = new StringTokenizer(text, delimiters);
		}

		public bool HasMore() { return tokenizer.HasMoreTokens(); }
		public bool HasMoreTokens() { return tokenizer.HasMoreTokens(); }
		public string Next() { return tokenizer.NextToken(); }
		public string NextToken() { return tokenizer.NextToken(); }
	}
}
