using System.Text.RegularExpressions;

namespace CloudStorage2
{
    /// <summary>
    /// A compiled pattern whose MatchAll gives the matches of a text. Option 4 is case-insensitive
    /// matching: the algorithm-name pattern is written in lower case, is given "AES" and
    /// "Rijndael", and its callers read capture group 1.
    /// </summary>
    internal sealed class PatternMatcher
    {
        private readonly Regex regex;

        public PatternMatcher(string pattern) : this(pattern, 0)
        {
        }

        public PatternMatcher(string pattern, int options)
        {
            regex = new Regex(pattern, (options & 4) != 0 ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        public RegexReplacer MatchAll(string input)
        {
            return new RegexReplacer(input, regex.Matches(input));
        }

        /// <summary>The text with every match of the pattern replaced.</summary>
        public static string ReplaceAll(string input, string pattern, string replacement)
        {
            return Regex.Replace(input, pattern, replacement);
        }
    }
}
