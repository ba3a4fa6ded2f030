/*
 * Reads markup into a MarkupParser and writes XML through an XmlTextOutput, forwarding the
 * callbacks of both to an optional IFileOpEvents handler. ProcessInput feeds the parser from a
 * named file, a caller-supplied stream or the stored inputText, in that order of preference. Every
 * write method first calls Init, which on the first write of a document checks the overwrite rule,
 * picks the output target and writes the XML declaration. CloseDocument finishes the output and
 * clears started, so the next write sets everything up again. ApplyConfigProperty routes named
 * settings to the parser, the output or this object's own fields.
 */
using CloudStorage2.ShortNames;
namespace CloudStorage2 {
	using System.IO;
	using System.Text;


	internal sealed partial class DocumentWriter : CryptoBase, IShareEvents, IErrorEvents
	{
		private MarkupParser parser;
		private XmlTextOutput output;

		/// <summary>
		/// Read by Init: while false, an existing outputFile stops the first write with error 304;
		/// Reset sets it back to false.
		/// </summary>
		private bool overwrite;
		/// <summary>
		/// Init writes an XML declaration only when this holds a non-empty version.
		/// </summary>
		private DeclarationSettings declaration = new DeclarationSettings();
		private string inputText = "";
		private StringBuilder builder = new StringBuilder();
		private string inputFile = "";
		private string outputFile = "";

		/// <summary>
		/// Set on each ProcessInput call; decides whether its finally block closes inputStream.
		/// </summary>
		private bool closeInput = false;
		private StreamAdapter inputStream = null;
		private StreamAdapter outputStream = null;
		/// <summary>
		/// Configurable through CloseInputStreamAfterProcess; applies only to a stream supplied by
		/// the caller, since a file opened here is always closed.
		/// </summary>
		private bool closeInputStream = true;
		/// <summary>
		/// Handed to the output by Init, so a change takes effect at the start of the next
		/// document.
		/// </summary>
		private bool closeOutputStream = true;
		/// <summary>
		/// True between the first write of a document and CloseDocument or Reset; keeps Init's
		/// setup to once per document.
		/// </summary>
		private bool started = false;
		private bool includeDeclaration = true;

		/// <summary>
		/// Stays null when the constructor's first argument is not an IFileOpEvents, and then every
		/// Notify and Fire method returns without doing anything.
		/// </summary>
		private IFileOpEvents events;

		/// <summary>
		/// Both helpers receive this object as their callback owner, which is how their events
		/// reach the handler stored in events.
		/// </summary>
		public DocumentWriter(object inOb, object jniConstructorBlocker)
			: base(jniConstructorBlocker)
		{
			if (inOb is IFileOpEvents) events = (IFileOpEvents) inOb;

			parser = new MarkupParser(this, jniConstructorBlocker);
			output = new XmlTextOutput(this, jniConstructorBlocker);

			try {
				// Reset also makes the output close any target; a CryptoException from that is
				// dropped so construction still succeeds.
				Reset();
			}
			catch (CryptoException) {
			}
		}

		public override void DisposeCore(bool mode)
		{
			parser.DisposeCore(mode);
			output.DisposeCore(mode);
			base.DisposeCore(mode);
		}

		public void SetAutoFlush(bool v)
		{
			parser.SetBuildDom(v);
		}

		public void SetInputText(string v)
		{
			inputText = v;
		}

		public string GetOutputText()
		{
			// Returns text only for output that went to memory: XmlTextOutput buffers bytes only
			// while it has no file or stream open.
			return ByteArrayHelper.BytesToString(output.GetBufferBytes());
		}

		public int GetDepth()
		{
			return parser.GetCurrentOffset();
		}

		public ObjectList IsWindowsPlatform()
		{
			return parser.GetCurrentChildren();
		}

		public string GetError()
		{
			return parser.GetCurrentName();
		}

		public string GetNamespaceUri()
		{
			return parser.GetParentName();
		}

		public string IsMacOSX()
		{
			return parser.GetSelectedPath();
		}

		public void SetPrefix(string v)
		{
			parser.ValidateXPath(v);
		}

