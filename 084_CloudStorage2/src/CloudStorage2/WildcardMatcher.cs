using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Shell-style pattern matching: * matches any run, including an empty one. ? matches one
	/// character, [..] a set or range, and \ escapes the next character.
	/// </summary>
	internal sealed class WildcardMatcher {
		/// <summary>
		/// Performs a case sensitive comparison
		/// </summary>
		/// <param name="text">the string to check</param>
		/// <param name="pattern">the pattern, with wildcard characters</param>
		/// <returns>true if the string matches the pattern</returns>
		public static bool IsMatch(string text, string pattern) {
			return MatchChars(text.ToCharArray(), 0, pattern.ToCharArray(), 0);
		}

		/// <summary>
		/// Performs a comparison that ignores case if requested
		/// </summary>
		/// <param name="text">the string to check</param>
		/// <param name="pattern">the pattern, with wildcard characters</param>
		/// <param name="ignoreCase">whether case is ignored</param>
		/// <returns>true if the string matches the pattern</returns>
		public static bool IsMatch(string text, string pattern, bool ignoreCase) {
			return MatchCharsIgnoreCase(text.ToCharArray(), 0, pattern.ToCharArray(), 0, ignoreCase);
		}

		/// <summary>
		/// Performs a case sensitive comparison
		/// </summary>
		/// <param name="text">the string to check</param>
		/// <param name="pattern">the pattern, with wildcard characters</param>
		/// <returns>true if the string matches the pattern</returns>
		public static bool MatchChars(char[] text, int textPos, char[] pattern, int patternPos) {
			return MatchCharsIgnoreCase(text, textPos, pattern, patternPos, false);
		}

		/// <summary>
		/// Matches the text against the pattern, ignoring case if requested
		/// </summary>   
		public static bool MatchCharsIgnoreCase(char[] text, int textPos, char[] pattern, int patternPos, bool ignoreCase) {
			while (true) {
				// if pattern is empty, we reached the end of the
				// pattern
				if (pattern.Length == patternPos) {
					// Once the pattern is used up, the match succeeds only if the text is used up
					// too.
					return text.Length == textPos;
				}
				// if the string is empty (and pattern is not), no match can
				// follow, since a* can match empty sets, too
				if (text.Length == textPos && pattern[patternPos] != '*') {
					return false;
				}
				if (pattern[patternPos] == '*') {
					patternPos++;
					// A trailing '*' matches whatever text is left.
					if (pattern.Length == patternPos) {
						return true;
					}

					// Tries the rest of the pattern at every later text position. Each '*'
					// recurses, so several stars can take time that grows with the text length per
					// star.
					while (true) {
						if (MatchCharsIgnoreCase(text, textPos, pattern, patternPos, ignoreCase)) {
							return true;
						}
						if (text.Length == textPos) {
							return false;
						}
						textPos++;
					}
				} else if (pattern[patternPos] == '?') {
					// '?' consumes exactly one text character.
					patternPos++;
					textPos++;
				} else if (pattern[patternPos] == '[') {
					// get the range of chars to match
					patternPos++;
					char tc = Fold(text[textPos], ignoreCase);
					while (true) {
						if (pattern.Length == patternPos || pattern[patternPos] == ']') {
							return false;
						}
						if (Fold(pattern[patternPos], ignoreCase) == tc) {
							break;
						} else if (pattern.Length > (patternPos + 1) && pattern[patternPos + 1] == '-') {
							if (pattern.Length <= (patternPos + 2)) {
								return false;
							}
							char begin = Fold(pattern[patternPos], ignoreCase);
							char end = Fold(pattern[patternPos + 2], ignoreCase);

							// A range matches in either direction: for "a-z" and "z-a", 'm'
							// matches both.
							if (begin <= tc && end >= tc) {
								break;
							} else if (begin >= tc && end <= tc) {
								break;
							}
							patternPos += 2;
						}
						patternPos++;
					}

					while (pattern.Length == patternPos || pattern[patternPos] != ']') {
						if (pattern.Length == patternPos) {
							patternPos--;
							break;
						}
						patternPos++;
					}
					patternPos++;
					textPos++;
				} else {
					// A backslash makes the next pattern character literal; a trailing lone
					// backslash never matches.
					if (pattern[patternPos] == '\\') {
						patternPos++;
						if (pattern.Length == patternPos) {
							return false;
						}
					}

					char cp = pattern[patternPos];
					char sp = text[textPos];
					// Case folding uses the invariant culture, so the result does not depend on
					// the user's locale.
					if (ignoreCase) {
						// do a simple comparison if we should ignore case
						cp = char.ToUpper(cp, System.Globalization.CultureInfo.InvariantCulture);
						sp = char.ToUpper(sp, System.Globalization.CultureInfo.InvariantCulture);
					}

					if (cp != sp) {
						return false;
					}
					patternPos++;
					textPos++;
				}
			}
		}

		private static char Fold(char c, bool ignoreCase) {
			return ignoreCase ? char.ToUpper(c, CultureInfo.InvariantCulture) : c;
		}
	}
}
