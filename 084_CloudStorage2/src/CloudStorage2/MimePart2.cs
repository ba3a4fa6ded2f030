/*
 * Models one MIME part. It holds the part's headers, header parameters and body, and converts
 * between raw header lines and typed fields. On input, ParseHeaders goes through LoadHeaders,
 * ApplyHeaders and ProcessHeaders, which send the Content-Type, Content-ID, Content-Disposition
 * and Content-Transfer-Encoding values to setters that split each value into a main value and
 * parameters. On output, GetHeaders rebuilds PartHeaders from those fields only when the list is
 * empty. A part created unloaded with a parent MimeDocument fetches its body from the parent on
 * first access and then drops the parent. Static tables map file extensions to a content type and
 * a transfer encoding.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal sealed class MimePart2 : BaseStream 
	{
		/// <summary>
		/// Indexed by TransferEncodingIndex. Index 5 is also the target of the "x-uuencode" and
		/// "x-uue" aliases.
		/// </summary>
		private static string[] encodingNames;

		/// <summary>
		/// SanitizeFileName replaces these characters with '_', along with control characters 0–31.
		/// </summary>
		private static char[] reserved = new char[] { '\\', '/', '"', ':', '?', '*', '<', '>', '|' };

		/// <summary>
		/// Maps a lowercase extension without its dot to a two-element array: the MIME type, then a
		/// transfer encoding name taken from encodingNames. ApplyFileName reads it.
		/// </summary>
		private static Hashtable mimeTypes;

		static MimePart2()
		{
			encodingNames = new string[] { "7bit", "quoted-printable", "base64", "8bit", "binary", "uuencode" };

			mimeTypes = new Hashtable();

			mimeTypes.Add("avi", new string[] { "video/avi", encodingNames[2] });
			mimeTypes.Add("bmp", new string[] { "image/bmp", encodingNames[1] });
			mimeTypes.Add("com", new string[] { "application/octet-stream", encodingNames[2] });
			mimeTypes.Add("css", new string[] { "text/css", encodingNames[1] });
			mimeTypes.Add("doc", new string[] { "application/msword", encodingNames[2] });
			mimeTypes.Add("exe", new string[] { "application/octet-stream", encodingNames[2] });
			mimeTypes.Add("gif", new string[] { "image/gif", encodingNames[1] });
			mimeTypes.Add("gz", new string[] { "application/gzip", encodingNames[2] });
			mimeTypes.Add("htm", new string[] { "text/html", encodingNames[1] });
			mimeTypes.Add("html", new string[] { "text/html", encodingNames[1] });
			mimeTypes.Add("jpg", new string[] { "image/jpeg", encodingNames[2] });
			mimeTypes.Add("jpeg", new string[] { "image/jpeg", encodingNames[2] });
			mimeTypes.Add("mid", new string[] { "audio/midi", encodingNames[2] });
			mimeTypes.Add("midi", new string[] { "audio/midi", encodingNames[2] });
			mimeTypes.Add("mjpg", new string[] { "video/x-motion-jpeg", encodingNames[2] });
			mimeTypes.Add("mov", new string[] { "video/quicktime", encodingNames[2] });
			mimeTypes.Add("mp2", new string[] { "audio/mpeg", encodingNames[2] });
			mimeTypes.Add("mp3", new string[] { "audio/mpeg", encodingNames[2] });
			mimeTypes.Add("mpeg", new string[] { "video/mpeg", encodingNames[2] });
			mimeTypes.Add("mpg", new string[] { "video/mpeg", encodingNames[2] });
			mimeTypes.Add("pdf", new string[] { "application/pdf", encodingNames[2] });
			mimeTypes.Add("png", new string[] { "image/png", encodingNames[2] });
			mimeTypes.Add("ppt", new string[] { "application/mspowerpoint", encodingNames[2] });
			mimeTypes.Add("sgm", new string[] { "text/sgml", encodingNames[1] });
			mimeTypes.Add("sgml", new string[] { "text/sgml", encodingNames[1] });
			mimeTypes.Add("swf", new string[] { "application/x-shockwave-flash", encodingNames[2] });
			mimeTypes.Add("tar", new string[] { "application/x-tar", encodingNames[2] });
			mimeTypes.Add("tif", new string[] { "image/tiff", encodingNames[2] });
			mimeTypes.Add("tiff", new string[] { "image/tiff", encodingNames[2] });
			mimeTypes.Add("txt", new string[] { "text/plain", encodingNames[1] });
			mimeTypes.Add("wav", new string[] { "audio/wav", encodingNames[2] });
			mimeTypes.Add("wma", new string[] { "audio/x-ms-wma", encodingNames[2] });
			mimeTypes.Add("wmv", new string[] { "video/x-ms-wmv", encodingNames[2] });
			mimeTypes.Add("xml", new string[] { "text/xml", encodingNames[1] });
			mimeTypes.Add("zip", new string[] { "application/x-compressed", encodingNames[2] });
		}

		/// <summary>
		/// Creates a part that counts as loaded and has no parent, so nothing is fetched lazily.
		/// </summary>
		public MimePart2() : this(true, null) { }

		protected internal ObjectList2 PartHeaders = new ObjectList2();

		protected internal ObjectList2 UnmatchedHeaders = new ObjectList2();

		protected internal string ContentType = "";

		protected internal string ContentTypeParameters = "";

		protected internal string ContentId = "";

		protected internal string Disposition = "";

		protected internal string DispositionParameters = "";

		protected internal string TransferEncodingName = "";

		protected internal string FileName = "";

		protected internal string Name = "";

		protected internal string BodyText = "";

		protected internal string Boundary = "";

		protected internal string Charset = "";

		protected internal ContentStream BodyStream = null;

		protected internal ContentStream SavingStream = null;

		public byte[] Body = PlatformInfo.EmptyBytes;

		public int TransferEncodingIndex = -1;

		/// <summary>
		/// When false and parent is set, EnsureLoaded asks the parent to fill in the body before
		/// GetBody or GetBodyText return.
		/// </summary>
		protected internal bool IsLoaded = true;

		/// <summary>
		/// Only set while the body is still unloaded. EnsureLoaded clears it afterwards, which also
		/// turns off the parent's boundary-quoting and filename-sanitizing options for later calls.
		/// </summary>
		private MimeDocument parent = null;

		public long BodyOffset = -1;
		public long BodyLength = -1;

		public long RawOffset = -1;
		public long RawLength = -1;

		private bool messageFlag = false;

		/// <summary>
		/// With a parent, the message flag comes from parent.GetAutoJapaneseCharset() and the
		/// starting charset from the parent. Without a parent, both keep their defaults.
		/// </summary>
		public MimePart2(bool isLoaded, MimeDocument parent)
		{
			this.IsLoaded = isLoaded;
			this.parent = parent;
			if (parent != null) {
				SetMessageFlag(parent.GetAutoJapaneseCharset());
				Charset = parent.GetCharset();
			}
		}

		public bool GetMessageFlag()
		{
			return messageFlag;
		}
		public void SetMessageFlag(bool b)
		{
			this.messageFlag = b;
		}
		public string GetBoundary()
		{
			return Boundary;
		}
		public void SetBoundary(string boundary)
		{
			Boundary = boundary != null ? boundary : "";
		}
		public void SetContentDisposition(string contDisposition)
		{
			// The value is split only when ';' appears after position 0. When there is no split,
			// the earlier FileName, Name and DispositionParameters stay as they were.
			int sIndex = contDisposition.IndexOf(";", StringComparison.Ordinal);
			if (sIndex > 0) {
				Disposition = StringUtil.Slice(contDisposition, 0, sIndex);
				ParseDispositionParameters(StringUtil.TextFrom(contDisposition, sIndex + 1));
			}
			else {
				Disposition = contDisposition;
			}
		}
		public string GetDisposition()
		{
			return Disposition;
		}
		/// <summary>
		/// "filename" and "name" go to their own fields because BuildDispositionParameters writes
		/// them back first. Every other parameter is rejoined with "; " in input order.
		/// </summary>
		public void ParseDispositionParameters(string s)
		{
			DispositionParameters = "";
			ObjectList2 v = KeyValueEntry.Parse(s);
			for (int i = 0; i < v.Count; i++) {
				KeyValueEntry p = (KeyValueEntry) v[i];
				if (p.MatchesKey("filename")) {
					FileName = HeaderParser.Unfold(p.GetValue());
					FileName = cleanFilename(FileName);  // Fix for received files with invalid names
				}
				else if (p.MatchesKey("name")) {
					Name = HeaderParser.Unfold(p.GetValue());
				}
				else {
					if (DispositionParameters.Length > 0) {
						DispositionParameters += "; ";
					}
					DispositionParameters += p.ToString();
				}
			}
		}
		
		private string cleanFilename(string name) 
		{
			if ((parent == null) || !parent.GetSanitizeFilename())
				return name;
			else
				return SanitizeFileName(name);
		}
		
		/// <summary>
		/// Each character is checked on its own, so the length never changes. For example,
		/// "a:b?.txt" becomes "a_b_.txt".
		/// </summary>
		public static string SanitizeFileName(string name) 
		{
			TextBuilder2 n = new TextBuilder2(name);
			for (int i = 0; i < n.CharCount(); i++) {
				char c = n.CharAtIndex(i);
				bool changed = false;
				if (c >= 0 && c <= 31)
					changed	= true;
				if (changed == false) {
					for (int j = 0; j < reserved.Length; j++)
						if (reserved[j] == c) {
							changed = true;
							break;
						}
				}
				
				if (changed == true) 
					n.SetCharAt(i, '_');
			}
				
			return n.AsString();
		}
		
		public string GetDispositionString()
		{
			return BuildDispositionParameters();
		}
		public void SetContentId(string contId)
		{
			this.ContentId = contId;
		}
		public string GetContentId()
		{
			return this.ContentId;
		}
		public void SetContentType(string contType)
		{
			// Same split rule as SetContentDisposition. For example, "text/plain; charset=utf-8"
			// gives ContentType "text/plain" and a parameter string of "charset=utf-8".
			int sIndex = contType.IndexOf(";", StringComparison.Ordinal);
			if (sIndex > 0) {
				ContentType = StringUtil.Slice(contType, 0, sIndex);
				ParseContentTypeParameters(StringUtil.TextFrom(contType, sIndex + 1));
			}
			else {
				ContentType = contType;
			}
		}
		public string GetContentType()
		{
			return ContentType;
		}
		public string GetContentTypeParameters()
		{
			return BuildContentTypeParameters();
		}
		public void ParseContentTypeParameters(string s)
		{
			// Charset is reset so that a re-parse without a charset parameter does not keep the
			// old one. Name and Boundary are not reset.
			ContentTypeParameters = "";
			Charset = "";
			ObjectList2 v = KeyValueEntry.Parse(s);
			for (int i = 0; i < v.Count; i++) {
				KeyValueEntry p = (KeyValueEntry) v[i];
				if (p.MatchesKey("name")) {
					Name = HeaderParser.Unfold(p.GetValue());
				}
				else if (p.MatchesKey("boundary")) {
					Boundary = p.GetValue();
					// Removes CRLF pairs that folding can leave inside a long boundary value.
					if (Boundary.Contains("\r\n")) Boundary = Boundary.Replace("\r\n", "");
				}
				else {
					if (ContentTypeParameters.Length > 0) {
						ContentTypeParameters += "; ";
					}
					ContentTypeParameters += p.ToString();
					// The charset is kept twice: once in ContentTypeParameters, so it is written
					// back, and once in Charset for decoding.
					if (p.MatchesKey("charset")) {
						Charset = p.GetValue();
					}
				}
			}
		}
		public void SetTransferEncoding(int encoding)
		{
			this.TransferEncodingIndex = encoding;
			// An index outside encodingNames still gets stored, but it produces an empty name. For
			// example, 2 gives "base64" and 9 gives "".
			TransferEncodingName = ((encoding < 0) || (encoding >= encodingNames.Length)) ? "" : encodingNames[encoding];
		}
		public int GetTransferEncodingIndex()
		{
			return TransferEncodingIndex;
		}
		public void SetTransferEncodingName(string encodingName)
		{
			encodingName = encodingName.Trim();
			// Only one trailing ';' is stripped. For example, " Base64; " becomes "Base64", and
			// the loop then finds index 2.
			if (encodingName.EndsWith(";", StringComparison.Ordinal)) encodingName = StringUtil.Slice(encodingName, 0, encodingName.Length - 1).Trim();
			TransferEncodingName = encodingName;
			TransferEncodingIndex = -1;

			// Convert string encoding name to numerical encoding value
			if (StringUtil.EqualsNoCase("x-uuencode", encodingName) || StringUtil.EqualsNoCase("x-uue", encodingName)) {
				// The alias maps to index 5, but TransferEncodingName keeps the alias text exactly
				// as given. An unknown name leaves the index at -1.
				TransferEncodingIndex = 5;
			}
			else {
				for (int i = 0; i < encodingNames.Length; i++) {
					if (StringUtil.EqualsNoCase(encodingNames[i], encodingName)) {
						TransferEncodingIndex = i;
						return;
					}
				}
			}
		}
		public string GetTransferEncodingName()
		{
			return TransferEncodingName;
		}
		public void AssignFileNameAndMimeType(string filename)
		{
			SetFileNameAndMimeType(filename);
		}
		public void SetFileNameAndMimeType(string filename)
		{
			ApplyFileName(filename);
		}
		private void ApplyFileName(string filename)
		{
			FileName = filename;
			int lastDot = filename.LastIndexOf('.');
			// The table is consulted only when no content type is set yet and the name has a dot.
			// For example, "Report.PDF" gives "pdf", which sets application/pdf with base64.
			if (ContentType.Length == 0 && lastDot > -1) {
				try {
					string s = StringUtil.TextFrom(filename, lastDot + 1).ToLower(CultureInfo.InvariantCulture);
					string[] aa;
					if ((aa = (string[]) NetHelpers.SyncGet(mimeTypes, s)) != null) {
						SetContentType(aa[0]);
						SetTransferEncodingName(aa[1]);
					}
					else {
						// For an unknown extension only the type changes, and the transfer
						// encoding is left as it was.
						SetContentType("application/octet-stream");
					}
				}
				catch (Exception) { }
			}
			// Runs whether or not a type was assigned, so any earlier extra disposition parameters
			// are dropped.
			DispositionParameters = "";
		}
		public string GetFileName()
		{
			return ReadFileName();
		}
		public string ReadFileName()
		{
			return FileName;
		}
		public void SetName(string contName)
		{
			this.Name = contName;
		}
		public void LoadHeaders(ObjectList2 c)
		{
			ApplyHeaders(c, true);
		}
		public void ApplyHeaders(ObjectList2 v, bool update)
		{
			ProcessHeaders(v, update, false);
		}
		public void ProcessHeaders(ObjectList2 v, bool update, bool strict)
		{
			// Both lists are rebuilt from scratch. Once PartHeaders is filled here, GetHeaders
			// returns it as parsed and does not regenerate it from later setter calls.
			UnmatchedHeaders.Clear();
			PartHeaders.Clear();
			for (int i = 0; i < v.Count; i++) {
				OptionPair header = (OptionPair) v[i];
				bool bPlace = true;
				if (header.MatchesName("Content-Type")) {
					// When update is false, the typed fields are left untouched and only the
					// header list is recorded.
					if (update) {
						SetContentType(header.GetValue());
					}
				}
				else if (header.MatchesName("Content-ID")) {
					if (update) {
						SetContentId(header.GetValue());
					}
				}
				else if (header.MatchesName("Content-Disposition")) {
					if (update) {
						SetContentDisposition(header.GetValue());
					}
				}
				else if (header.MatchesName("Content-Transfer-Encoding")) {
					if (update) {
						SetTransferEncodingName(header.GetValue());
					}
				}
				else if (!header.MatchesName("MIME-Version") || strict) {
					bPlace = true;
				}
				if (bPlace) {
					PartHeaders.Add(header);
				}
				else {
					UnmatchedHeaders.Add(header);
				}
			}
		}
		public ObjectList2 GetHeaders()
		{
			// The list is rebuilt only when it is empty, so an empty list acts as "derive from
			// fields".
			if (this.PartHeaders.Count == 0) {
				BuildHeaders();
			}
			return PartHeaders;
		}
		public void ParseHeaders(string text)
		{
			ObjectList2 v = new ObjectList2();

			HeaderParser.ParseInto(v, text);
				
			LoadHeaders(v);
		}
		public string GetHeaderString()
		{
			return HeaderParser.Serialize(GetHeaders());
		}
		public void SetBodyFromText(string s)
		{
			SetTextContent(s, false);
		}
		public void SetTextContent(string s, bool force)
		{
			// A null argument clears BodyText but leaves the byte body and metadata as they are.
			if (s == null) {
				BodyText = "";
			}
			else {
				BodyText = s;
				// Switching from a byte body to text discards the bytes together with their type
				// and encoding, so the metadata below is derived again.
				if (Body.Length != 0) {
					Body = PlatformInfo.EmptyBytes;
					TransferEncodingName = "";
					ContentType = "";
				}
				// Unless force is set, existing metadata is kept. Otherwise the string goes to
				// LocalFileInfo, and its GetFileName result becomes Name and FileName. The part is
				// marked as a base64 attachment, and ApplyFileName picks the type from the
				// extension.
				if (force || TransferEncodingName.Length == 0 && ContentType.Length == 0) {
					string name = new LocalFileInfo(s).GetFileName();
					SetTransferEncoding(2);
					SetName(name);
					SetContentDisposition("attachment");
					ApplyFileName(name);
				}
			}
		}
		public string GetBodyText()
		{
			EnsureLoaded(true);
			return BodyText;
		}
		public async Task<string> GetBodyTextAsync()
		{
			await EnsureLoadedAsync(true);
			return BodyText;
		}
		public void SetBody(byte[] contentBody)
		{
			this.Body = contentBody == null ? PlatformInfo.EmptyBytes : contentBody;
			// Switching from text to bytes clears the name, disposition, file name, type and
			// encoding that SetTextContent had set.
			if (BodyText.Length != 0) {
				SetName("");
				SetContentDisposition("");
				SetFileNameAndMimeType("");
				TransferEncodingName = "";
				ContentType = "";
				BodyText = "";
			}
			if (TransferEncodingName.Length == 0 && ContentType.Length == 0) {
				bool highBytes = false;
				bool binary = false;
				// The scan stops at the first control byte other than CR, LF or tab, and that
				// makes the body binary. Otherwise any byte above '~' sets highBytes. For example,
				// UTF-8 "hé" contains 0xC3 and gets quoted-printable with text/plain, while a 0x00
				// byte gives base64 with application/octet-stream.
				for (int i = Body.Length - 1; i >= 0; i--) {
					char c = (char) Body[i];
					if (c < ' ' && c != '\r' && c != '\n' && c != '\t') {
						highBytes = false;
						binary = true;
						break;
					}
					if (c > '~') {
						highBytes = true;
					}
				}
				// A body that is all printable ASCII has highBytes false, so it gets index 2.
				SetTransferEncoding(highBytes ? 1 : 2);
				ContentType = binary ? "application/octet-stream" : "text/plain";
			}
			IsLoaded = true;
		}
		public byte[] GetBody()
		{
			EnsureLoaded(false);
			return Body;
		}
		public async Task<byte[]> GetBodyAsync()
		{
			await EnsureLoadedAsync(false);
			return Body;
		}
		/// <summary>
		/// The text flag is passed to the parent's ProcessPart. After the load the part owns its
		/// body: the parent is released, and BodyOffset and BodyLength are reset to describe the
		/// in-memory Body.
		/// </summary>
		private void EnsureLoaded(bool text)
		{
			if (!IsLoaded && parent != null) {
				parent.ProcessPart(this, text);
				IsLoaded = true;
				if (StringUtil.IsEmpty(Charset)) {
					Charset = parent.GetCharset();
				}
				parent = null;
				BodyOffset = 0;
				BodyLength = Body.Length;
			}
		}
		/// <summary>
		/// Same steps as EnsureLoaded, but awaits the parent's ProcessPartAsync.
		/// </summary>
		private async Task EnsureLoadedAsync(bool text)
		{
			if (!IsLoaded && parent != null) {
				await parent.ProcessPartAsync(this, text);
				IsLoaded = true;
				if (StringUtil.IsEmpty(Charset)) {
					Charset = parent.GetCharset();
				}
				parent = null;
				BodyOffset = 0;
				BodyLength = Body.Length;
			}
		}
		/// <summary>
		/// Checks run in order: the stored length while unloaded, then the stream's available count
		/// (0 if that throws), then the result of LocalFileInfo(BodyText).J(), then the byte array,
		/// then a positive BodyLength.
		/// </summary>
		public int GetBodyLength()
		{
			if (!IsLoaded) {
				return (int) BodyLength;
			}
			else if (BodyStream != null) {
				try {
					return BodyStream.AvailableCount();
				}
				catch (Exception) {
					return 0;
				}
			}
			else if (BodyText.Length > 0) {
				return (int) new LocalFileInfo(BodyText).J();
			}
			else if (Body != null && Body.Length != 0) {
				return Body.Length;
			}
			else if (BodyLength > 0) {
				return (int) BodyLength;
			}
			else {
				return 0;
			}
		}
		public void SetBodyStream(ContentStream stream)
		{
			BodyStream = stream;
		}
		/// <summary>
		/// Records the target in SavingStream, loads the body without a text conversion and writes
		/// it with one Put. An IOException is rethrown as a CodecException with code 304.
		/// </summary>
		public async Task SaveBodyStreamAsync(ContentStream stream)
		{
			SavingStream = stream;
			try {
				byte[] data = await GetBodyAsync();
				stream.Put(data);
			}
			catch (IOException ex) {
				throw new CodecException(304, "Cannot write to file: " + CodecException.FormatMessage(ex));
			}
		}
		/// <summary>
		/// Writes boundary, then name, then the other parameters, joined by "; ". For example,
		/// Boundary "abc", Name "x.txt" and parameters "charset=utf-8" give boundary="abc";
		/// name="x.txt"; charset=utf-8. The boundary is written unquoted only when the parent's
		/// GetDontQuoteBoundary is true.
		/// </summary>
		protected internal string BuildContentTypeParameters()
		{
			TextBuilder2 s = new TextBuilder2();
			if (Boundary.Length > 0) {
				if (parent != null && parent.GetDontQuoteBoundary()) {
					s.Add("boundary=" + Boundary);
				}
				else {
					s.Add("boundary=\"" + Boundary + "\"");
				}
			}
			if (Name.Length > 0) {
				if (s.CharCount() > 0) {
					s.Add("; ");
				}
				s.Add("name=\"" + Name + "\"");
			}
			if (ContentTypeParameters.Length > 0) {
				if (s.CharCount() > 0) {
					s.Add("; ");
				}
				s.Add(ContentTypeParameters);
			}
			return s.AsString();
		}
		/// <summary>
		/// Name and FileName are always quoted. Quotes inside them are not escaped.
		/// </summary>
		protected internal string BuildDispositionParameters()
		{
			string contName = this.Name;
			string contFileName = this.FileName;
			TextBuilder2 s = new TextBuilder2();
			if (contName.Length > 0) {
				s.Add("name=\"" + contName + "\"");
			}
			if (contFileName.Length > 0) {
				if (s.CharCount() > 0) {
					s.Add("; ");
				}
				s.Add("filename=\"" + contFileName + "\"");
			}
			if (DispositionParameters.Length > 0) {
				if (s.CharCount() > 0) {
					s.Add("; ");
				}
				s.Add(DispositionParameters);
			}
			return s.AsString();
		}
		protected internal void BuildHeaders()
		{
			// Headers are written in a fixed order: Content-Id, Content-Disposition, Content-Type,
			// Content-Transfer-Encoding, and then the UnmatchedHeaders entries.
			PartHeaders.Clear();
			string s = GetContentId();
			if (s.Length > 0) {
				PartHeaders.Add(new OptionPair("Content-Id", s));
			}
			s = this.GetDisposition();
			if (s.Length > 0) {
				string t = GetDispositionString();
				if (t.Length > 0) {
					s = s + "; " + t;
				}
				PartHeaders.Add(new OptionPair("Content-Disposition", s));
			}
			s = GetContentType();
			if (s.Length > 0) {
				string t = GetContentTypeParameters();
				if (t.Length > 0) {
					s = s + "; " + t;
				}
				PartHeaders.Add(new OptionPair("Content-Type", s));
			}
			s = this.GetTransferEncodingName();
			if (s.Length > 0) {
				PartHeaders.Add(new OptionPair("Content-Transfer-Encoding", s));
			}
			for (int i = 0; i < UnmatchedHeaders.Count; i++) {
				OptionPair h = (OptionPair) UnmatchedHeaders[i];
				PartHeaders.Add(h);
			}
		}
		public ContentStream GetBodyStreamValue()
		{
			return BodyStream;
		}
		public override object Clone()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares Body, both header lists
			// and the streams with the original.
			return this.MemberwiseClone();
		}
		public override string xr()
		{
			// When no charset is known and the message flag is set, this loads the body and
			// returns its UTF-8 decoded text instead of a charset name. An empty body falls
			// through to the empty Charset.
			if (StringUtil.IsEmpty(Charset) && GetMessageFlag()) {
				byte[] b = GetBody();
				if (b != null && b.Length != 0) {
					return StringUtil.TextFromUtf8(b);
				}
			}
			return Charset;
		}
		public void SetCharset(string v)
		{
			this.Charset = v;
		}
	}
}
