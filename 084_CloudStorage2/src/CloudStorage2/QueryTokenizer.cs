namespace CloudStorage2
{
	/// <summary>
	/// The newer generation's string tokenizer (header lines, value lists, path steps): the same
	/// tokenizer as StringTokenizer2, under the names its callers use.
	/// </summary>
	internal sealed class QueryTokenizer
	{
		private readonly StringTokenizer2 tokens;

		public QueryTokenizer() { tokens = new StringTokenizer2(); }
		public QueryTokenizer(string text, string delimiters) { tokens = new StringTokenizer2(text, delimiters); }
		public QueryTokenizer(string text, string delimiters, bool returnDelimiters) { tokens = new StringTokenizer2(text, delimiters, returnDelimiters); }

		public void M(string text, string delimiters) { tokens.Initialize(text, delimiters); }
		public void Load(string text, string delimiters) { tokens.Initialize(text, delimiters); }
		public void i(bool skipEmpty) { tokens.SetSkipLeadingDelimiters(skipEmpty); }
		public void SetSkipEmpty(bool skipEmpty) { tokens.SetSkipLeadingDelimiters(skipEmpty); }
		public void o(bool quoteAware) { tokens.SetQuoteAware(quoteAware); }
		public bool o() { return tokens.HasMoreTokens(); }
		public bool HasNext() { return tokens.HasMoreTokens(); }
		public string G() { return tokens.NextToken(); }
		public string E() { return tokens.NextToken(); }
		public string Next() { return tokens.NextToken(); }
	}
}
