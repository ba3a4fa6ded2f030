/*
 * Wraps a push-style XML parser and an asynchronous XML writer in one object that takes input from
 * text, a file or a stream and produces output on demand. GetLastMessage feeds the parser, either
 * with the stored inputText or with chunks read from a file or stream, and query methods such as
 * GetElementName and ParseLong pass through to the parser. Every output method first calls
 * EnsureOutputStartedAsync, which configures the writer with the output file, stream and close
 * flag and may write a declaration, once per session until GetCharsetMode closes the writer. Named
 * settings go through ProcessConfigItemAsync, and callbacks raised on this object are relayed to
 * an optional IPathEvents owner. Reset and ResetAsync restore per-run fields to defaults, but they
 * leave the stream fields and the close-after-process flags unchanged.
 */
using CloudStorage2.ShortNames;
using System;
using System.Text;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>
    /// This class provides a way to process XML from within code or as you're reading a
    /// stream.
    /// </summary>
    internal sealed class XmlProcessor : CryptoProviderBase, IContainerEvents, IErrorSink
    {
        /* The parser being used to read XML. */
        XmlPushParser parser;
        /* The writer being used to write XML. */
        AsyncXmlWriter writer;

        /// <summary>
        /// Replaced with an empty builder by Reset and ResetAsync.
        /// </summary>
        private StringBuilder contentCache = new StringBuilder();

        /// <summary>
        /// When false, EnsureOutputStartedAsync refuses to start output for a non-empty outputFile
        /// whose LocalFileInfo reports G() as true. Reset and ResetAsync set it back to false.
        /// </summary>
        private bool overwrite;
        /// <summary>
        /// Supplies the version, encoding and standalone values when output starts. A declaration
        /// is written only if its version is not empty, and Reset calls its own Reset.
        /// </summary>
        private XmlDeclaration declaration = new XmlDeclaration();

        /* The input text that is processed when no file or stream is given. */
        private String inputText = "";

        /* The file being read as input. */
        private String inputFile = "";

        /* The output file being written to. */
        private String outputFile = "";

        /* True if the input stream should be closed by the tool. */
        private bool closeInputStream = false;

        /* The input stream that is being read. */
        private ContentStream inputStream = null;

        /* The output stream that is being written to. */
        private ContentStream outputStream = null;
        /// <summary>
        /// Applies only to caller-supplied streams: GetLastMessage copies it into closeInputStream
        /// when inputFile is empty, while a stream opened from inputFile is always closed. It is
        /// set through the "CloseInputStreamAfterProcess" setting, and Reset does not touch it.
        /// </summary>
        private bool closeInputStreamAfterProcess = true;
        /// <summary>
        /// Handed to the writer through SetCloseStream when output starts, so a change made after
        /// output has started has no effect until the next output session. It is set through
        /// "CloseStream" or "CloseOutputStreamAfterProcess" and survives Reset.
        /// </summary>
        private bool closeOutputStream = true;

        /// <summary>
        /// Guards the one-time writer setup. EnsureOutputStartedAsync sets it, and GetCharsetMode,
        /// Reset and ResetAsync clear it, so the next write after a close reads outputFile, the
        /// stream and the flags again and may write another declaration.
        /// </summary>
        private bool outputStarted = false;

        /// <summary>
        /// Combined with a non-empty declaration version to decide whether a declaration is
        /// written; it is set by the "IncludeXMLDeclaration" setting.
        /// </summary>
        private bool includeXmlDeclaration = true;

        /// <summary>
        /// Stays null when the owner does not implement IPathEvents, and then every relay method at
        /// the end of the class does nothing.
        /// </summary>
        private IPathEvents events = null;

        /// <summary>
        /// The context goes to the base class and to both the parser and the writer.
        /// </summary>
        public XmlProcessor(Object owner, Object context) : base(context)
        {
            // A null owner also fails this test, which leaves events null.
            if (owner is IPathEvents)
            {
                events = (IPathEvents)owner;
            }

            // Both helpers receive this object, and they must exist before Reset runs below,
            // because Reset calls into each of them.
            parser = new XmlPushParser(this, context);
            writer = new AsyncXmlWriter(this, context);
            // A CodecException from Reset is swallowed, so construction still succeeds with
            // whatever state Reset reached; any other exception propagates out of the constructor.
            try
            {
                this.Reset();
                return;
            }
            catch (CodecException)
            {
                return;
            }
        }

        /// <summary>
        /// Disposes the parser, then the writer, then the base class. The streams held in
        /// inputStream and outputStream are not closed here.
        /// </summary>
        public override void DisposeCore(bool disposing)
        {
            parser.DisposeCore(disposing);
            writer.DisposeCore(disposing);
            base.DisposeCore(disposing);
        }

        /// <summary>
        /// Only forwards the flag to parser.SetBuildDom.
        /// </summary>
        public void SetBuffering(bool enabled)
        {
            parser.SetBuildDom(enabled);
        }

        /// <summary>
        /// The stored text is used by GetLastMessage only when no input stream is set and inputFile
        /// is empty.
        /// </summary>
        public void SetSource(String text)
        {
            inputText = text;
        }

        /// <summary>
        /// Converts the bytes the writer has accumulated into a string through StringUtil.Utf8Text.
        /// </summary>
        public string GetOutputText()
        {
            return StringUtil.Utf8Text(writer.GetBytes());
        }

        /// <summary>
        /// Returns the parser's node level.
        /// </summary>
        public int GetCount()
        {
            return parser.GetNodeLevel();
        }

        /// <summary>
        /// Returns the parser's child-node list.
        /// </summary>
        public ObjectList2 GetCurrentNode()
        {
            return parser.GetChildNodes();
        }

        /// <summary>
        /// Returns the name of the parser's current node.
        /// </summary>
        public String GetElementName()
        {
            return parser.GetCurrentNodeName();
        }

        /// <summary>
        /// Returns the name of the parser's parent node.
        /// </summary>
        public String GetPrefix()
        {
            return parser.GetParentNodeName();
        }

        /// <summary>
        /// Returns the parser's last match.
        /// </summary>
        public String GetNamespace()
        {
            return parser.GetLastMatch();
        }

        /// <summary>
        /// Hands the string to parser.ValidateXPath and stores nothing here.
        /// </summary>
        public void SetText(string path)
        {
            parser.ValidateXPath(path);
        }

        /// <summary>
        /// Returns the parser's indentation text.
        /// </summary>
        public String GetValue()
        {
            return parser.GetIndentationText();
        }

        /// <summary>
        /// Returns the parser's node value.
        /// </summary>
        public String GetCharset()
        {
            return parser.GetNodeValue();
        }

        /// <summary>
        /// Mirrors Reset but awaits parser.ResetParserAsync instead of calling parser.Reset, so the
        /// two field lists must be kept in step. Neither method clears inputStream, outputStream,
        /// closeInputStreamAfterProcess or closeOutputStream.
        /// </summary>
        public async Task ResetAsync()
        {
            inputText = "";
            contentCache = new StringBuilder();
            inputFile = "";
            outputFile = "";
            declaration.Reset();
            overwrite = false;
            closeInputStream = false;
            outputStarted = false;
            includeXmlDeclaration = true;

            await parser.ResetParserAsync();
            writer.Reset();
        }

        /// <summary>
        /// The synchronous reset that the constructor uses. It returns the same fields to the same
        /// defaults as ResetAsync.
        /// </summary>
        public void Reset()
        {
            inputText = "";
            contentCache = new StringBuilder();
            inputFile = "";
            outputFile = "";
            declaration.Reset();
            overwrite = false;
            closeInputStream = false;
            outputStarted = false;
            includeXmlDeclaration = true;

            parser.Reset();
            writer.Reset();
        }

        /// <summary>
        /// Runs the input through the parser, choosing the source in a fixed order: a non-empty
        /// inputFile, then a non-null inputStream, then inputText. For example, with inputFile set
        /// to "a.xml" and a stream also set, the file is opened, the stored stream is replaced, and
        /// closeInputStream becomes true. The cast binds GetCharCount to the base class version,
        /// whose result is compared with zero; this class's own GetCharCount(string) would throw
        /// code 702.
        /// </summary>
        public async Task GetLastMessage()
        {
            if (inputStream != null || ((CryptoProviderBase)this).GetCharCount(inputFile) > 0)
            {
                try
                {
                    // The parser is reset only on the file and stream paths. The inputText path
                    // below appends to whatever state the parser already holds.
                    await parser.ResetParserAsync();
                    if (((CryptoProviderBase)this).GetCharCount(inputFile) > 0)
                    {
                        // Overwrites any caller-supplied stream in the field, and the finally
                        // block later closes it and sets the field to null.
                        inputStream = new FileChunkReader(inputFile);
                        closeInputStream = true;
                    }
                    else
                    {
                        // For a caller-supplied stream, whether it is closed afterwards follows
                        // the CloseInputStreamAfterProcess setting.
                        closeInputStream = closeInputStreamAfterProcess;
                    }
                    // The text is decoded with the charset taken from settings.
                    TextReader inputReader = NetHelpers.CreateTextReader(inputStream, settings.GetCharset());
                    // The buffer holds 4096 × 32 = 131,072 chars. Each non-empty read becomes one
                    // string that is passed to AppendChunkAsync in order, and the loop ends when
                    // ReadAsync returns 0. For example, 300,000 chars read in full buffers arrive
                    // as 131,072, 131,072 and 37,856.
                    char[] array = new char[4096 * 32];
                    int num;
                    string text;
                    while ((num = await inputReader.ReadAsync(array, 0, array.Length)) > 0)
                    {
                        text = new string(array, 0, num);
                        await parser.AppendChunkAsync(text);
                    }
                    inputReader = null;
                    array = null;
                }
                catch (IOException e)
                {
                    // Only an IOException is wrapped, as CodecException 305 with the file name
                    // quoted; when the input is a stream that name is empty. Other exceptions
                    // propagate unchanged, and the finally block still runs in every case.
                    throw new CodecException(305, "Can't read file \"" + inputFile + "\": " + CodecException.FormatMessage(e));
                }
                finally
                {
                    // An IOException thrown while closing is ignored. Setting the field to null
                    // means a later call with an empty inputFile falls back to inputText. When the
                    // stream is not closed, it stays set, and the next call reads it from its
                    // current position.
                    if (closeInputStream && inputStream != null)
                    {
                        try
                        {
                            inputStream.CloseContent();
                        }
                        catch (IOException)
                        {
                        }
                        inputStream = null;
                    }
                }
            }
            else
            {
                // Text input is appended in a single chunk without a parser reset. Finishing the
                // parse, for every source, is left to ThrowIfCancellationRequested, which awaits
                // parser.FinishAsync.
                await parser.AppendChunkAsync(inputText);
            }
        }

        /// <summary>
        /// Closes the writer and clears outputStarted, so the next output call runs the full setup
        /// again against the current outputFile and outputStream.
        /// </summary>
        public async Task GetCharsetMode()
        {
            await writer.CloseAsync();
            outputStarted = false;
        }

        /// <summary>
        /// Ensures output has started, then writes a start element through WriteStartElementAsync
        /// with the given name and namespace.
        /// </summary>
        public async Task AddAttributeAsync(string name, string namespaceUri)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteStartElementAsync(name, namespaceUri);
        }

        /// <summary>
        /// Ensures output has started, then ends the current element through WriteEndElementAsync.
        /// </summary>
        public async Task CancelIfRequested()
        {
            await EnsureOutputStartedAsync();
            await writer.WriteEndElementAsync();
        }

        /// <summary>
        /// Ensures output has started, then writes an attribute through WriteAttributeAsync.
        /// </summary>
        public async Task WriteElementAsync(string name, string namespaceUri, string value)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteAttributeAsync(name, namespaceUri, value);
        }

        /// <summary>
        /// Ensures output has started, then writes the text through WriteCDataAsync.
        /// </summary>
        public async Task WriteTextAsync(string text)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteCDataAsync(text);
        }

        /// <summary>
        /// Ensures output has started, then writes the text through WriteCommentAsync.
        /// </summary>
        public async Task SetLastMessage(string text)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteCommentAsync(text);
        }

        /// <summary>
        /// Ensures output has started, then writes an element with string content through
        /// WriteElementStringAsync, passing the second argument as its prefix.
        /// </summary>
        public async Task WriteAttributeAsync(string name, string prefix, string value)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteElementStringAsync(name, prefix, value);
        }

        /// <summary>
        /// Ensures output has started, then passes the text to WriteRawAsync.
        /// </summary>
        public async Task SetDescription(string text)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteRawAsync(text);
        }

        /// <summary>
        /// Ensures output has started, then passes the text to WriteStringAsync.
        /// </summary>
        public async Task WriteCommentAsync(string text)
        {
            await EnsureOutputStartedAsync();
            await writer.WriteStringAsync(text);
        }

        public async Task SetCharset(string text)
        {
            throw new CodecException(702, "Not yet implemented.");
        }

        /// <summary>
        /// Calls parser.NavigateDom(true) synchronously; the returned task is already complete.
        /// </summary>
        public async Task BeginAsync()
        {
            parser.NavigateDom(true);
        }

        /// <summary>
        /// Calls parser.NavigateDom(false) synchronously.
        /// </summary>
        public async Task GetDefaultCharsetMode()
        {
            parser.NavigateDom(false);
        }

        public async Task GetCharCount(string text)
        {
            throw new CodecException(702, "Not yet implemented.");
        }

        /// <summary>
        /// Awaits the parser's SelectNodesAsync with the given path.
        /// </summary>
        public async Task ParseLong(string path)
        {
            await parser.SelectNodesAsync(path);
        }

        /// <summary>
        /// Awaits the parser's SelectPathAsync with the given name.
        /// </summary>
        public async Task ReadNodeAsync(string name)
        {
            await parser.SelectPathAsync(name);
        }

        /// <summary>
        /// Only stores the stream. The next GetLastMessage reads it if inputFile is empty, and
        /// whether it is closed afterwards depends on closeInputStreamAfterProcess.
        /// </summary>
        public async Task SetInputStreamAsync(ContentStream stream)
        {
            inputStream = stream;
        }

        /// <summary>
        /// Only stores the stream. It reaches the writer when output next starts, so a stream set
        /// after output has started is ignored until GetCharsetMode or a reset.
        /// </summary>
        public async Task SetOutputStreamAsync(ContentStream stream)
        {
            outputStream = stream;
        }

        /// <summary>
        /// Returns parser.MatchesPath synchronously, wrapped in a completed task.
        /// </summary>
        public async Task<bool> IsValidAsync(string name)
        {
            return parser.MatchesPath(name);
        }

        /// <summary>
        /// Returns parser.TrySelectPath synchronously.
        /// </summary>
        public async Task<bool> HasAttributeAsync(string name)
        {
            return parser.TrySelectPath(name);
        }

        /// <summary>
        /// Returns parser.ReadAttribute for the given name.
        /// </summary>
        public async Task<string> ReadValueAsync(string name)
        {
            return parser.ReadAttribute(name);
        }

        /// <summary>
        /// Completes parsing by awaiting parser.FinishAsync. Chunks fed by GetLastMessage are not
        /// finished until this call.
        /// </summary>
        public async Task ThrowIfCancellationRequested()
        {
            Task task = parser.FinishAsync();
            await task;
        }

        /// <summary>
        /// Settings are matched by name. The parser handles a fixed group directly, a matching name
        /// reads its value when AsksForValue() holds and otherwise sets it, and names that match nothing go to
        /// the base class.
        /// </summary>
        protected internal async override Task<string> ProcessConfigItemAsync(ApiRequest request)
        {
            // These six names are handed whole to the parser's own ProcessConfigItemAsync, for
            // both reading and setting, and its result is returned unchanged.
            if (request.NameEquals("HTMLComments") || request.NameEquals("ErrorOnEmptyAttr") || request.NameEquals("CheckPendingException") || request.NameEquals("CurrentElementOffset") || request.NameEquals("ValidateLessThanSign") || request.NameEquals("AllowReservedCharacters"))
            {
                string data = await parser.ProcessConfigItemAsync(request);
                return data;
            }
            else
            {
                if (request.NameEquals("IgnoreBadAttributePrefixes"))
                {
                    if (request.AsksForValue())
                    {
                        return "" + parser.ThrowPendingErrors();
                    }
                    parser.SetIgnoreBadAttributePrefixes(request.ValueAsBool());
                }
                else
                {
                    if (request.NameEquals("IgnoreBadElementPrefixes"))
                    {
                        if (request.AsksForValue())
                        {
                            return "" + parser.IgnoresBadElementPrefixes();
                        }
                        parser.SetIgnoreBadElementPrefixes(request.ValueAsBool());
                    }
                    else
                    {
                        if (request.NameEquals("CacheContent"))
                        {
                            if (request.AsksForValue())
                            {
                                return "" + parser.IsCacheContent();
                            }
                            parser.SetCacheContent(request.ValueAsBool());
                        }
                        else
                        {
                            if (request.NameEquals("ResolveXPathOnSet"))
                            {
                                if (request.AsksForValue())
                                {
                                    return "" + parser.IsResolvingXPath();
                                }
                                parser.SetResolvingXPath(request.ValueAsBool());
                            }
                            else
                            {
                                if (request.NameEquals("CustomNamespace"))
                                {
                                    if (request.AsksForValue())
                                    {
                                        // A query returns an empty string. A set passes the text
                                        // to parser.SetDescription.
                                        return "";
                                    }
                                    parser.SetDescription(request.ValueText());
                                }
                                else
                                {
                                    if (request.NameEquals("PreserveWhitespace"))
                                    {
                                        if (request.AsksForValue())
                                        {
                                            return "" + parser.IsPreservingWhitespace();
                                        }
                                        parser.SetPreservingWhitespace(request.ValueAsBool());
                                    }
                                    else
                                    {
                                        // HasXPath only answers a query with the given path. In
                                        // the AsksForValue() case it falls through to the later branches.
                                        if (request.NameEquals("HasXPath") && !request.AsksForValue())
                                        {
                                            return "" + parser.MatchesPath(request.ValueText());
                                        }
                                        else
                                        {
                                            if (request.NameEquals("AllowLeadingDigit"))
                                            {
                                                if (request.AsksForValue())
                                                {
                                                    return "" + parser.IsAllowingLeadingDigit();
                                                }
                                                parser.SetAllowingLeadingDigit(request.ValueAsBool());
                                            }
                                            else
                                            {
                                                if (request.NameEquals("FlushOnEOL"))
                                                {
                                                    if (request.AsksForValue())
                                                    {
                                                        return "" + parser.IsNormalizingNewlines();
                                                    }
                                                    parser.SetNormalizingNewlines(request.ValueAsBool());
                                                }
                                                else
                                                {
                                                    // Query only. A set request with this name matches
                                                    // nothing below and ends in the base class.
                                                    if (request.NameEquals("XContents") && request.AsksForValue())
                                                    {
                                                        return parser.GetNodeContents();
                                                    }
                                                    else
                                                    {
                                                        if (request.NameEquals("CloseInputStreamAfterProcess"))
                                                        {
                                                            if (request.AsksForValue())
                                                            {
                                                                // Boolean answers are built with "" + bool, which
                                                                // gives "True" or "False".
                                                                return "" + closeInputStreamAfterProcess;
                                                            }
                                                            closeInputStreamAfterProcess = request.ValueAsBool();
                                                        }
                                                        else
                                                        {
                                                            if (request.NameEquals("CloseStream") || request.NameEquals("CloseOutputStreamAfterProcess"))
                                                            {
                                                                if (request.AsksForValue())
                                                                {
                                                                    return "" + closeOutputStream;
                                                                }
                                                                closeOutputStream = request.ValueAsBool();
                                                            }
                                                            else
                                                            {
                                                                if (request.NameEquals("QuoteChar"))
                                                                {
                                                                    if (request.AsksForValue())
                                                                    {
                                                                        return "" + writer.GetQuoteChar();
                                                                    }
                                                                    // Only the first character of the text is kept: "'x"
                                                                    // sets the quote character to '\''. Empty text
                                                                    // throws IndexOutOfRangeException.
                                                                    writer.SetQuoteChar(request.ValueText()[0]);
                                                                }
                                                                else
                                                                {
                                                                    if (request.NameEquals("EOL"))
                                                                    {
                                                                        if (request.AsksForValue())
                                                                        {
                                                                            // A null string from the writer is reported as an
                                                                            // empty string. The same holds for Indent,
                                                                            // ExtraSpaceChars and ExtraNameChars.
                                                                            return writer.GetNewLineString() ?? "";
                                                                        }
                                                                        writer.SetNewLineString(request.ValueText());
                                                                    }
                                                                    else
                                                                    {
                                                                        if (request.NameEquals("IncludeXMLDeclaration"))
                                                                        {
                                                                            if (request.AsksForValue())
                                                                            {
                                                                                return "" + includeXmlDeclaration;
                                                                            }
                                                                            includeXmlDeclaration = request.ValueAsBool();
                                                                        }
                                                                        else
                                                                        {
                                                                            if (request.NameEquals("Indent"))
                                                                            {
                                                                                if (request.AsksForValue())
                                                                                {
                                                                                    return writer.GetIndentString() ?? "";
                                                                                }
                                                                                writer.SetIndentString(request.ValueText());
                                                                            }
                                                                            else
                                                                            {
                                                                                if (request.NameEquals("ExtraSpaceChars"))
                                                                                {
                                                                                    if (request.AsksForValue())
                                                                                    {
                                                                                        return parser.GetExtraWhitespaceChars() ?? "";
                                                                                    }
                                                                                    parser.SetExtraWhitespaceChars(request.ValueText());
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (request.NameEquals("ExtraNameChars"))
                                                                                    {
                                                                                        if (request.AsksForValue())
                                                                                        {
                                                                                            return parser.GetExtraNameStartChars() ?? "";
                                                                                        }
                                                                                        parser.SetExtraNameStartChars(request.ValueText());
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (request.NameEquals("Offset"))
                                                                                        {
                                                                                            if (request.AsksForValue())
                                                                                            {
                                                                                                return "" + parser.GetPosition();
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (request.NameEquals("IncludeElementPrefix"))
                                                                                            {
                                                                                                if (request.AsksForValue())
                                                                                                {
                                                                                                    return "" + parser.ThrowIfCancellationRequested();
                                                                                                }
                                                                                                parser.SetNamespaceAware(request.ValueAsBool());
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (request.NameEquals("DisableEvalEntityEvent"))
                                                                                                {
                                                                                                    if (request.AsksForValue())
                                                                                                    {
                                                                                                        return "" + parser.IsEntityEventDisabled();
                                                                                                    }
                                                                                                    parser.SetEntityEventDisabled(request.ValueAsBool());
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (request.NameEquals("FireAttributeEvent"))
                                                                                                    {
                                                                                                        if (request.AsksForValue())
                                                                                                        {
                                                                                                            return "" + parser.IsKeepingDeclarations();
                                                                                                        }
                                                                                                        parser.SetKeepingDeclarations(request.ValueAsBool());
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (request.NameEquals("StringProcessingOptions"))
                                                                                                        {
                                                                                                            if (request.AsksForValue())
                                                                                                            {
                                                                                                                return "" + parser.GetStringOptions();
                                                                                                            }
                                                                                                            // The value is read as an int, and a query returns
                                                                                                            // it as decimal text.
                                                                                                            parser.SetStringOptions(request.ValueAsInt());
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // Query only, like XContents; a set request with
                                                                                                            // this name goes to the base class.
                                                                                                            if (request.NameEquals("RawText") && request.AsksForValue())
                                                                                                            {
                                                                                                                return parser.GetCharsetMode();
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Every name not matched above, and the set form of
                                                                                                                // the query-only names, ends up here.
                                                                                                                string data = await BaseProcessConfigItemAsync(request);
                                                                                                                return data;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Each handled set request, as opposed to a query, returns an empty string.
                return "";
            }
        }

        /// <summary>
        /// Lets the dispatcher reach the base class's handling of unmatched names through this one
        /// member.
        /// </summary>
        private async Task<string> BaseProcessConfigItemAsync(ApiRequest request) => await base.ProcessConfigItemAsync(request);

        /// <summary>
        /// Runs the writer setup once per output session. The outputStarted flag is set only after
        /// every step has succeeded, so if the existing-file check or the declaration write throws,
        /// the next output call repeats the whole setup.
        /// </summary>
        private async Task EnsureOutputStartedAsync()
        {
            if (!outputStarted)
            {
                // The cast binds the base GetCharCount, for the same reason as in GetLastMessage.
                // An empty outputFile skips the existing-file check entirely.
                if (((CryptoProviderBase)this).GetCharCount(outputFile) > 0)
                {
                    LocalFileInfo existingOutput = new LocalFileInfo(outputFile);
                    // When overwrite is false and existingOutput.G() returns true, setup stops
                    // with CodecException 304 before the writer is configured.
                    if (!overwrite && existingOutput.G())
                    {
                        throw new CodecException(304, "OutputFile already exists and Overwrite is False.");
                    }
                }
                // The file path, which may be empty, and the stored stream are both handed to the
                // writer, followed by the close flag that was current at this moment.
                writer.SetFilePath(outputFile);
                await writer.SetStreamAsync(this.outputStream);
                writer.SetCloseStream(closeOutputStream);
                if (!this.declaration.HasEmptyVersion() && this.includeXmlDeclaration)
                {
                    // The second argument is a bool telling whether the encoding is non-empty, not
                    // the encoding text itself. For example, version "1.0" with an empty encoding
                    // requests a declaration with false for that flag.
                    await this.writer.WriteDeclarationAsync(this.declaration.GetVersion(), !StringUtil.IsEmpty(this.declaration.GetEncoding()), this.declaration.IsStandalone());
                }
                outputStarted = true;
            }
        }

        /// <summary>
        /// Relays to events.RaiseText, or does nothing when no owner is attached.
        /// </summary>
        public void RaiseText(string text)
        {
            if (events != null)
            {
                events.RaiseText(text);
            }
        }

        /// <summary>
        /// Relays the pair to events.RaiseMetaTag.
        /// </summary>
        public void RaisePair(string name, string value)
        {
            if (events != null)
            {
                events.RaiseMetaTag(name, value);
            }
        }

        /// <summary>
        /// Relays the name to events.RaiseEntity.
        /// </summary>
        public void RaiseName(string name)
        {
            if (events != null)
            {
                events.RaiseEntity(name);
            }
        }

        /// <summary>
        /// Relays the value to events.RaiseWhitespace.
        /// </summary>
        public void RaiseValue(string value)
        {
            if (events != null)
            {
                events.RaiseWhitespace(value);
            }
        }

        /// <summary>
        /// Relays the name and array to events.RaiseNamespaces.
        /// </summary>
        public void RaiseList(string name, string[] values)
        {
            if (events != null)
            {
                events.RaiseNamespaces(name, values);
            }
        }

        /// <summary>
        /// Relays to events.RaiseStartElement with the same four arguments in the same order.
        /// </summary>
        public void RaiseDetails(string namespaceUri, string element, string qualifiedName, bool isEmpty)
        {
            if (events != null)
            {
                events.RaiseStartElement(namespaceUri, element, qualifiedName, isEmpty);
            }
        }

        /// <summary>
        /// Relays to events.RaiseEndElement with the same four arguments in the same order.
        /// </summary>
        public void RaiseExtended(string namespaceUri, string element, string qualifiedName, bool isEmpty)
        {
            if (events != null)
            {
                events.RaiseEndElement(namespaceUri, element, qualifiedName, isEmpty);
            }
        }

        /// <summary>
        /// Relays the text to events.RaiseResource.
        /// </summary>
        public void RaiseAttribute(string text)
        {
            if (events != null)
            {
                events.RaiseResource(text);
            }
        }

        /// <summary>
        /// Relays the text to events.RaiseComment.
        /// </summary>
        public void RaiseElement(string text)
        {
            if (events != null)
            {
                events.RaiseComment(text);
            }
        }

        /// <summary>
        /// Relays both strings to events.RaiseProcessingInstruction.
        /// </summary>
        public void RaiseTagPair(string first, string second)
        {
            if (events != null)
            {
                events.RaiseProcessingInstruction(first, second);
            }
        }

        /// <summary>
        /// Relays the text to events.RaiseDocumentType.
        /// </summary>
        public void RaiseLabel(string text)
        {
            if (events != null)
            {
                events.RaiseDocumentType(text);
            }
        }

        /// <summary>
        /// Overrides the base handler so that errors go to events.RaiseError. When no owner is
        /// attached, the error is dropped here rather than passed to the base class.
        /// </summary>
        public override void FireError(int code, string description)
        {
            if (events != null)
            {
                events.RaiseError(code, description);
            }
        }

        /// <summary>
        /// Relays the text to events.RaiseCData.
        /// </summary>
        public void RaiseEnd(string text)
        {
            if (events != null)
            {
                events.RaiseCData(text);
            }
        }
    }
}
