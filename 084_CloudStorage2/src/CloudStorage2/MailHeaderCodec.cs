using System;
using CloudStorage2;

namespace CloudStorage2
{
    /// <summary>Encodes and decodes mail header text, with optional support for Japanese character sets.</summary>
    internal sealed partial class MailHeaderCodec : StringUtil
    {
        private static ObjectList2 defaultCharsets;
        private int mode;
        private String charset;
        private String fallbackCharset;
        /// <summary>
        /// The list holds the empty name before "US-ASCII", the same order SetMode builds for mode
        /// 0.
        /// </summary>
        static MailHeaderCodec() {
			defaultCharsets = new ObjectList2();
			defaultCharsets.Add("");
			defaultCharsets.Add("US-ASCII");
        }

		private ObjectList2 charsets = new ObjectList2();

        /// <summary>Initializes a new instance of the codec,
        /// with optional autodetection of character set for Japanese.</summary>
        /// <param name="detect">If true, the codec selects the Japanese mode
        /// when the system code page is Shift-JIS.</param>
        public MailHeaderCodec(bool detect)
		{
			if (detect) {
				if (StringUtil.DefaultEncoding().CodePage == 932) {
					SetMode(1);
				} else {
					SetMode(0);
				}
			}
		}
        /// <summary>Initializes a new instance of the codec,
        /// with autodetection of character set for Japanese.</summary>
		public MailHeaderCodec() : this(true)
		{
		}

