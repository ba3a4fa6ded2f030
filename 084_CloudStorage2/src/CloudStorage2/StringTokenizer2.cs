using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Breaks a string into tokens separated by a set of delimiter characters.
	/// <p>
	/// If the <code>returnTokens</code> flag is <code>true</code>, delimiter
	/// characters are themselves considered to be tokens; otherwise they only
	/// separate tokens. Quoted text may optionally be kept within a single token.
	/// </summary>
	internal sealed class StringTokenizer2 : ElementEnumerator {
		/// <summary>
		/// A position of -1 in newPosition means no look-ahead from HasMoreTokens is cached.
		/// </summary>
		private int currentPosition;
		private int newPosition;
		private int maxPosition;

		private string text;
		private string delimiters;

		private bool returnDelims;
		private bool delimsChanged;
		private bool quoteAware;

		/// <summary>
		/// Highest delimiter character, used as a quick reject: any character above it cannot be a
		/// delimiter, so IndexOf is skipped.
		/// </summary>
		private char maxDelimChar;

		public void SetSkipLeadingDelimiters(bool value) {
			this.skipLeadingDelimiters = value;
		}

		private bool skipLeadingDelimiters = true;

		/// <summary>
		/// Default constructor
		/// </summary>
		internal StringTokenizer2() {
			this.Reset();
		}
		/// <summary>
		/// Reset that StringTokenizer
		/// </summary>
		public void Reset() {
			// Default delimiters are space, tab, newline, carriage return and form feed.
			text = "";
			currentPosition = 0;
			newPosition = -1;
			delimsChanged = false;
			maxPosition = 0;
			delimiters = " \t\n\r\f";
			returnDelims = false;
			skipLeadingDelimiters = true;
			quoteAware = false;
		}

		/// <summary>
		/// Re initializes a StringTokenizer
		/// </summary>
		/// <param name="str">
		///      The string to be tokenized
		/// </param>
		/// <param name="delim">
		///      The delimiters
		/// </param>
		public void Initialize(string str, string delim) {
			// Sets no value for skipLeadingDelimiters or quoteAware, so the earlier values carry
			// over.
			currentPosition = 0;
			newPosition = -1;
			delimsChanged = false;
			this.text = str;
			maxPosition = this.text.Length;
			delimiters = delim;
			returnDelims = false;

			UpdateMaxDelimiter();
		}

		/// <summary>
		/// Returns the next token from this string tokenizer.
		/// </summary>
		public string NextToken() {
			return this.ReadToken();
		}

		private void UpdateMaxDelimiter() {
			if (this.delimiters != null) {
				char maxChar = '\0';
				for (int i = 0; i < this.delimiters.Length; i++) {
					char ch = this.delimiters[i];
					if (maxChar < ch) {
						maxChar = ch;
					}
				}
				this.maxDelimChar = maxChar;
			} else {
				this.maxDelimChar = '\0';
			}
		}

		/// <summary>
		/// Constructs a string tokenizer for the specified string. All
		/// characters in the <code>delim</code> argument are the delimiters
		/// for separating tokens.
		/// <p>
		/// If the <code>returnTokens</code> flag is <code>true</code>, then
		/// the delimiter characters are also returned as tokens. Each
		/// delimiter is returned as a string of length one. If the
		/// flag is <code>false</code>, the delimiter characters are skipped
		/// and only serve as separators between tokens.
		/// </summary>
		/// <param name="str">a string to be parsed.</param>
		/// <param name="delim">the delimiters.</param>
		/// <param name="returnTokens">flag indicating whether to return the delimiters
		/// as tokens.</param>
		internal StringTokenizer2(string str, string delim, bool returnTokens) {
			currentPosition = 0;
			newPosition = -1;
			delimsChanged = false;
			text = str;
			maxPosition = str.Length;
			delimiters = delim;
			returnDelims = returnTokens;
			UpdateMaxDelimiter();

			skipLeadingDelimiters = true;
			quoteAware = false;
		}
		/// <summary>
		/// Constructs a string tokenizer for the specified string and
		/// delimiters. Delimiter characters themselves will
		/// not be treated as tokens.
		/// </summary>
		/// <param name="str">a string to be parsed</param>
		/// <param name="delim">the delimiters</param>
		internal StringTokenizer2(string str, string delim)
			: this(str, delim, false) {
		}

		/// <summary>
		/// Skips delimiters
		/// </summary>
		private int SkipDelimiters(int startPos) {
			// Null delimiters are treated as an empty set, so the whole text becomes one token.
			if (delimiters == null) {
				delimiters = "";
			}
			int position = startPos;
			if (!skipLeadingDelimiters) {
				return position;
			} else {
				// When delimiters are returned as tokens, nothing is skipped, so each delimiter
				// reaches ScanToken.
				while (!returnDelims && position < maxPosition) {
					char ch = text[position];
					if (((ch > maxDelimChar) || (delimiters.IndexOf(ch) < 0))) {
						break;
					}
					position++;
				}

				return position;
			}

		}

		/// <summary> 
		/// Skips the quoted text and returns the position after the closing quote.
		/// if no closing quote is found returns String.length().
		/// </summary>
		private int SkipQuotedText(int position) {
			// A backslash skips the character after it. An unclosed quote runs to the end of the
			// text.
			char quote = text[position];
			position++;
			while (position < maxPosition) {
				char ch = text[position];
				if (ch == '\\') {
					position++;
					position++;
					continue;
				} else if (ch == quote) {
					position++;
					break;
				}
				position++;
			}
			return position;
		}

		/// <summary> 
		/// Skips the word till the next delimiter is found
		/// </summary>
		private int ScanToken(int startPos) {
			int position = startPos;
			while (position < maxPosition) {
				char ch = text[position];
				if (quoteAware && (ch == '"' || ch == '\'')) {
					// skip quoted text!
					position = SkipQuotedText(position);
					continue;
				}
				if ((ch <= maxDelimChar) && (delimiters.IndexOf(ch) >= 0)) {
					break;
				}
				position++;
			}

			// At a delimiter with returnDelims set, that single delimiter becomes a one-character
			// token.
			if (returnDelims && (startPos == position)) {
				char ch = text[position];
				if ((ch <= maxDelimChar) && (delimiters.IndexOf(ch) >= 0)) {
					position++;
				}
			}

			return position;
		}

		/// <summary>
		/// Tests if there are more tokens available from this tokenizer; i.e. if its internal
		/// position is less than the length of the string being tokenized
		/// </summary>
		/// <returns>
		/// true if there are more tokens, false otherwise
		/// </returns>
		public bool HasMoreTokens() {
			// Caches the skip result in newPosition so that the next ReadToken does not scan
			// again.
			newPosition = SkipDelimiters(currentPosition);
			return (newPosition < maxPosition);
		}

		/// <summary> 
		/// Returns the next token in the string
		/// </summary>
		public string ReadToken() {
			// The cached position is reused only if the delimiters have not changed since
			// HasMoreTokens ran.
			currentPosition = !((newPosition < 0) || (delimsChanged)) ? (newPosition) : SkipDelimiters(currentPosition);

			delimsChanged = false;
			newPosition = -1;

			// Returns "" when no tokens are left, so callers must test HasMoreTokens to tell this
			// apart from an empty token.
			if (currentPosition >= maxPosition) {
				return "";
			}

			int start = this.currentPosition;

			currentPosition = ScanToken(currentPosition);
			// Without leading skips, the position moves past the delimiter that ended the token,
			// and that delimiter is left out of the result.
			if (!skipLeadingDelimiters) {
				currentPosition++;
				return ByteArrayHelper.SubstringBetween(text, start, currentPosition - 1);
			}
			return ByteArrayHelper.SubstringBetween(text, start, currentPosition);
		}

		/// <summary>
		/// Tests if there are more tokens available from this tokenizer
		/// </summary>
		/// <returns>
		/// true if there are more tokens available from this tokenizer;
		/// false if there are none
		/// </returns>
		public override bool HasMoreElements() {
			return HasMoreTokens();
		}

		/// <summary> 
		/// Returns the next token from this string tokenizer.
		/// </summary>
		public override object NextElement() {
			return this.ReadToken();
		}

		public void SetQuoteAware(bool value) {
			quoteAware = value;
		}
	}
}
