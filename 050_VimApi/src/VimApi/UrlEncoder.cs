namespace VimApi {
    
    
    internal static class UrlEncoder {
        
        internal static string EscapeString(string s, System.Text.Encoding e) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (byte b in e.GetBytes(s)) {
                if (b > 0x20 && b < 0x7f && "\"%<>\\^`{|}".IndexOf((char)b) < 0) {
                    builder.Append((char)b);
                }
                else {
                    builder.Append('%').Append(b.ToString("X2"));
                }
            }
            return builder.ToString();
        }
    }
}