		public string GetElementName()
		{
			return parser.GetOuterContent();
		}

		public string GetCharsetName()
		{
			return parser.GetCurrentValue();
		}

		/// <summary>
		/// Leaves inputStream, outputStream, both close flags and the event handler untouched, so a
		/// stream set before Reset is still used afterwards.
		/// </summary>
		public void Reset()
		{
			inputText = "";
			builder = new StringBuilder();
			inputFile = "";
			outputFile = "";
			declaration.ResetDefaults();
			overwrite = false;
			closeInput = false;
			started = false;
			includeDeclaration = true;

			parser.ResetParser();
			output.Reset();
		}

		public void ProcessInput()
		{
			// A non-empty inputFile takes priority: it replaces any caller stream with a newly
			// opened FileEncryptor.
			if (inputStream != null || this.GetStringLength(inputFile) > 0) {
				try {
					// setup input
					parser.ResetParser();
					if (this.GetStringLength(inputFile) > 0) {
						inputStream = new FileEncryptor(inputFile);
						// This method opened the file, so it must close it whatever
						// closeInputStream says.
						closeInput = true;
					}
					else {
						closeInput = closeInputStream;
					}
					TextReader reader = ThreadWaiter.CreateReader(inputStream, CodePageState.GetEncoding());

					// copy input into formatter
					char[] buffer = new char[128 * 1024];	// 128k buffer
					int n = 0;
					while ((n = reader.Read(buffer, 0, buffer.Length)) > 0) {
						string str = new string(buffer, 0, n);
						parser.AddText(str);
					}
				}
				catch (IOException e) {
					throw new CryptoException(305, "Can't read file \"" + inputFile + "\": " + CryptoException.ExceptionMessage(e));
				}
				finally {
					// Afterwards inputStream is null, so another call needs a new stream or file;
					// when closeInput is false the stream stays set and a later call reads it
					// again.
					if (closeInput && inputStream != null) {
						try {
							inputStream.CloseStream();
						}
						catch (IOException) {}
						inputStream = null;
					}
				}
			}
			else {
				// With neither a file nor a stream, the whole inputText is passed in one call.
				parser.AddText(inputText);
			}
		}

		public void CloseDocument()
		{
			// FinishWriting closes all open elements and the output; if it throws, started stays
			// true.
			output.FinishWriting();
			started = false;
		}

		public void WriteStartElement(string elemName, string prefixes)
		{
			Init();
			output.BeginElement(elemName, prefixes);
		}

		/// <summary>
		/// Closes the innermost open element; Init runs first, so the call still opens the target,
		/// and then fails with error 401 when no element is open.
		/// </summary>
		public void GetCodePageMode()
		{
			Init();
			output.EndElement();
		}

		public void WriteElement(string name, string prefix, string value)
		{
			Init();
			output.WriteElement(name, prefix, value);
		}

		public bool IsPrefixDefined(string elemName)
		{
			return parser.HasXPathMatch(elemName);
		}

		public bool HasNamespace(string v)
		{
			return parser.CanSelectNode(v);
		}

		public string LookupNamespace(string v)
		{
			return parser.GetAttribute(v);
		}

