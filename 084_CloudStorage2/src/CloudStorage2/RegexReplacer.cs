using System;
using CloudStorage2;

namespace CloudStorage2
{
    /// <summary>Walks through a collection of regular expression matches and performs replacements.</summary>
    internal sealed class RegexReplacer
    {
		/// <summary>
		/// matchEnd of the previous match becomes prevEnd, so GetPrefix yields only the text
		/// between two matches.
		/// </summary>
		private System.Text.RegularExpressions.MatchCollection matches = null;
        private int nextIndex = 0;
		private System.Text.RegularExpressions.Match current = null;
        private int matchStart = 0;
        private int matchEnd = 0;
        private int prevEnd = 0;
        private bool hasMatch = false;
        private String input = "";
        /// <summary>Initializes an instance of the RegexReplacer class.</summary>
        /// <param name="input">The source string.</param>
        /// <param name="groups">The matches found in the source string.</param>
        public RegexReplacer(String input, System.Text.RegularExpressions.MatchCollection groups)
        {
			this.input = input;
			matches = groups;
            // The constructor moves to the first match at once, so the current match is valid
            // right after construction when HasCurrent is true.
            Reset();
        }
        /// <summary>Determines whether the input string had at least one match.</summary>
        public Boolean HasCurrent()
        {
            return hasMatch;
        }
		/// <summary>Advances to the next match.</summary>
		public Boolean MoveNext()
		{
			bool ret = false;
			if (matches != null) {
				ret = nextIndex < matches.Count;
				if (ret) {
					current = matches[nextIndex++];
					// matchEnd is taken before it is overwritten, so prevEnd is 0 for the first
					// match.
					prevEnd = matchEnd;
					matchStart = current.Index;
					matchEnd = matchStart + current.Length;
				}
				else {
					// Past the last match, current is null but matchEnd stays, so GetSuffix
					// returns the text after the final match.
					current = null;
				}
			}
			return ret;
		}
        /// <summary>Retrieves contents of the given match group.</summary>
        /// <param name="i">Specifies the match group.</param>
        public String GetGroup(int i)
        {
            // This needs a current match; after MoveNext returns false, current is null.
            return current.Groups[i].Value;
        }
		/// <summary>Returns to the first match.</summary>
		public void Reset()
		{
			nextIndex = 0;
			current = null;
			matchStart = 0;
			matchEnd = 0;
			prevEnd = 0;
			hasMatch = MoveNext();
		}
        /// <summary>Returns the part of the source string between the previous match and the current one.</summary>
        public String GetPrefix()
        {
            return StringUtil.Slice(input, prevEnd, matchStart);
        }
        /// <summary>Appends the replacement for the current match.</summary>
        public void AppendReplacement(TextBuilder2 sb, String formula)
		{
            sb.Add(current.Result(formula));
		}
		/// <summary>Returns the rest of the source string following a match.</summary>
        public String GetSuffix()
        {
            return StringUtil.TextFrom(input, matchEnd);
        }
        /// <summary>Replaces all matches.</summary>
		/// <param name="sb">Builder ready to accept the replaced text.</param>
        /// <param name="formula">Replacement pattern.</param>
        public void ReplaceAll(TextBuilder2 sb, string formula)
		{
			// The walk restarts from the first match, whatever the position was, and rewinds again
			// at the end.
			Reset();
			if (hasMatch) {
				do {
					sb.Add(GetPrefix());
					AppendReplacement(sb, formula);
				}
					while (MoveNext());
			}
			// With no matches, matchEnd is 0 and the whole input is copied unchanged.
			sb.Add(GetSuffix());
			Reset();
		}
		/// <summary>Returns the source string, after substituting all matches with the given
		/// replacement pattern.</summary>
		/// <param name="formula">Replacement pattern.</param>
        public string Replace(string formula)
        {
			TextBuilder2 sb = new TextBuilder2();
			ReplaceAll(sb, formula);
			return sb.AsString();
        }
    }
}