		/// <summary>Sets the codec mode: 0 for default, 1 for Japanese.</summary>
		/// <param name="enc">The mode to use.</param>
		internal void SetMode(int enc)
		{
			// Any mode other than 0 or 1 falls back to 0, and the charset list is rebuilt, so
			// earlier entries never carry over.
			mode = enc >= 0 && enc < 2 ? enc : 0;
			charsets = new ObjectList2();
			switch(mode) {
				case 0:
					// In mode 0 both names are null, so EncodeWithFallback passes an empty forced
					// charset and each word's charset comes from Detect.
					fallbackCharset = charset = null;
					charsets.Add("");
					charsets.Add("US-ASCII");
					break;
				case 1:
					fallbackCharset = "ISO-2022-JP";
					charset = "";
					charsets.Add("");
					charsets.Add("US-ASCII");
					charsets.Add("ISO-2022-JP");
					break;
			}
		}
        /// <summary>Returns the current mode.</summary>
        internal int GetMode()
        {
            return mode;
        }
        /// <summary>Returns the charset and the fallback charset, separated by a slash.</summary>
        internal String GetCharsetSpec()
        {
            var o = charset == null ? "" : charset;
            // The fallback is appended only when it is set and differs from the charset, so ""
            // with "ISO-2022-JP" gives "ISO-2022-JP", and "A" with "B" gives "A/B".
            if (fallbackCharset != null && fallbackCharset.Length > 0 && !o.Equals(fallbackCharset)) {
                if (o.Length > 0)
                    o += "/";
                o += fallbackCharset;
            }
            return o;
        }
        /// <summary>Sets the charset and the fallback charset from a slash-separated value.</summary>
        /// <param name="encName">The charset specification.</param>
        internal void ParseCharsetSpec(String encName)
        {
			if (encName == null) {
				encName = "";
			}
			int sep = encName.IndexOf("/", StringComparison.Ordinal);
			charset = sep == -1 ? encName : StringUtil.Slice(encName, 0, sep);
			// Without a slash, both charset and fallback take the whole value, so "X" sets both to
			// "X".
			fallbackCharset = sep == -1 ? encName : StringUtil.TextFrom(encName, sep + 1);
        }
        internal String GetCharset()
        {
            return charset == null ? "" : charset;
        }
        internal void SetCharset(String charset)
        {
            this.charset = charset;
        }
        internal void SetFallbackCharset(String charset)
        {
            fallbackCharset = charset == null ? "" : charset;
        }
        internal String GetFallbackCharset()
        {
            return fallbackCharset == null ? "" : fallbackCharset;
        }
		private static String Detect(char c)
		{
			// The mask 65408 clears the low seven bits, so any char above 127 gives "UTF-8" and
			// plain ASCII gives the empty name.
			return (c & 65408) != 0 ? "UTF-8" : "";
		}
        /// <summary>Encodes header text, using the fallback charset for non-ASCII words.</summary>
        /// <param name="bufferCharset">The text the output starts with (the header name and ": ").</param>
        /// <param name="text">The header text to encode.</param>
        /// <param name="maxLength">The maximum line length.</param>
        /// <returns>The encoded string.</returns>
        internal string EncodeWithFallback(string bufferCharset, string text, int maxLength)
        {
            return EncodeHeader(bufferCharset, text, maxLength, fallbackCharset == null ? "" : fallbackCharset);
        }
        private static int Flush(ByteBuffer3 sb, byte[] bytes, int curLen, int maxLen)
        {
            sb.Write(bytes);
            curLen += bytes.Length;
            if (curLen>maxLen) {
				// The break point is the later of the last space and the last tab in the buffer,
				// and the bytes after it move to a new line.
				int bi = Math.Max(sb.LastIndexOf(PlatformInfo.SpaceBytes), sb.LastIndexOf(PlatformInfo.TabBytes));
				// If only blanks lie between that break point and a preceding CR or LF, the line
				// already ends there and nothing is folded.
				for (int i=bi-1; i>0; i--) {
					Byte b = sb.ByteAt(i);
					if (b == (Byte)'\n' || b == (Byte)'\r') return curLen;
					if (b != (Byte)'\t' && b != (Byte)' ') {
						break;
					}
				}
				byte[] chars =	sb.BytesFrom(bi);
				// The tail is cut off, a CRLF is written, and the tail is added back, so the new
				// line's length is just the tail's length.
				sb.TruncateTo(bi).Write(PlatformInfo.CrLfBytes).Write(chars);
				curLen = chars.Length;
            }
            return curLen;
        }
        private static void Split(ByteBuffer3 sb, String content, String encodeCharset, String previousCharset, int maxLength)
        {
            // foldPos is the start of the current line: the byte after the last CRLF, or 0 when
            // there is none, since a miss yields -1 + 2 = 1.
            int foldPos = sb.LastIndexOf(PlatformInfo.CrLfBytes) + 2;
            if (foldPos == 1)
                foldPos = 0;
            int curLen = sb.Size() - foldPos;
            // Plain text is flushed one blank-led word at a time, so folds happen only at
            // whitespace.
            if (encodeCharset.Equals("") || encodeCharset.Equals("US-ASCII")) {
                TextBuilder2 sbb = new TextBuilder2();
                for (int i = 0; i < content.Length; i++) {
                    char c = content[i];
                    if (c == ' ' || c == '\t' || c == '\r' || c == '\n') {
                        curLen = Flush(sb, StringUtil.Utf8Bytes(sbb.AsString()), curLen, maxLength);
                        sbb = new TextBuilder2(c.ToString() ?? "");
                    }
                    else {
                        sbb.Add(c);
                    }
                }
                Flush(sb, StringUtil.Utf8Bytes(sbb.AsString()), curLen, maxLength);
            }
			else {
				ByteBuffer3 line = new ByteBuffer3();
				CharsetConverter enc = new CharsetConverter(null, new Object());
				enc.SetFormat(1);
				enc.SetWrapLines(false);
				int fixedCt = 0;

				// A segment that starts after plain text keeps its leading blank outside the
				// encoded word. Otherwise a space is added to separate it from the previous
				// encoded word.
				if (previousCharset.Equals("")) {
					char c = content[fixedCt];
					if (c == ' ' || c == '\t') {
						fixedCt++;
						curLen = Flush(sb, new Byte[]{(Byte)c}, curLen, maxLength);
					}
				}
				else line.Put(PlatformInfo.SpaceBytes);
				byte[] prefix = StringUtil.Utf8Bytes("=?" + encodeCharset + "?B?");
				byte[] suffix = StringUtil.Utf8Bytes("?=");
				int lew = prefix.Length + suffix.Length;
				// Room for payload: line length minus 4 and the "=?cs?B?" and "?=" overhead, times
				// 3/4 for Base64 growth. With 76 and "UTF-8", that is (76 - 4 - 12) * 3 / 4 = 45.
				maxLength = (maxLength - 4 - lew) * 3 / 4;

				while (fixedCt < content.Length)
				{
					try
					{
						int overage = maxLength - curLen;
						// With under 16 bytes left, the length after the last blank is used, and
						// failing that almost a whole line.
						if (overage < 16) {
							int bi = Math.Max(sb.LastIndexOf(PlatformInfo.SpaceBytes), sb.LastIndexOf(PlatformInfo.TabBytes));
							overage = maxLength - (sb.Size() - bi);
						}
						if (overage < 16) {
							overage = maxLength - 1;
						}
						// The chunk end is a char count of about overage * 3/8, less 2 unless it
						// reaches the end, leaving room for multibyte chars.
						int endPos = fixedCt + overage * 3 / 4 / 2;
						if (endPos > content.Length) {
							endPos = content.Length;
						}
						else {
							endPos -= 2;
						}
						enc.SetInput(StringUtil.ToCharsetBytes(StringUtil.Slice(content, fixedCt, endPos), encodeCharset));
						enc.Process(2);
						byte[] bytes = enc.GetOutput();

						// Each chunk becomes a full encoded word, and every chunk but the last
						// ends in CRLF so the next one starts a folded line.
						line.Write(prefix, 0, prefix.Length); line.Write(bytes, 0, bytes.Length); line.Write(suffix, 0, suffix.Length);
						if (endPos < content.Length) line.Write(PlatformInfo.CrLfBytes, 0, PlatformInfo.CrLfBytes.Length);
						curLen = Flush(sb, line.ToBytes(), curLen, maxLength);
						fixedCt = endPos;
						line.Put(PlatformInfo.SpaceBytes);
					}
					catch (Exception) {
						break;
					}
				}
			}
        }
        /// <summary>Encodes header text, writing non-ASCII words as Base64 encoded words and folding long lines.</summary>
        /// <param name="bufferCharset">The text the output starts with (the header name and ": ").</param>
        /// <param name="text">The header text to encode.</param>
        /// <param name="maxLength">The maximum line length.</param>
        /// <param name="forcedCharset">The charset to use for encoded words, or an empty string to detect one.</param>
        /// <returns>The encoded string.</returns>
        public static string EncodeHeader(string bufferCharset, string text, int maxLength, string forcedCharset)
        {
            ByteBuffer3 sb = new ByteBuffer3();
            sb.AppendLatin1(bufferCharset);

            string segment = "", word = "";
            String lastDetected = "", currentCharset = "", previousCharset = "";
            for (int i = 0; i < text.Length; i++) {
				var ch = text[i];
				// CR and LF count as spaces, so folding is rebuilt only by this encoder.
				if (ch == '\r' || ch == '\n')
                    ch = ' ';
				if (ch == ' ' || ch == '\t') {
                    segment += word;
                    word = ch.ToString() ?? "";
                    lastDetected = "";
				} 
				else if (ch == '"') {
					// A quote not escaped by a backslash ends the current segment and is written
					// alone as plain text. Charset tracking then starts again from the empty name.
					if (!word.ToString().EndsWith("\\", StringComparison.Ordinal)) {
                        segment += word;
                        if (segment.Length > 0) Split(sb, segment.ToString(), currentCharset, previousCharset, maxLength);
                        segment = "";
                        Split(sb, "\"", "", currentCharset, maxLength);
                        previousCharset = currentCharset = lastDetected = word = "";
					}
					else {
                        word += ch.ToString();
					}
				} 
				else {
					String detected = Detect(ch);
					if (!detected.Equals(lastDetected)) {
						if (detected.Equals(currentCharset)) {
							lastDetected = detected;
						} 
						else if (!currentCharset.Equals(forcedCharset) && forcedCharset.Length > 0) {
							if (segment.Length > 0) Split(sb, segment.ToString(), currentCharset, previousCharset, maxLength);
							segment = "";
							previousCharset = currentCharset;
							lastDetected = currentCharset = forcedCharset;
						} 
						else if (!detected.Equals("") && forcedCharset.Length == 0) {
							if (segment.Length > 0) Split(sb, segment.ToString(), currentCharset, previousCharset, maxLength);
							segment = "";
							previousCharset = currentCharset;
							lastDetected = currentCharset = detected;
						}
					}
					word += ch.ToString();
				}
            }
            segment += word;
            Split(sb, segment.ToString(), currentCharset, previousCharset, maxLength);
			return StringUtil.DecodeUtf8Bytes(sb.ToBytes());
        }
        /// <summary>Decodes "=?[charset]?[B or Q]?[encoded-string]?=" character sequences.</summary>
        /// <param name="mimeheader">The MIME Header to decode.</param>
        /// <returns>The raw text string.</returns>
        internal String DecodeHeader(String mimeheader)
        {
            return DecodeEncodedWords(mimeheader);
        }
		/// <summary>Decodes "=?[charset]?[B or Q]?[encoded-string]?=" character sequences.</summary>
		/// <param name="mimeheader">The MIME Header to decode.</param>
		/// <returns>The raw text string.</returns>
		public static string DecodeEncodedWords(String mimeheader)
		{
			string ret = "";
			int beginPos, delimPos, delimPos2;
			int curPos = 0;
			CharsetConverter decoder = new CharsetConverter(null, new Object());
			while (true) {
				beginPos = mimeheader.IndexOf("=?", curPos, StringComparison.Ordinal);
				if (beginPos == -1)
					break;
				beginPos += 2; // consume "=?"
				int endPos = mimeheader.IndexOf("?=", beginPos, StringComparison.Ordinal);
				if (endPos == -1)
					break;
				// Blank text between encoded words is dropped once output exists, since whitespace
				// between adjacent encoded words is dropped.
				string row = StringUtil.Slice(mimeheader, curPos, beginPos - 2);
                ret+=ret.Length>0 && row.Trim().Length == 0 ? "" : row;
				delimPos = mimeheader.IndexOf("?", beginPos, StringComparison.Ordinal);
				if (delimPos == -1)
					break;
				var wordCharset = StringUtil.Slice(mimeheader, beginPos, delimPos);
				delimPos++;
				delimPos2 = mimeheader.IndexOf("?", delimPos, StringComparison.Ordinal);
				if (delimPos2 == -1)
					break;
				string BQ = StringUtil.Slice(mimeheader, delimPos, delimPos2);
				delimPos2++;
				curPos = mimeheader.IndexOf("?=", delimPos2, StringComparison.Ordinal);
				if (curPos == -1) {
					// An unterminated word rewinds to its "=?", so the rest is appended verbatim.
					curPos = beginPos - 2;
					break;
				}
				string encstr = StringUtil.Slice(mimeheader, delimPos2, curPos);

				try {
					// Any encoding name other than "b" is treated as Quoted-Printable, where "_"
					// stands for a space.
					int wordEnc = StringUtil.EqualsNoCase(BQ, "b") ? 1 : 2;
					if (wordEnc == 2) { // Quoted Printable
						encstr = encstr.Replace('_', ' ');
					}
					decoder.SetInputBytes(StringUtil.Utf8Bytes(encstr));
					decoder.SetFormat(wordEnc);
					decoder.Process(1);
					ret += StringUtil.DecodeWith(decoder.GetOutputBytes(), wordCharset);
				}
				catch (Exception) {
				}

				curPos += 2;
			}
            ret += StringUtil.TextFrom(mimeheader, curPos);

            String retp = "";
            curPos = 0;
            while (true) {
				// The second pass decodes raw ISO-2022-JP runs from an ESC $@ or ESC $B start to
				// an ESC (B or ESC (J end, both included.
				beginPos = ret.IndexOf("\x1b$@", curPos, StringComparison.Ordinal);
				if (beginPos == -1)
					beginPos = ret.IndexOf("\x1b$B", curPos, StringComparison.Ordinal);
				if (beginPos == -1)
					break;
				retp += StringUtil.Slice(ret, curPos, beginPos);
				curPos = ret.IndexOf("\x1b(B", beginPos, StringComparison.Ordinal);
				if (curPos == -1)
					curPos = ret.IndexOf("\x1b(J", beginPos, StringComparison.Ordinal);
				// A run with no end sequence stops the loop with curPos at -1, so the text from
				// that run onward is not appended.
				if (curPos == -1) {
					break;
				}
				curPos += 3;
				try {
					retp += StringUtil.DecodeWith(StringUtil.Utf8Bytes(StringUtil.Slice(ret, beginPos, curPos)), "ISO-2022-JP");
				}
				catch (Exception) {
				}
            }
            // This appends the text after the last ISO-2022-JP run; when there is none, curPos is
            // 0 and the whole string is appended.
            if (curPos >= 0 && curPos < ret.Length) {
                retp+=StringUtil.TextFrom(ret, curPos);
            }
            return retp.Trim();
        }
        /// <summary>Decodes a part of a byte array, using the charset when one is set.</summary>
        /// <param name="bytes">The input bytes.</param>
        /// <param name="offset">Offset to start.</param>
        /// <param name="length">Number of bytes to read.</param>
        /// <returns>Decoded text string.</returns>
		internal string DecodeBytes(byte[] bytes, int offset, int length)
		{
            // An empty charset counts as unset and uses the default decoding.
            return !(charset == null || charset.Length <= 0) ? StringUtil.DecodeRangeWith(bytes, offset, length, charset) : StringUtil.Utf8Decode(bytes, offset, length);
		}
        /// <summary>Decodes a byte array, using the charset when one is set.</summary>
        /// <param name="bytes">The input bytes.</param>
        /// <returns>Decoded text string.</returns>
        internal string ToText(byte[] bytes)
        {
            return !(charset == null || charset.Length <= 0) ? StringUtil.DecodeWith(bytes, charset) : StringUtil.FromUtf8(bytes);
        }
        /// <summary>Encodes a string, using the fallback charset when one is set.</summary>
        /// <param name="str">The input string.</param>
        /// <returns>The encoded bytes.</returns>
        internal byte[] EncodeBytes(String str)
        {
            return !(fallbackCharset == null || fallbackCharset.Length <= 0) ? StringUtil.ToCharsetBytes(str, fallbackCharset) : StringUtil.EncodeUtf8(str);
        }
        internal byte[] M(string text) { return EncodeBytes(text); }
        internal string v() { return GetCharset(); }
        internal string C(byte[] bytes) { return ToText(bytes); }
        internal string H(string header) { return DecodeHeader(header); }
        internal string R(string prefix, string text, int maxLength) { return EncodeWithFallback(prefix, text, maxLength); }
        internal byte[] Encode(string text) { return EncodeBytes(text); }
        /// <summary>The name of the charset that M and Encode write in.</summary>
        internal string W() { return GetFallbackCharset(); }
    }
}
