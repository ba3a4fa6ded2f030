/*
 * Serialises XML as bytes to a file it opens itself, to a caller's stream or, with neither, to an
 * in-memory buffer. Every write goes through PrepareWrite, which opens the target on first use,
 * closes a start tag still waiting for its '>', keeps the indent depth and rejects writes that
 * come in the wrong order, using lastMode to remember the previous kind of write. Open elements
 * live on an ElementStack of QualifiedName entries whose namespace bindings become xmlns
 * attributes when the start tag is closed. FinishWriting closes every open element and the target;
 * Reset also clears the buffer.
 */
namespace CloudStorage2 {
	using System;
	using System.IO;
	using System.Text;




	internal sealed class XmlTextOutput : ExpectSession
	{
		private IErrorEvents listener;

		/// <summary>
		/// outputFile and outputStream exclude each other: setting a non-empty file clears the
		/// stream, and setting a non-null stream clears the file.
		/// </summary>
		private string outputFile = "";
		private string indent = "\t";
		private string newLine = "\r\n";
		private StreamAdapter outputStream = null;
		/// <summary>
		/// Chosen by PrepareWrite on the first write; while null, bytes go to buffer.
		/// </summary>
		private StreamAdapter activeStream = null;
		private bool closeStream = true;
		/// <summary>
		/// True for a file opened here; for a caller stream it copies closeStream at the moment the
		/// stream is taken up.
		/// </summary>
		private bool closeActiveStream = true;
		private BitWriter buffer = new BitWriter();
		private ElementStack elements = new ElementStack();
		/// <summary>
		/// Kind of the previous write; 1 or 3 means a start tag is still open, and 0 means nothing
		/// has been written since setup or FinishWriting.
		/// </summary>
		private int lastMode = 0;
		/// <summary>
		/// Number of indent strings WriteIndent puts before the next line.
		/// </summary>
		private int depth = 0;
		private char quoteChar = '\"';
		/// <summary>
		/// Lets WriteIndent skip the line break before the first bytes of a target, so output never
		/// starts with an empty line.
		/// </summary>
		private bool hasOutput = false;

		public XmlTextOutput(object callingClass, object jniConstructorBlocker) :
			base(jniConstructorBlocker)
		{
			if (callingClass is IErrorEvents) listener = (IErrorEvents) callingClass;
			SetCharsetName("utf-8");
		}

		// file where xml will be written
		public void ParseLong(string v)
		{
			outputFile = (v == null) ? "" : v;
			if (outputFile.Length > 0) outputStream = null;
		}

		// indent string
		public string GetIndentString()
		{
			return indent;
		}
		public void SetThreadCulture(string v)
		{
			indent = (v == null) ? "" : v;
		}

		// EOL string
		public string GetNewLineString()
		{
			return newLine;
		}
		public void GetStringLength(string v)
		{
			newLine = (v == null) ? "" : v;
		}

		// close stream
		public bool IsCloseStreamEnabled()
		{
			return closeStream;
		}
		public void SetCloseStream(bool v)
		{
			closeStream = v;
		}

		// quote character
		public char GetQuoteChar()
		{
			return quoteChar;
		}
		public void SetQuoteChar(char v)
		{
			quoteChar = v;
		}

		// current output
		public byte[] GetBufferBytes()
		{
			return buffer.ToArray();
		}

	
		protected internal override string ApplyConfigProperty(ConfigEntry config)
		{
			if (config.NameIs("CloseStream")) {
				if (!config.IsGet()) {
					SetCloseStream(config.GetBool());
					return "";
				}
				return IsCloseStreamEnabled().ToString();
			}
			if (config.NameIs("QuoteChar")) {
				if (!config.IsGet()) {
					SetQuoteChar(config.GetValue()[0]);
					return "";
				}
				return GetQuoteChar().ToString();
			}

			return base.ApplyConfigProperty(config);
		}

		// methods
		public void Reset()
		{
			try {
				CloseOutput();
			}
			catch (CryptoException) {}
			// The buffer is cleared only here, not in FinishWriting, so buffered text stays
			// readable after a document is finished.
			buffer.Clear();
			elements.Clear();
			lastMode = 0;
			depth = 0;
			hasOutput = false;
		}
		/// <summary>
		/// Ends each open element; the first error is kept, the output is closed anyway, and that
		/// first error is rethrown after the state is cleared. If both an end tag and the close
		/// fail, the end tag's error is thrown.
		/// </summary>
		public void FinishWriting()
		{
			CryptoException ex = null;
			try{
				while (elements.Count() > 0) EndElement();
			}
			catch (CryptoException e) {
				ex = e;
			}
			try {
				CloseOutput();
			}
			catch (CryptoException e) {
				if (ex == null) ex = e;
			}
			elements.Clear();
			lastMode = 0;
			depth = 0;
			if (ex != null) throw ex;
		}

		public void SetOutputStream(StreamAdapter v)
		{
			outputStream = v;
			if (outputStream != null) outputFile = "";
		}

