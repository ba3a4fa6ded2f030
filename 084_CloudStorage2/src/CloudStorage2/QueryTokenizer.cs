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

		public void Init(string text, string delimiters) { tokens.Initialize(text, delimiters); }
		public void Load(string text, string delimiters) { tokens.Initialize(text, delimiters); }
		public void SkipEmpty(bool skipEmpty) { tokens.SetSkipLeadingDelimiters(skipEmpty); }
		public void SetSkipEmpty(bool skipEmpty) { tokens.SetSkipLeadingDelimiters(skipEmpty); }
		public void o(bool quoteAware) { tokens.SetQuoteAware(quoteAware); }
		public bool HasMore() { return tokens.HasMoreTokens(); }
		public bool HasNext() { return tokens.HasMoreTokens(); }
		public string NextItem() { return tokens.NextToken(); }
		public string Take() { return tokens.NextToken(); }
		public string Next() { return tokens.NextToken(); }
	}
}
