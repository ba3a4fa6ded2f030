using System.Text.RegularExpressions;

namespace CloudStorage2
{
    /// <summary>
    /// The newer generation's PatternMatcher: a compiled pattern whose MatchAll gives the matches of a
    /// text. The option value 4 it is given (ExplicitCapture as RegexOptions) is read as
    /// case-insensitive matching, as PatternMatcher reads it: the callers read capture group 1
    /// and pass "AES" and "Rijndael" to the lower-case algorithm pattern.
    /// </summary>
    internal sealed class RegexAlgorithmPattern
    {
        private readonly Regex regex;

        public RegexAlgorithmPattern(string pattern) : this(pattern, RegexOptions.None)
        {
        }

        public RegexAlgorithmPattern(string pattern, RegexOptions options)
        {
            regex = new Regex(pattern, ((int)options & 4) != 0 ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        public ParsedAlgorithmSpec MatchAll(string input)
        {
            return new ParsedAlgorithmSpec(regex.Matches(input));
        }

        /// <summary>The text with every match of the pattern replaced.</summary>
        public static string Replace(string input, string pattern, string replacement)
        {
            return Regex.Replace(input, pattern, replacement);
        }

        public static string ReplaceAll(string input, string pattern, string replacement)
        {
            return Replace(input, pattern, replacement);
        }
    }

    /// <summary>The matches of a RegexAlgorithmPattern: HasMatch tells whether there is one, Group reads a group, NextMatch moves on.</summary>
    internal sealed class ParsedAlgorithmSpec
    {
        private readonly MatchCollection matches;
        private int index;

        public ParsedAlgorithmSpec(MatchCollection matches)
        {
            this.matches = matches;
        }

        public bool HasMatch()
        {
            return index < matches.Count;
        }

        public string Group(int group)
        {
            return index < matches.Count ? matches[index].Groups[group].Value : "";
        }

        public bool NextMatch()
        {
            if (index < matches.Count) index++;
            return index < matches.Count;
        }
    }
}