		/// <summary>
		/// Each branch handles a set (IsGet false, returns "") and a get (returns the value as
		/// text); any name not matched here goes to the base class. Names handled in one direction
		/// only (HasXPath, XContents, RawText) pass the other direction to the base.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry config)
		{
			if (
				(config.NameIs("HTMLComments") || config.NameIs("ErrorOnEmptyAttr") || config.NameIs("CheckPendingException") ||
				config.NameIs("CurrentElementOffset") || config.NameIs("ValidateLessThanSign")) ||
				config.NameIs("AllowReservedCharacters"))
			{
				return parser.ApplyConfigProperty(config);
			}

			if (config.NameIs("IgnoreBadAttributePrefixes")) {
				if (!config.IsGet()) {
					parser.SetIgnoreBadAttributes(config.GetBool());
					return "";
				}
				return parser.IsIgnoreBadAttributes().ToString();
			}
			if (config.NameIs("IgnoreBadElementPrefixes")) {
				if (!config.IsGet()) {
					parser.SetIgnoreBadElements(config.GetBool());
					return "";
				}
				return parser.IsIgnoreBadElements().ToString();
			}
			if (config.NameIs("CacheContent")) {
				if (!config.IsGet()) {
					parser.SetRetainContent(config.GetBool());
					return "";
				}
				return parser.IsRetainContent().ToString();
			}
			if (config.NameIs("ResolveXPathOnSet")) {
				if (!config.IsGet()) {
					parser.SetXPathResolved(config.GetBool());
					return "";
				}
				return parser.GetCharsetName().ToString();
			}
			if (config.NameIs("CustomNamespace")) {
				if (!config.IsGet()) {
					parser.GetStringLength(config.GetValue());
				}
				return "";
			}
			if (config.NameIs("PreserveWhitespace")) {
				if (!config.IsGet()) {
					parser.SetWhitespacePreserved(config.GetBool());
					return "";
				}
				return parser.ThrowPendingErrors().ToString();
			}
			// Here a set works as a query: it evaluates the value as an XPath and returns "True"
			// or "False".
			if (config.NameIs("HasXPath") && (!config.IsGet())) {
				return parser.HasXPathMatch(config.GetValue()).ToString();
			}
			if (config.NameIs("AllowLeadingDigit")) {
				if (!config.IsGet()) {
					parser.SetLeadingDigitAllowed(config.GetBool());
					return "";
				}
				return parser.IsLeadingDigitAllowed().ToString();
			}
			if (config.NameIs("FlushOnEOL")) {
				if (!config.IsGet()) {
					parser.SetWhitespaceReported(config.GetBool());
					return "";
				}
				return parser.IsWhitespaceReported().ToString();
			}
			if (config.NameIs("XContents") && config.IsGet()) {
				return parser.GetInnerContent();
			}
			if (config.NameIs("CloseInputStreamAfterProcess")) {
				if (!config.IsGet()) {
					closeInputStream = config.GetBool();
					return "";
				}
				return closeInputStream.ToString();
			}
			if (config.NameIs("CloseStream") || config.NameIs("CloseOutputStreamAfterProcess")) {
				if (!config.IsGet()) {
					closeOutputStream = config.GetBool();
					return "";
				}
				return closeOutputStream.ToString();
			}
			if (config.NameIs("QuoteChar")) {
				if (!config.IsGet()) {
					// Only the first character of the value is used; an empty value throws
					// IndexOutOfRangeException.
					output.SetQuoteChar(config.GetValue()[0]);
					return "";
				}
				return output.GetQuoteChar().ToString();
			}
			if (config.NameIs("EOL")) {
				if (!config.IsGet()) {
					output.GetStringLength(config.GetValue());
					return "";
				}
				return output.GetNewLineString();
			}
			if (config.NameIs("IncludeXMLDeclaration")) {
				if (!config.IsGet()) {
					includeDeclaration = config.GetBool();
					return "";
				}
				return includeDeclaration.ToString();
			}
			if (config.NameIs("Indent")) {
				if (!config.IsGet()) {
					output.SetThreadCulture(config.GetValue());
					return "";
				}
				return output.GetIndentString();
			}
			if (config.NameIs("ExtraSpaceChars")) {
				if (!config.IsGet()) {
					parser.SetExtraWhitespace(config.GetValue());
					return "";
				}
				return parser.GetExtraWhitespace();
			}
			if (config.NameIs("ExtraNameChars")) {
				if (!config.IsGet()) {
					parser.SetExtraNameChars(config.GetValue());
					return "";
				}
				return parser.GetExtraNameChars();
			}
			if (config.NameIs("Offset")) {
				// A set of Offset is accepted and ignored.
				if (!config.IsGet()) {
					return "";
				}
				return parser.GetReadPosition().ToString();
			}
			if (config.NameIs("IncludeElementPrefix")) {
				if (!config.IsGet()) {
					parser.SetKeepPrefixes(config.GetBool());
					return "";
				}
				return parser.HasStatus().ToString();
			}
			if (config.NameIs("DisableEvalEntityEvent")) {
				if (!config.IsGet()) {
					parser.SetUsePlatformSecurityApi(config.GetBool());
					return "";
				}
				return parser.IsEntityEventDisabled().ToString();
			}
			if (config.NameIs("FireAttributeEvent")) {
				if (!config.IsGet()) {
					parser.SetAttributeStreaming(config.GetBool());
					return "";
				}
				return parser.IsMacOSX().ToString();
			}
			if (config.NameIs("StringProcessingOptions")) {
				if (!config.IsGet()) {
					parser.SetStringFlags(config.GetInt());
					return "";
				}
				return parser.IsWindowsPlatform().ToString();
			}
			if (config.NameIs("RawText") && config.IsGet()) {
				return parser.GetRawText();
			}
			return base.ApplyConfigProperty(config);
		}

