/*
 * Parses header text into an ObjectList of CommandLine name/value entries, writes such a list back
 * out as CRLF-terminated text, finds entries by name and unfolds continuation lines. A line that
 * begins with a space or tab continues the previous line; ParseHeaders keeps the CRLF inside the
 * joined value, while UnfoldLines removes it.
 */
using System;

namespace CloudStorage2
{
    internal sealed class HttpHeaders {
        
        private string rawText = "";
        
        private ObjectList headers = new ObjectList();

        internal HttpHeaders() {
        }

        private static bool IsWhitespace(char value) {
            return ((value == ' ') 
                        || (value == '	'));
        }

        /// <summary>
        /// Returns the text before the first colon, or the whole line if it has none. It returns ""
        /// for null, empty or continuation lines (leading space or tab).
        /// </summary>
        internal static string ParseHeaderName(string line) {
            if (((line != null) 
                        && ((line.Length != 0) 
                        && !HttpHeaders.IsWhitespace(line[0])))) {
                int colon = line.IndexOf(':');
                if ((colon == -1)) {
                    colon = line.Length;
                }
                return ByteArrayHelper.SubstringBetween(line, 0, colon);
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Prefers ": " so the single separating space is skipped, e.g. "Host: x" and "Host:x" both
        /// give "x". A line without a colon gives "", and a continuation line is returned whole.
        /// </summary>
        internal static string ParseHeaderValue(string line) {
            if (((line != null) 
                        && ((line.Length != 0) 
                        && !HttpHeaders.IsWhitespace(line[0])))) {
                int colon = line.IndexOf(": ", StringComparison.Ordinal);
                if ((colon != -1)) {
                    return ByteArrayHelper.SubstringStartingAt(line, (colon + 2));
                }
                colon = line.IndexOf(':');
                if ((colon == -1)) {
                    return "";
                }
                return ByteArrayHelper.SubstringStartingAt(line, (colon + 1));
            }
            else {
                return ByteArrayHelper.SubstringStartingAt(line, 0);
            }
        }

        public static void ParseHeaders(ObjectList list, string text) {
            HttpHeaders.ParseHeaders(list, text, null);
        }

        /// <summary>
        /// Clears list first and ignores empty lines. A line whose only colons sit inside double
        /// quotes is skipped, and its message goes into errors[0], so only the last bad line's
        /// message survives.
        /// </summary>
        public static void ParseHeaders(ObjectList list, string text, string[] errors) {
            list.Clear();
            if (((text == null) 
                        || (text.Length == 0))) {
                return;
            }
            int position = 0;
            for (; (position < text.Length); ) {
                string line = "";
                // Builds one logical line. Example: "A: 1\r\n  2\r\nB: 3" gives "A: 1\r\n  2" and
                // then "B: 3".
                for (; (position < text.Length); ) {
                    int lineEnd = text.IndexOf("\r\n", position, StringComparison.Ordinal);
                    if ((lineEnd == -1)) {
                        int start = position;
                        position = text.Length;
                        line = (line 
                                        + ByteArrayHelper.SubstringStartingAt(text, start));
                        break;
                    }
                    line = (line 
                                + ByteArrayHelper.SubstringBetween(text, position, lineEnd));
                    position = (lineEnd + 2);
                    if (((position == text.Length) 
                                || !HttpHeaders.IsWhitespace(text[position]))) {
                        break;
                    }
                    line = (line + "\r\n");
                }
                if ((line.Length == 0)) {
                    continue;
                }
                // Finds the first colon outside double quotes, so quoted colons stay in the name.
                int index = 0;
                bool inQuotes = false;
                for (; (index < line.Length); index = (index + 1)) {
                    char ch = line[index];
                    if ((ch == '"')) {
                        inQuotes = !(inQuotes);
                    }
                    if (((ch == ':') 
                                && !(inQuotes))) {
                        break;
                    }
                }
                if ((index >= line.Length)) {
                    if ((errors != null)) {
                        errors[0] = ("Invalid header line \'" + (line + "\'."));
                    }
                    continue;
                }
                string name = ByteArrayHelper.SubstringBetween(line, 0, index++).Trim();
                for (; ((index < line.Length) 
                            && HttpHeaders.IsWhitespace(line[index])); ) {
                    index = (index + 1);
                }
                string value = ByteArrayHelper.SubstringStartingAt(line, index).Trim();
                // When the name is empty, no new entry is added; the value goes to AppendArgument
                // on the CommandLine taken from list through ListUtil.y.
                if ((name.Length == 0)) {
                    ((CommandLine)(ListUtil.y(list))).AppendArgument(value);
                    continue;
                }
                list.Add(new CommandLine(name, value));
            }
        }
        
        /// <summary>
        /// Writes each entry as "Name:" plus a space, the arguments and CRLF, e.g. "A: 1\r\n". An
        /// entry with an empty name becomes " 1\r\n", which reads back as a continuation.
        /// </summary>
        public static string Serialize(ObjectList list) {
            string result = "";
            for (int i = 0; (i < list.Count); i = (i + 1)) {
                CommandLine header = ((CommandLine)(list[i]));
                if ((header.GetCommand().Length > 0)) {
                    result = (result + (header.GetCommand() + ":"));
                }
                result = ((result + " ") 
                            + (header.GetArguments() + "\r\n"));
            }
            return result;
        }

        public static bool Contains(ObjectList list, string name) {
            for (int i = 0; (i < list.Count); i = (i + 1)) {
                CommandLine header = ((CommandLine)(list[i]));
                if (header.IsCommand(name)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first entry for which IsCommand(name) is true, or null for a null list or no
        /// match.
        /// </summary>
        public static CommandLine Find(ObjectList list, string name) {
            if ((list == null)) {
                return null;
            }
            for (int i = 0; (i < list.Count); i = (i + 1)) {
                CommandLine header = ((CommandLine)(list[i]));
                if (header.IsCommand(name)) {
                    return header;
                }
            }
            return null;
        }

        /// <summary>
        /// Drops each CRLF that is followed by a space or tab and keeps the whitespace; a CRLF at
        /// the very end is dropped too. Example: "a\r\n b\r\nc" becomes "a b\r\nc".
        /// </summary>
        public static string UnfoldLines(string text) {
            string result = "";
            int position = 0;
            for (; (position < text.Length); ) {
                int lineEnd = text.IndexOf("\r\n", position, StringComparison.Ordinal);
                if ((lineEnd < 0)) {
                    result = (result + ByteArrayHelper.SubstringStartingAt(text, position));
                    position = text.Length;
                    continue;
                }
                result = (result 
                            + ByteArrayHelper.SubstringBetween(text, position, lineEnd));
                position = (lineEnd + 2);
                if (((position >= text.Length) 
                            || HttpHeaders.IsWhitespace(text[position]))) {
                    continue;
                }
                result = (result + "\r\n");
            }
            return result;
        }
    }
}