		public void BeginElement(string s, string prefixes)
		{
			string[] localName = new string[1];
			string[] prefix = new string[1];
			// "a:b" gives prefix "a" and local name "b"; an invalid name throws 402 before
			// anything is written.
			SplitName(s, prefix, localName);
			PrepareWrite(1);
			QualifiedName element = new QualifiedName(prefix[0], localName[0], prefixes);
			// The outermost element gets an empty-prefix binding already marked as written, so no
			// xmlns="" attribute is output for it.
			if (elements.IsEmpty()) element.AddBinding("", "").SetMarked(true);
			elements.Push(element);
			if (FindNamespace(prefix[0], prefixes, true) == null) element.AddBinding(prefix[0], prefixes);
			// The start tag is left open so that namespace declarations or a " />" can still be
			// added by CloseStartTag.
			WriteRaw("<" + s);
		}
		public void EndElement()
		{
			PrepareWrite(2);
			// Popped only after PrepareWrite has written the end tag, which needs the element's
			// qualified name.
			elements.Pop();
		}
		public void WriteElement(string name, string prefix, string val)
		{
			BeginElement(name, prefix);
			WriteContentText(val);
			EndElement();
		}
		public void WriteContentText(string s)
		{
			// Null or empty text writes nothing and leaves an open start tag open.
			if ((s != null) && (s.Length > 0)) {
				PrepareWrite(4);
				WriteString(s, true);
			}
		}

		public void WriteXmlDeclaration(string w, bool withEncoding, bool withAlone)
		{
			// Allowed only before any write or right after an end tag; otherwise error 401.
			PrepareWrite(7);
			WriteRaw("<?xml version=");
			WriteQuoted(w);
			if (withEncoding) {
				WriteRaw(" encoding=");
				WriteQuoted(CodePageState.GetName());
			}
			if (withAlone) {
				WriteRaw(" standalone=");
				WriteQuoted("yes");
			}
			WriteRaw("?>");
		}

		private void SplitName(string q, string[] prefix, string[] localName)
		{
			prefix[0] = "";
			localName[0] = q;

			bool flag = false;
			int p = q.IndexOf(':');
			// A colon at index 0 (":b") matches neither branch, so flag stays false and 402 is
			// thrown.
			if (p > 0) {
				prefix[0] = ByteArrayHelper.Substring(q, 0, p);
				localName[0] = ByteArrayHelper.SubstringFrom(q, (p + 1));
				flag = IsValidName(prefix[0]);
				flag = flag && IsValidName(localName[0]);
			}
			else if (p < 0) {
				flag = IsValidName(localName[0]);
			}

			if (!flag) {
				throw new CryptoException(402, "Invalid XML name: \"" + q + "\".");
			}
		}

		/// <summary>
		/// An empty name fails; the first character must pass MarkupParser.IsDigitChar and every
		/// later one IsNameExtraChar.
		/// </summary>
		private bool IsValidName(string n)
		{
			int length = n.Length;
			if (length == 0) {
				return false;
			}
			if (!MarkupParser.IsDigitChar(n[0]))
				return false;
			for (int j = 1; j < length; j++) {
				if (MarkupParser.IsNameExtraChar(n[j]))
					continue;
				return false;
			}

			return true;
		}

		private void PrepareWrite(int writeMode)
		{
			// A file takes precedence over outputStream; with neither, activeStream stays null and
			// output is buffered.
			if (activeStream == null) {
				if (outputFile.Length > 0) {
					try {
						activeStream = new BufferedFileWriter(new FileWriteStream(outputFile));
						closeActiveStream = true;
						hasOutput = false;
					}
					catch (IOException) {
						string errorStr = "Cannot open file \"" + outputFile + "\".";
						throw new CryptoException(306, errorStr);
					}
				}
				else if (outputStream != null) {
					activeStream = outputStream;
					closeActiveStream = closeStream;
					hasOutput = false;
				}
			}

			QualifiedName ni = elements.IsEmpty() ? null : (QualifiedName) elements.Peek();

			// check mode
			switch (writeMode) {
			case 1:
				if (lastMode == 1 || lastMode == 3) CloseStartTag(false);
				WriteIndent();
				depth++;
				break;
			case 2:
				if (elements.IsEmpty()) throw new CryptoException(401, "No elements are currently open.");
				// With nothing written since the start tag the element self-closes:
				// BeginElement("a") then EndElement gives "<a />"; otherwise an indented "</a>"
				// follows.
				if (lastMode == 1 || lastMode == 3) {
					CloseStartTag(true);
					depth--;
				} else {
					depth--;
					WriteIndent();
					WriteRaw("</" + ni.GetQualifiedName() + ">");
				}
				break;
			case 4:
				if (elements.IsEmpty()) throw new CryptoException(401, "Can't write content text here.");
				if (lastMode == 1 || lastMode == 3) CloseStartTag(false);
				// Marks the element as having text, so WriteIndent adds no line breaks inside it
				// and "<a>text</a>" stays on one line.
				ni.IsDeclared = true;
				break;
			case 3:
				if (lastMode != 1 && lastMode != 3) throw new CryptoException(401, "Attributes cannot be written at this time.");
				break;
			case 5:
				if (lastMode == 1 || lastMode == 3) CloseStartTag(false);
				WriteIndent();
				break;
			case 6:
				if (lastMode == 1 || lastMode == 3) CloseStartTag(false);
				ni.IsDeclared = true;
				break;
			case 7:
				if (lastMode != 0 && lastMode != 2) throw new CryptoException(401, "Cannot write an XML declaration at this time.");
				break;
			case 8:
				if (lastMode == 1 || lastMode == 3) CloseStartTag(false);
				if (ni != null) ni.IsDeclared = true;
				break;
			}

			lastMode = writeMode;
		}

