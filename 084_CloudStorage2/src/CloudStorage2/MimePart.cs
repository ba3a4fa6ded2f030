/*
 * Models one MIME body part. It keeps the part's headers as separate fields and rebuilds them into
 * header lines on demand. Setters parse incoming Content-Type, Content-Disposition and
 * Content-Transfer-Encoding values into those fields, and the Build methods join the fields back
 * together. A static table maps file extensions to a content type and transfer encoding, so a part
 * given only a file name or raw bytes gets sensible defaults. A part created with an owning
 * message and not yet loaded fetches its content through that message the first time its body or
 * text is read, then drops the message.
 */
namespace CloudStorage2 {
    internal sealed class MimePart : BaseCertificate {
        /// <summary>
        /// Transfer encoding names, where position is meaningful: encodingIndex stores an index
        /// into this array, and index 5 is the one SetTransferEncoding assigns for the x-uuencode
        /// aliases.
        /// </summary>
        private static string[] encodings;
        private static char[] invalidFileNameChars;
        protected internal ObjectList headers = new ObjectList();
        protected internal ObjectList extraHeaders = new ObjectList();
        protected internal string contentType = "";
        protected internal string contentTypeParams = "";
        protected internal string contentId = "";
        protected internal string contentDisposition = "";
        protected internal string dispositionParams = "";
        protected internal string transferEncoding = "";
        protected internal string fileName = "";
        protected internal string name = "";
        protected internal string textContent = "";
        protected internal string boundary = "";
        protected internal string charset = "";
        /// <summary>
        /// When set, GetSize reports this source's length ahead of the text content and body.
        /// </summary>
        protected internal StreamAdapter contentSource = null;
        protected internal StreamAdapter fallbackSource = null;
        /// <summary>
        /// Raw content of the part; it is kept non-null by SetBody, which substitutes the shared
        /// empty array for null.
        /// </summary>
        public byte[] body = EnvironmentInfo.EmptyBytes;
        public int encodingIndex = -1;
        /// <summary>
        /// False means the content has not been fetched yet and will be fetched through message on
        /// first access.
        /// </summary>
        protected internal bool isLoaded = true;
        private MimeMessage message = null;
        private static System.Collections.Hashtable mimeTypes;
        /// <summary>
        /// The offsets and size use -1 to mean "not known"; LoadContent resets startOffset to 0 and
        /// size to the loaded body length.
        /// </summary>
        public long startOffset = -1L;
        public long size = -1L;
        public long endOffset = -1L;
        public long readOffset = -1L;
        private bool decodable = false;
        static MimePart() {
            encodings = new string[] {
                    "7bit",
                    "quoted-printable",
                    "base64",
                    "8bit",
                    "binary",
                    "uuencode"};
            invalidFileNameChars = new char[] {
                    '\\',
                    '/',
                    '"',
                    ':',
                    '?',
                    '*',
                    '<',
                    '>',
                    '|'};
            // Each entry maps a lowercase extension without its dot to a pair of content type and
            // transfer encoding name, which ApplyFileName reads back through ThreadWaiter.Lookup.
            mimeTypes = new System.Collections.Hashtable();
            ThreadWaiter.Store(mimeTypes, "avi", new string[] {
                        "video/avi",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "bmp", new string[] {
                        "image/bmp",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "com", new string[] {
                        "application/octet-stream",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "css", new string[] {
                        "text/css",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "doc", new string[] {
                        "application/msword",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "exe", new string[] {
                        "application/octet-stream",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "gif", new string[] {
                        "image/gif",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "gz", new string[] {
                        "application/gzip",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "htm", new string[] {
                        "text/html",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "html", new string[] {
                        "text/html",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "jpg", new string[] {
                        "image/jpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "jpeg", new string[] {
                        "image/jpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mid", new string[] {
                        "audio/midi",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "midi", new string[] {
                        "audio/midi",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mjpg", new string[] {
                        "video/x-motion-jpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mov", new string[] {
                        "video/quicktime",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mp2", new string[] {
                        "audio/mpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mp3", new string[] {
                        "audio/mpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mpeg", new string[] {
                        "video/mpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "mpg", new string[] {
                        "video/mpeg",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "pdf", new string[] {
                        "application/pdf",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "png", new string[] {
                        "image/png",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "ppt", new string[] {
                        "application/mspowerpoint",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "sgm", new string[] {
                        "text/sgml",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "sgml", new string[] {
                        "text/sgml",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "swf", new string[] {
                        "application/x-shockwave-flash",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "tar", new string[] {
                        "application/x-tar",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "tif", new string[] {
                        "image/tiff",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "tiff", new string[] {
                        "image/tiff",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "txt", new string[] {
                        "text/plain",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "wav", new string[] {
                        "audio/wav",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "wma", new string[] {
                        "audio/x-ms-wma",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "wmv", new string[] {
                        "video/x-ms-wmv",
                        encodings [2]});
            ThreadWaiter.Store(mimeTypes, "xml", new string[] {
                        "text/xml",
                        encodings [1]});
            ThreadWaiter.Store(mimeTypes, "zip", new string[] {
                        "application/x-compressed",
                        encodings [2]});
        }
        public MimePart() : this(true, (MimeMessage)null) {
        }
        /// <summary>
        /// When c is false the part starts unloaded, and its content is fetched later through h.
        /// The decodable flag and default charset are copied from the owning message at
        /// construction.
        /// </summary>
        public MimePart(bool c, MimeMessage h) {
            isLoaded = c;
            message = h;
            if (h != null) {
                SetDecodable(h.GetAutoJapaneseCharset());
                charset = ((CryptoBase)h).GetCharsetName();
            }
        }
        public bool IsDecodable() {
            return decodable;
        }
        public void SetDecodable(bool c) {
            decodable = c;
        }
        public string GetBoundary() {
            return boundary;
        }
        public void SetBoundary(string c) {
            boundary = (object)c != null ? c : "";
        }
        /// <summary>
        /// Only a semicolon after the first character splits the value. For "attachment;
        /// filename=a.txt" the type is "attachment" and the rest goes to ParseDispositionParams,
        /// while a value with no semicolon leaves the existing parameter fields unchanged.
        /// </summary>
        public void SetDisposition(string c) {
            int h = c.IndexOf(";", System.StringComparison.Ordinal);
            if (h > 0) {
                contentDisposition = ByteArrayHelper.SubstringBetween(c, 0, h);
                this.ParseDispositionParams(ByteArrayHelper.SubstringStartingAt(c, h + 1));
            }
            else {
                contentDisposition = c;
            }
        }
        public string GetDisposition() {
            return contentDisposition;
        }
        /// <summary>
        /// The filename and name parameters are moved into their own fields and the rest are
        /// rejoined with "; ". BuildDispositionParams writes name and filename back separately, so
        /// they are not duplicated.
        /// </summary>
        public void ParseDispositionParams(string c) {
            dispositionParams = "";
            ObjectList h = NameValuePair2.ParseSemicolonList(c);
            for (int k = 0; k < h.Count; k++) {
                NameValuePair2 l = (NameValuePair2)h[k];
                if (l.MatchesKey("filename")) {
                    fileName = HttpHeaders.UnfoldLines(l.GetValue());
                    // File names are passed through SanitizeFileName only when an owning message
                    // exists and its IsUseCustomAWTEventQueue returns true.
                    fileName = this.CleanFileName(fileName);
                }
                else if (l.MatchesKey("name")) {
                    name = HttpHeaders.UnfoldLines(l.GetValue());
                }
                else {
                    if (dispositionParams.Length > 0) {
                        dispositionParams += "; ";
                    }
                    dispositionParams += l.ToString();
                }
            }
        }
        private string CleanFileName(string c) {
            if (message == null || !message.IsUseCustomAWTEventQueue()) return c; else return SanitizeFileName(c);
        }
        /// <summary>
        /// Each control character (code 0 to 31) and each character in invalidFileNameChars is
        /// replaced with an underscore, so the length never changes. For example, "a:b?.txt"
        /// becomes "a_b_.txt".
        /// </summary>
        public static string SanitizeFileName(string c) {
            TextBuilder h = new TextBuilder(c);
            for (int k = 0; k < h.CharCount(); k++) {
                char l = h.CharAtIndex(k);
                bool m = false;
                if (l >= '\0' && !(l > 31)) {
                    m = true;
                }
                if (!m) {
                    for (int w = 0; w < invalidFileNameChars.Length; w++) {
                        if (invalidFileNameChars [w] == l) {
                            m = true;
                            break;
                        }
                    }
                }
                if (m) {
                    h.SetCharAt(k, '_');
                }
            }
            return h.AsString();
        }
        public string GetDispositionParams() {
            return BuildDispositionParams();
        }
        public void SetContentId(string c) {
            contentId = c;
        }
        public string GetContentId() {
            return contentId;
        }
        /// <summary>
        /// Like SetDisposition, this splits at the first semicolon only when it is past index 0. A
        /// value without parameters keeps the previous contentTypeParams and charset.
        /// </summary>
        public void SetContentType(string c) {
            int h = c.IndexOf(";", System.StringComparison.Ordinal);
            if (h > 0) {
                contentType = ByteArrayHelper.SubstringBetween(c, 0, h);
                ParseContentTypeParams(ByteArrayHelper.SubstringStartingAt(c, h + 1));
            }
            else {
                contentType = c;
            }
        }
        public string GetContentType() {
            return contentType;
        }
        public string ContentTypeValue() {
            return BuildContentType();
        }
        /// <summary>
        /// The name and boundary parameters are taken out of the parameter string, and everything
        /// else is kept in order. The charset is both kept in the string and copied into the
        /// charset field, which is reset first so it is empty when no charset parameter is present.
        /// </summary>
        public void ParseContentTypeParams(string c) {
            contentTypeParams = "";
            charset = "";
            ObjectList h = NameValuePair2.ParseSemicolonList(c);
            for (int k = 0; k < h.Count; k++) {
                NameValuePair2 l = (NameValuePair2)h[k];
                if (l.MatchesKey("name")) {
                    name = HttpHeaders.UnfoldLines(l.GetValue());
                }
                else if (l.MatchesKey("boundary")) {
                    boundary = l.GetValue();
                    // A folded header can leave a line break inside the boundary value, and it is
                    // removed here so the boundary matches the delimiter lines.
                    if (boundary.Contains("\r\n")) boundary = boundary.Replace("\r\n", "");
                }
                else {
                    if (contentTypeParams.Length > 0) {
                        contentTypeParams += "; ";
                    }
                    contentTypeParams += l.ToString();
                    if (l.MatchesKey("charset")) {
                        charset = l.GetValue();
                    }
                }
            }
        }
        public void SetEncodingIndex(int c) {
            encodingIndex = c;
            // An index outside the table, including the default -1, clears the transfer encoding
            // name rather than throwing.
            transferEncoding = !(c < 0 || c >= encodings.Length) ? encodings [c] : "";
        }
        public int GetEncodingIndex() {
            return encodingIndex;
        }
        /// <summary>
        /// Whitespace and one trailing semicolon are stripped before matching. For example, "
        /// Base64; " becomes "Base64", which matches index 2 ignoring case. An unrecognised name is
        /// still stored as text, but its index stays -1.
        /// </summary>
        public void SetTransferEncoding(string c) {
            c = c.Trim();
            if (c.EndsWith(";", System.StringComparison.Ordinal)) c = ByteArrayHelper.SubstringBetween(c, 0, c.Length - 1).Trim();
            transferEncoding = c;
            encodingIndex = -1;
            if (ByteArrayHelper.SameIgnoringCase("x-uuencode", c) || ByteArrayHelper.SameIgnoringCase("x-uue", c)) {
                encodingIndex = 5;
            }
            else {
                for (int l = 0; l < encodings.Length; l++) {
                    if (ByteArrayHelper.SameIgnoringCase(encodings [l], c)) {
                        encodingIndex = l;
                        return;
                    }
                }
            }
        }
        public string GetTransferEncoding() {
            return transferEncoding;
        }
        public void SetFileNameFromPath(string c) {
            SetFileNameFromName(c);
        }
        public void SetFileNameFromName(string c) {
            ApplyFileName(c);
        }
        /// <summary>
        /// The content type is guessed from the extension only when none is set yet. "Report.PDF"
        /// yields "pdf", which maps to application/pdf with base64. An unknown extension gives
        /// application/octet-stream and leaves the transfer encoding untouched. Disposition
        /// parameters are cleared in every case, including names without a dot.
        /// </summary>
        private void ApplyFileName(string c) {
            fileName = c;
            int h = c.LastIndexOf('.');
            if (contentType.Length == 0 && h > -1) {
                try {
                    string l = ByteArrayHelper.SubstringStartingAt(c, h + 1).ToLower(System.Globalization.CultureInfo.InvariantCulture);
                    string[] m;
                    if ((m = (string[])ThreadWaiter.Lookup(mimeTypes, l)) != null) {
                        SetContentType(m [0]);
                        SetTransferEncoding(m [1]);
                    }
                    else {
                        SetContentType("application/octet-stream");
                    }
                }
                catch (System.Exception) {
                }
            }
            dispositionParams = "";
        }
        public string GetFileNameAlias() {
            return this.GetFileName();
        }
        public string GetFileName() {
            return fileName;
        }
        public void SetName(string c) {
            name = c;
        }
        public void SetHeaders(ObjectList c) {
            ApplyHeaders(c, true);
        }
        public void ApplyHeaders(ObjectList c, bool h) {
            SplitHeaders(c, h, false);
        }
        /// <summary>
        /// When h is true, the four content headers are parsed into the matching fields as well as
        /// stored. Both header lists are cleared first, so each call replaces the previous set.
        /// </summary>
        public void SplitHeaders(ObjectList c, bool h, bool k) {
            extraHeaders.Clear();
            headers.Clear();
            for (int l = 0; l < c.Count; l++) {
                CommandLine m = (CommandLine)c [l];
                bool q = true;
                if (m.IsCommand("Content-Type")) {
                    if (h) {
                        SetContentType(m.GetArguments());
                    }
                }
                else if (m.IsCommand("Content-ID")) {
                    if (h) {
                        SetContentId(m.GetArguments());
                    }
                }
                else if (m.IsCommand("Content-Disposition")) {
                    if (h) {
                        this.SetDisposition(m.GetArguments());
                    }
                }
                else if (m.IsCommand("Content-Transfer-Encoding")) {
                    if (h) {
                        SetTransferEncoding(m.GetArguments());
                    }
                }
                else if (!m.IsCommand("MIME-Version") | k) {
                    q = true;
                }
                if (q) {
                    headers.Add(m);
                }
                else {
                    extraHeaders.Add(m);
                }
            }
        }
        /// <summary>
        /// Headers are generated from the fields only when the list is empty. After SetHeaders, or
        /// after one build, later field changes do not appear in GetHeaderText until the list is
        /// cleared.
        /// </summary>
        public ObjectList EnsureHeaders() {
            if (headers.Count == 0) {
                BuildHeaders();
            }
            return headers;
        }
        public void SetHeadersFromText(string c) {
            ObjectList h = new ObjectList();
            HttpHeaders.ParseHeaders(h, c);
            SetHeaders(h);
        }
        public string GetHeaderText() {
            return HttpHeaders.Serialize(EnsureHeaders());
        }
        public void SetTextContent(string c) {
            SetAttachmentText(c, false);
        }
        /// <summary>
        /// Non-null text replaces any byte body and, with it, the type and encoding chosen for that
        /// body. When h is true or no type or encoding is set, the text is treated as a file path:
        /// its file name becomes the part name and file name, the disposition becomes attachment,
        /// and base64 is chosen.
        /// </summary>
        public void SetAttachmentText(string c, bool h) {
            if ((object)c == null) {
                textContent = "";
            }
            else {
                textContent = c;
                if (body.Length != 0) {
                    body = EnvironmentInfo.EmptyBytes;
                    transferEncoding = "";
                    contentType = "";
                }
                if (h || transferEncoding.Length == 0 && contentType.Length == 0) {
                    string q = new LocalFile(c).GetFileName();
                    this.SetEncodingIndex(2);
                    SetName(q);
                    this.SetDisposition("attachment");
                    // Running this after SetEncodingIndex(2) lets the extension lookup replace
                    // base64, for example with quoted-printable for a .txt name, but only when no
                    // content type was set.
                    ApplyFileName(q);
                }
            }
        }
        public string GetTextContent() {
            LoadContent(true);
            return textContent;
        }
        /// <summary>
        /// Setting bytes discards any file-path text content along with its name, disposition, file
        /// name, type and encoding, so the two content forms never coexist.
        /// </summary>
        public void SetBody(byte[] c) {
            body = c != null ? c : EnvironmentInfo.EmptyBytes;
            if (textContent.Length != 0) {
                SetName("");
                this.SetDisposition("");
                SetFileNameFromName("");
                transferEncoding = "";
                contentType = "";
                textContent = "";
            }
            // The body is scanned from its last byte backwards. A control byte other than CR, LF
            // or tab stops the scan, and the part becomes application/octet-stream with base64.
            // Otherwise it is text/plain, with quoted-printable only if some byte is above '~'. So
            // "abc" gives base64, and "caf" followed by byte 0xE9 gives quoted-printable. An empty
            // body gives text/plain with base64.
            if (transferEncoding.Length == 0 && contentType.Length == 0) {
                bool l = false;
                bool m = false;
                for (int q = body.Length - 1; !(q < 0); q--) {
                    char s = (char)body [q];
                    if (s < ' ' && s != '\r' && s != '\n' && !(s == '\t')) {
                        l = false;
                        m = true;
                        break;
                    }
                    if (s > '~') {
                        l = true;
                    }
                }
                this.SetEncodingIndex(l ? 1 : 2);
                contentType = m ? "application/octet-stream" : "text/plain";
            }
            isLoaded = true;
        }
        public byte[] GetBody() {
            LoadContent(false);
            return body;
        }
        /// <summary>
        /// The fetch runs at most once: message is set to null afterwards, so later calls do
        /// nothing. Dropping it also turns off the message-dependent choices in CleanFileName and
        /// BuildContentType. The charset falls back to the message's charset only if loading left
        /// it empty.
        /// </summary>
        private void LoadContent(bool c) {
            if (!isLoaded && message != null) {
                message.WritePart(this, c);
                isLoaded = true;
                if (ByteArrayHelper.IsEmptyText(charset)) {
                    charset = ((CryptoBase)message).GetCharsetName();
                }
                message = null;
                startOffset = 0L;
                size = body.Length;
            }
        }
        /// <summary>
        /// The checks run in a fixed order: stored size while unloaded, then the content source,
        /// then the text content used as a file path through LocalFile, then the body length, then
        /// any positive stored size, and finally 0. Long sizes are cast to int, and a failing
        /// content source yields 0.
        /// </summary>
        public int GetSize() {
            if (!isLoaded) {
                return (int)size;
            }
            else if (contentSource != null) {
                try {
                    return contentSource.VN();
                }
                catch (System.Exception) {
                    return 0;
                }
            }
            else if (textContent.Length > 0) {
                return (int)new LocalFile(textContent).Q();
            }
            else if (body != null && body.Length != 0) {
                return body.Length;
            }
            else if (size > 0L) {
                return (int)size;
            }
            else {
                return 0;
            }
        }
        public void SetContentSource(StreamAdapter c) {
            contentSource = c;
        }
        /// <summary>
        /// Only the parameters are built here, not the type itself; BuildHeaders puts the type in
        /// front. The boundary comes first, written bare when the owning message's GetQuoteBoundary
        /// returns true and in double quotes otherwise. The name comes next in quotes, then the
        /// preserved parameters, each joined by "; ".
        /// </summary>
        protected internal string BuildContentType() {
            TextBuilder c = new TextBuilder();
            if (boundary.Length > 0) {
                if (message != null && message.GetQuoteBoundary()) {
                    c.Add("boundary=" + boundary);
                }
                else {
                    c.Add("boundary=\"" + boundary + "\"");
                }
            }
            if (name.Length > 0) {
                if (c.CharCount() > 0) {
                    c.Add("; ");
                }
                c.Add("name=\"" + name + "\"");
            }
            if (contentTypeParams.Length > 0) {
                if (c.CharCount() > 0) {
                    c.Add("; ");
                }
                c.Add(contentTypeParams);
            }
            return c.AsString();
        }
        /// <summary>
        /// The output follows the order name, filename, then any preserved parameters. Empty values
        /// are left out, so a part with only a file name "a.txt" yields filename="a.txt".
        /// </summary>
        protected internal string BuildDispositionParams() {
            string c = name;
            string h = fileName;
            TextBuilder k = new TextBuilder();
            if (c.Length > 0) {
                k.Add("name=\"" + c + "\"");
            }
            if (h.Length > 0) {
                if (k.CharCount() > 0) {
                    k.Add("; ");
                }
                k.Add("filename=\"" + h + "\"");
            }
            if (dispositionParams.Length > 0) {
                if (k.CharCount() > 0) {
                    k.Add("; ");
                }
                k.Add(dispositionParams);
            }
            return k.AsString();
        }
        /// <summary>
        /// The headers are emitted in the order Content-Id, Content-Disposition, Content-Type and
        /// Content-Transfer-Encoding, each only if its value is non-empty, and the extra headers
        /// are appended last. For example, type "text/plain" with name "a.txt" gives Content-Type:
        /// text/plain; name="a.txt".
        /// </summary>
        protected internal void BuildHeaders() {
            headers.Clear();
            string c = GetContentId();
            if (c.Length > 0) {
                headers.Add(new CommandLine("Content-Id", c));
            }
            string h = this.GetDisposition();
            string k, l;
            if (h.Length > 0) {
                string s = GetDispositionParams();
                if (s.Length > 0) {
                    h = h + "; " + s;
                }
                headers.Add(new CommandLine("Content-Disposition", h));
            }
            k = this.GetContentType();
            if (k.Length > 0) {
                string ab = ContentTypeValue();
                if (ab.Length > 0) {
                    k = k + "; " + ab;
                }
                headers.Add(new CommandLine("Content-Type", k));
            }
            l = this.GetTransferEncoding();
            if (l.Length > 0) {
                headers.Add(new CommandLine("Content-Transfer-Encoding", l));
            }
            for (int ae = 0; ae < extraHeaders.Count; ae++) {
                CommandLine af = (CommandLine)extraHeaders [ae];
                headers.Add(af);
            }
        }
        public StreamAdapter GetContentSource() {
            return contentSource;
        }
        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the header lists, body array and content
        /// source with the original. Mutating one of these through either object affects both.
        /// </summary>
        public override object Clone() {
            return MemberwiseClone();
        }
        public override string Tc() {
            // When the charset fails the ByteArrayHelper.IsEmptyText check and the part is decodable, a
            // value derived from the body is returned instead. This forces the body to load.
            if (ByteArrayHelper.IsEmptyText(charset) && IsDecodable()) {
                byte[] h = GetBody();
                if (h != null && h.Length != 0) {
                    return ByteArrayHelper.TextOf(h);
                }
            }
            return charset;
        }
        public void SetCharset(string c) {
            charset = c;
        }
    }
}
