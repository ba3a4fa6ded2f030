/*
 * Splits a dotted, bracketed path into tokens and hands them out one at a time. Load tokenises the
 * whole path and rewinds. Next returns tokens in order, and null before any Load or after the last
 * token. IsDottedPath is a separate static test for whether a string looks like this kind of path.
 */
namespace CloudStorage2 {
    internal sealed class PathTokenizer {
        public void Load(string path) {
            tokens = Tokenize(path);
            position = 0;
        }
        public string Next() {
            if (tokens == null || !HasMore()) return null; else return tokens[position++];
        }
        public bool HasMore() {
            return tokens != null && position < tokens.Count;
        }
        public static bool IsDottedPath(string path) {
            // Examples: "$x" and "a['b']" are true, and "/a/b" is false. "a.b" is true, while
            // "a..b", ".a" and "a./b" are false because the first dot must have text before it and
            // a character after it that is neither '.' nor '/'.
            if (StringUtil.IsEmpty(path)) return false; else if (path[0] == '$') return true; else if (path[0] == '/') return false; else if (path.IndexOf("['", System.StringComparison.Ordinal) >= 0 && path.IndexOf("']", System.StringComparison.Ordinal) > 0) return true; else {
                int dot = path.IndexOf('.');
                if (dot > 0 && path.Length > dot + 1 && path[dot + 1] != '.' && !(path[dot + 1] == '/')) return true; else return false;
            }
        }
        /// <summary>
        /// Example: "a.b['c.d'][2]..e" yields a, b, c.d, [2], .., e. Quoted names lose their
        /// brackets and quotes, bracketed numbers keep them, and a dot inside quotes doesn't split.
        /// </summary>
        private static System.Collections.Generic.List<string> Tokenize(string path) {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            int start = 0;
            int length = path.Length;
            char current;
            char previous = '0';
            if (!(length > 0)) return result; else {
                for (int i = 0; i < length; i++) {
                    current = path[i];
                    switch (current) {
                    case '.':
                        // Two dots in a row give a ".." token; a single dot only ends the pending
                        // text.
                        if (previous == '.') {
                            result.Add("..");
                        } else if (i - start > 0) {
                            result.Add(StringUtil.Slice(path, start, i));
                        }
                        start = i + 1;
                        break;
                    case '[':
                        if (i - start > 0) {
                            result.Add(StringUtil.Slice(path, start, i));
                        }
                        // The '[' stays in the pending text so an unquoted bracket like "[2]" is
                        // kept whole.
                        start = i;
                        break;
                    case ']':
                        // A ']' right after a closing quote takes the text between "['" and "']".
                        if (previous == '\'') {
                            result.Add(StringUtil.Slice(path, start + 2, i - 1));
                        } else {
                            result.Add(StringUtil.Slice(path, start, i + 1));
                        }
                        start = i + 1;
                        break;
                    case '\'':
                        // Jumps to the closing quote so dots and brackets inside quotes are not
                        // treated as separators. The opening quote becomes previous, and the
                        // following ']' reads it as the quote check. Without a closing quote, the
                        // scan continues from the next character.
                        for (int j = i + 1; j < length; j++) {
                            if (path[j] == '\'') {
                                i = j;
                                break;
                            }
                        }
                        break;
                    }
                    previous = current;
                }
                // Any text after the last separator becomes the final token.
                if (start < length) {
                    result.Add(StringUtil.TextFrom(path, start));
                }
                return result;
            }
        }
        private System.Collections.Generic.List<string> tokens = null;
        private int position = 0;
    }
}