		private void CloseStartTag(bool emptyTag)
		{
			// Each unmarked binding is written as an xmlns attribute and then marked, so a binding
			// is declared at most once.
			QualifiedName wa = (QualifiedName) elements.Peek();
			for (int i = 0; i < wa.Bindings.Count; i++) {
				NamespaceDeclaration wb = (NamespaceDeclaration) wa.Bindings[i];
				if (!wb.IsMarked()) {
					wb.SetMarked(true);
					WriteRaw(" xmlns");
					if (wb.GetPrefix().Length > 0) WriteRaw(":" + wb.GetPrefix());
					WriteRaw("=");
					WriteQuoted(wb.GetUri());
				}
			}
			WriteRaw(emptyTag ? " />" : ">");
		}

		// If attempting to change an existing prefix mapping, return null.
		private NamespaceDeclaration FindNamespace(string inPrefix, string inNamespace, bool top)
		{
			for (int i = 0; i < elements.Count(); i++) {
				QualifiedName nh = (QualifiedName) elements.Get(i);
				NamespaceDeclaration nn = nh.FindBinding(inPrefix);
				if (nn != null) {
					if (nn.MatchesUri(inNamespace)) return nn;
					else if (i == 0 && !top) {
						string str = "The prefix \"" + inPrefix + "\" cannot be mapped to namespace \"" + inNamespace + "\" because it has already been mapped to \"" + nn.GetUri() + "\".";
						throw new CryptoException(401, str);
					}
					else return null; // no changing a mapping for a valid prefix
				}
			}
			return null;
		}

		// Put in EOL and indent.
		private void WriteIndent()
		{
			if (!hasOutput) return;
			if (!elements.IsEmpty()) {
				QualifiedName ns = (QualifiedName) elements.Peek();
				if (ns.IsDeclared) return; // only space before elements with element content
			}
			// Line break first, then one indent per depth level: at depth 2 with a tab indent,
			// "\r\n\t\t" comes before the tag.
			if (newLine.Length > 0) {
				WriteRaw(newLine);
			}
			if (indent.Length > 0) {
				for (int i = 0; i < depth; i++) WriteRaw(indent);
			}
		}

		// write quoted string to output
		private void WriteQuoted(string s)
		{
			// The value is escaped, so a quote char inside it becomes an entity and cannot end the
			// attribute early.
			WriteRaw(this.quoteChar + Escape(s) + this.quoteChar);
		}

		// write a string to output
		private void WriteRaw(string s)
		{
			WriteString(s, false);
		}

		private void WriteString(string s, bool escape)
		{
			if ((s != null) && (s.Length > 0)) {
				string str = escape ? Escape(s) : s;
				// Text is encoded with the current code page before writing.
				WriteBytes(CodePageState.GetBytes(str));
			}
		}
	
		// write bytes to correct stream
		private void WriteBytes(byte[] bytes)
		{
			hasOutput = true;
			if (activeStream != null) {
				try {
					activeStream.WriteBytes(bytes, 0, bytes.Length);
				}
				catch (IOException e) {
					throw new CryptoException(e);
				}
			}
			else {
				buffer.Append(bytes);
			}
		}

		private void CloseOutput()
		{
			// Close output stream if opened by process; a failed close is passed on once the state is dropped
			CryptoException closeError = null;
			// A caller stream with closeStream false is left open, but both stream references are
			// still dropped below, so the next document needs SetOutputStream again.
			if (closeActiveStream && activeStream != null) {
				try {
					activeStream.CloseStream();
				} catch (IOException e) {
					closeError = new CryptoException(e);
				}
			}
			
			outputStream = activeStream = null;
			hasOutput = false;
			if (closeError != null) throw closeError;
		}
	
		// change reserved characters to entities
		private string Escape(string str)
		{
			// "&" is replaced first so that the entities added by the later lines are not escaped
			// again; "a<b" becomes "a&lt;b".
			str = str.Replace("&", "&amp;");
			str = str.Replace("<", "&lt;");
			str = str.Replace(">", "&gt;");
			str = str.Replace("\"", "&quot;");
			str = str.Replace("'", "&apos;");
			return str;
		}
	
		// pass-thru method for inner classes
		public override void FireError(int errorCode, string errorString)
		{
			// Passes errors to the owner given to the constructor, when it implements
			// IErrorEvents.
			if (listener != null) listener.FireError(errorCode, errorString);
		}
	}
}