		// private methods
		private void Init()
		{
			// Target setup order matters: ParseLong("a.xml") sets the file and clears any stream,
			// then SetOutputStream(s) with a non-null s clears the file again, so a caller stream
			// wins over outputFile.
			if (!started) {
				// set up file location property
				if (this.GetStringLength(outputFile) > 0) {
					LocalFile f = new LocalFile(outputFile);
					if (!overwrite && f.Exists()) {
						throw new CryptoException(304, "OutputFile already exists and Overwrite is False.");
					}
				}
				output.ParseLong(outputFile);
				output.SetOutputStream(outputStream);

				// then output xml declaration
				output.SetCloseStream(closeOutputStream);
				// The encoding attribute is written only when the declaration has a non-empty
				// encoding, and it names the output's current code page.
				if (!declaration.IsVersionEmpty() && includeDeclaration) {
					output.WriteXmlDeclaration(declaration.GetVersion(), !ByteArrayHelper.IsEmpty(declaration.GetEncoding()), declaration.GetStandalone());
				}

				// Set only after the checks pass, so a failed overwrite check leaves the next
				// write to try again.
				started = true;
			}
		}

		// pass-thru method for inner classes
		public void NotifyName(string str)
		{
			if (events != null) events.FireName(str);
		}

		// pass-thru method for inner classes
		public void NotifyAttributeAdded(string str, string extra)
		{
			if (events != null) events.FireAttributeAdded(str, extra);
		}
	
		// pass-thru method for inner classes
		public void NotifyCommentWritten(string data)
		{
			if (events != null) events.FireComment(data);
		}

		// pass-thru method for inner classes
		public void NotifyTextWritten(string data)
		{
			if (events != null) events.FireText(data);
		}

		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyNamespaces(string name, string[] attributes)
		{
			if (events != null) events.FireNamespaces(name, attributes);
		}

		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyElementWritten(string name, string prefix, string currentXmlnss, bool validNamespace)
		{
			if (events != null) events.FireElement(name, prefix, currentXmlnss, validNamespace);
		}
	
		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyAttributeWritten(string name, string prefix, string currentXmlnss, bool validNamespace)
		{
			if (events != null) events.FireAttribute(name, prefix, currentXmlnss, validNamespace);
		}

		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyCDataWritten(string data)
		{
			if (events != null) events.FireCData(data);
		}

		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyEntityWritten(string data)
		{
			if (events != null) events.FireEntity(data);
		}

		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyProcessingInstruction(string entity, string text)
		{
			if (events != null) events.FireProcessingInstruction(entity, text);
		}

		// pass-thru method for inner classes
		// Calls the event handler if it exits
		public void NotifyDocumentTypeWritten(string data)
		{
			if (events != null) events.FireDocumentType(data);
		}

		/// <summary>
		/// XmlTextOutput reports its errors to this object as its listener, so output errors also
		/// reach the event handler here.
		/// </summary>
		public override void FireError(int code, string data)
		{
			if (events != null) events.FireError(code, data);
		}

		public void NotifyMessage(string comment)
		{
			if (events != null) events.FireMessage(comment);
		}
	}
}
