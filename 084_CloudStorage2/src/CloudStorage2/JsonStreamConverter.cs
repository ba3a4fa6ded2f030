/*
 * Reads JSON into a JsonCursor and writes JSON tokens, checking each token against a nesting state
 * machine. Input comes from the inputData string, or from a caller stream or input file, which is
 * read in character chunks. Output goes to an assigned stream, to an output file, or to an
 * in-memory StringBuilder. The writer keeps its nesting in a NavigationHistory. OpenOutput runs on
 * the first top-level token, the history's mode then decides which tokens are legal and where
 * commas go, and reaching mode 4 closes the output. Options are read and set by name through
 * GetSetting, and events go to an optional IBucketEvents callback.
 */
using CloudStorage2.ShortNames;
using System;

namespace CloudStorage2
{
    internal sealed partial class JsonStreamConverter : ITimeoutSettings, IAsyncPathEvents
    {
        /// <summary>
        /// Does all parsing, node selection and tree editing. Most public getters and setters below
        /// pass straight through to it, and both reset methods clear it with ResetCursor.
        /// </summary>
        private JsonCursor reader;
        private bool started;
        private IBucketEvents events;
        /// <summary>
        /// ReadInputAsync parses this text when no input stream is assigned and no input file name
        /// is set. SetInputPath stores its argument here, so that argument is parsed as JSON text
        /// rather than opened as a file.
        /// </summary>
        private string inputData = "";
        /// <summary>
        /// Receives the written JSON when no output stream or output file is active. OpenOutput
        /// empties it at the start of each top-level write, and GetOutput and its aliases return
        /// its text.
        /// </summary>
        private System.Text.StringBuilder output = new System.Text.StringBuilder();
        private string inputFile = "";
        private string outputFile = "";
        /// <summary>
        /// Set again on every read or write. They are true when this class opened a file itself;
        /// for a caller's stream they are copied from the matching *AfterProcess flag.
        /// </summary>
        private bool closeInput = false;
        private bool closeOutput = false;
        private ContentStream inputStream = null;
        private ContentStream outputStream = null;
        /// <summary>
        /// These apply only to streams handed in through SetStreamAsync and AssignWriterAsync,
        /// because streams opened from file names are always closed. Both can be read and set by
        /// name through GetSetting.
        /// </summary>
        private bool closeInputStreamAfterProcess = true;
        private bool closeOutputStreamAfterProcess = true;
        private bool prettyPrint = false;
        /// <summary>
        /// When this is non-empty after a read and the cursor holds that node, ReadInputAsync
        /// reports the node's value by throwing a CodecException with code 0. Both reset methods
        /// set it back to empty.
        /// </summary>
        private string targetXPath = "";
        private bool firstWrite = true;
        /// <summary>
        /// Both are passed to JsonCursor.EscapeJsonText for property names and string values. They
        /// can be toggled through the Escape8BitASCII and EscapeForwardSlashes settings.
        /// </summary>
        private bool escape8BitAscii = true;
        private bool escapeForwardSlashes = true;
        /// <summary>
        /// Writer nesting state. Its current mode tells WriteTokenAsync which tokens may come next,
        /// and its current visit count says whether a comma has to come first.
        /// </summary>
        private NavigationHistory history = new NavigationHistory();
        /// <summary>
        /// The callback is kept only if it implements IBucketEvents. Otherwise events stays null
        /// and every Fire method does nothing. A CodecException from Reset is swallowed so it can't
        /// stop construction.
        /// </summary>
        public JsonStreamConverter(object callback, object owner) : base(owner)
        {
            if (callback is IBucketEvents) {
                events = (IBucketEvents)callback;
            }
            reader = new JsonCursor(this, syncObject);
            settings.ParseCharsetSpec("UTF-8");
            try {
                this.Reset();
            } catch (CodecException) {
            }
        }
        /// <summary>
        /// Reports the cursor's BuildDom option. ReadInputAsync refuses to run with it on when
        /// InputFormat is not 0.
        /// </summary>
        public bool IsRunning()
        {
            return reader.BuildDomOption();
        }
        public void SetEnabled(bool value)
        {
            reader.SetBuildDomOption(value);
        }
        public void SetInputPath(string value)
        {
            inputData = value;
        }
        public string GetOutput()
        {
            return output.ToString();
        }
        public ObjectList2 GetNodeContext()
        {
            return reader.SelectedNodeInfo();
        }
        public int GetLevel()
        {
            return reader.SelectedCount();
        }
        public string GetElementName()
        {
            return reader.CapturedContainer();
        }
        public JsonNode GetState()
        {
            return reader.SelectedJsonNode;
        }
        public int GetPosition()
        {
            return reader.TokenStartPosition();
        }
        public string GetXPath()
        {
            return reader.SelectedParentName();
        }
        public string GetNamespace()
        {
            return reader.SelectedPath();
        }
        /// <summary>
        /// Moves the cursor's selection to the node named by value; it does not rename anything.
        /// Renaming is done by SetElementAsync.
        /// </summary>
        public void SetElementName(string value)
        {
            reader.MoveToNode(value);
        }
        public string GetLastError()
        {
            return reader.SelectedText();
        }
        public string GetErrorMessage()
        {
            return reader.SelectedNodeValue();
        }
        /// <summary>
        /// Stored as the cursor's read-options value. The StringProcessingOptions setting reaches
        /// the same value through this getter and SetStringOptions.
        /// </summary>
        public int GetStringOptions()
        {
            return reader.ReadOptionsValue();
        }
        public bool IsXTextShown()
        {
            return reader.AllowEmptyValuesOption();
        }
        public void SetStringOptions(int value)
        {
            reader.SetReadOptionsValue(value);
        }
        public void SetXTextShown(bool value)
        {
            reader.SetAllowEmptyValuesOption(value);
        }
        /// <summary>
        /// Looks each name up in this chain. A get request (AsksForValue) returns the value as
        /// text, so bools come back as "True" or "False". A set request applies the value and
        /// returns an empty string. Names not handled here go to base.GetSetting.
        /// </summary>
        protected internal override async System.Threading.Tasks.Task<string> GetSetting(ApiRequest request)
        {
            string result = "";
            if (request.NameEquals("CacheContent")) {
                if (request.AsksForValue()) {
                    result = reader.RetainBufferOption().ToString() ?? "";
                } else {
                    reader.SetRetainBufferOption(request.ValueAsBool());
                }
            } else {
                if (request.NameEquals("ReturnRawString")) {
                    if (request.AsksForValue()) {
                        // ReturnRawString is stored inverted as the QuotedEscapes option. Setting
                        // it to true turns that option off, and a get negates it back, so a round
                        // trip returns the value that was set.
                        result = (!reader.QuotedEscapesOption()).ToString() ?? "";
                    } else {
                        reader.SetQuotedEscapesOption(!request.ValueAsBool());
                    }
                } else {
                    if (request.NameEquals("IgnoreExtraChars")) {
                        if (request.AsksForValue()) {
                            result = reader.IgnoreExtraCharsOption().ToString() ?? "";
                        } else {
                            reader.SetIgnoreExtraCharsOption(request.ValueAsBool());
                        }
                    } else {
                        if (request.NameEquals("FireEventsOnBrackets")) {
                            if (request.AsksForValue()) {
                                result = reader.WriteStructureOption().ToString() ?? "";
                            } else {
                                reader.SetWriteStructureOption(request.ValueAsBool());
                            }
                        } else {
                            if (request.NameEquals("XPathZeroBased")) {
                                if (request.AsksForValue()) {
                                    result = reader.MatchExactOption().ToString() ?? "";
                                } else {
                                    reader.SetMatchExactOption(request.ValueAsBool());
                                }
                            } else {
                                if (request.NameEquals("TrackNameStackIndexes")) {
                                    if (request.AsksForValue()) {
                                        result = reader.CollapseArraysOption().ToString() ?? "";
                                    } else {
                                        reader.SetCollapseArraysOption(request.ValueAsBool());
                                    }
                                } else {
                                    if (request.NameEquals("FireEndElementBeforeStackUpdate")) {
                                        if (request.AsksForValue()) {
                                            result = reader.SuppressHandlersOption().ToString() ?? "";
                                        } else {
                                            reader.SetSuppressHandlersOption(request.ValueAsBool());
                                        }
                                    } else {
                                        if (request.NameEquals("StringProcessingOptions")) {
                                            if (request.AsksForValue()) {
                                                result = GetStringOptions().ToString() ?? "";
                                            } else {
                                                SetStringOptions(request.ValueAsInt());
                                            }
                                        } else {
                                            if (request.NameEquals("XpathNotation")) {
                                                if (request.AsksForValue()) {
                                                    result = reader.PathKindOption().ToString() ?? "";
                                                } else {
                                                    reader.SetPathKindOption(request.ValueAsInt());
                                                }
                                            } else {
                                                // These two flags decide only whether a
                                                // caller-supplied stream is closed after
                                                // ReadInputAsync or at the end of a write.
                                                if (request.NameEquals("CloseInputStreamAfterProcess")) {
                                                    if (request.AsksForValue()) {
                                                        result = closeInputStreamAfterProcess.ToString() ?? "";
                                                    } else {
                                                        closeInputStreamAfterProcess = request.ValueAsBool();
                                                    }
                                                } else {
                                                    if (request.NameEquals("CloseOutputStreamAfterProcess")) {
                                                        if (request.AsksForValue()) {
                                                            result = closeOutputStreamAfterProcess.ToString() ?? "";
                                                        } else {
                                                            closeOutputStreamAfterProcess = request.ValueAsBool();
                                                        }
                                                    } else {
                                                        if (request.NameEquals("Escape8BitASCII")) {
                                                            if (request.AsksForValue()) {
                                                                result = escape8BitAscii.ToString() ?? "";
                                                            } else {
                                                                escape8BitAscii = request.ValueAsBool();
                                                            }
                                                        } else {
                                                            // Shares the AllowEmptyValues option with
                                                            // IsXTextShown and SetXTextShown, so either route
                                                            // changes the same value.
                                                            if (request.NameEquals("ShowXTextForComplexElement")) {
                                                                if (request.AsksForValue()) {
                                                                    result = reader.AllowEmptyValuesOption().ToString() ?? "";
                                                                } else {
                                                                    reader.SetAllowEmptyValuesOption(request.ValueAsBool());
                                                                }
                                                            } else {
                                                                if (request.NameEquals("RecordStartDelimiter")) {
                                                                    if (request.AsksForValue()) {
                                                                        result = reader.RecordStartDelimiterOption();
                                                                    } else {
                                                                        reader.SetRecordStartDelimiterOption(request.ValueString());
                                                                    }
                                                                } else {
                                                                    if (request.NameEquals("RecordEndDelimiter")) {
                                                                        if (request.AsksForValue()) {
                                                                            result = reader.RecordEndDelimiterOption();
                                                                        } else {
                                                                            reader.SetRecordEndDelimiterOption(request.ValueString());
                                                                        }
                                                                    } else {
                                                                        if (request.NameEquals("InputFormat")) {
                                                                            if (request.AsksForValue()) {
                                                                                result = reader.InputFormatOption().ToString() ?? "";
                                                                            } else {
                                                                                reader.SetInputFormatOption(request.ValueAsInt());
                                                                            }
                                                                        } else {
                                                                            if (request.NameEquals("PrettyPrint")) {
                                                                                if (request.AsksForValue()) {
                                                                                    result = prettyPrint.ToString() ?? "";
                                                                                } else {
                                                                                    prettyPrint = request.ValueAsBool();
                                                                                }
                                                                            } else {
                                                                                if (request.NameEquals("EscapeForwardSlashes")) {
                                                                                    if (request.AsksForValue()) {
                                                                                        result = escapeForwardSlashes.ToString() ?? "";
                                                                                    } else {
                                                                                        escapeForwardSlashes = request.ValueAsBool();
                                                                                    }
                                                                                } else {
                                                                                    // ElementXPath can only be read. A set request fails
                                                                                    // this test and falls through the remaining branches
                                                                                    // to base.GetSetting.
                                                                                    if (request.NameEquals("ElementXPath") && request.AsksForValue()) {
                                                                                        result = reader.ScopePath();
                                                                                    } else {
                                                                                        if (request.NameEquals("FireEventsForXML")) {
                                                                                            if (request.AsksForValue()) {
                                                                                                result = reader.CaptureContainerOption().ToString() ?? "";
                                                                                            } else {
                                                                                                // A set request changes both the structure-writing
                                                                                                // option and container capture, but a get reports
                                                                                                // only capture. The two can therefore differ after a
                                                                                                // separate FireEventsOnBrackets set.
                                                                                                reader.SetWriteStructureOption(request.ValueAsBool());
                                                                                                reader.SetCaptureContainerOption(request.ValueAsBool());
                                                                                            }
                                                                                        } else {
                                                                                            result = await base.GetSetting(request);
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
            return result;
        }
        /// <summary>
        /// Each Fire helper calls the callback only when one was supplied. The async and sync name
        /// variants both raise FireHeader, and the value variants both raise FireStem. The async
        /// variants contain no await, so they finish synchronously.
        /// </summary>
        public async System.Threading.Tasks.Task FireNameAsync(string name)
        {
            if (events != null) {
                events.FireHeader(name);
            }
        }
        public async System.Threading.Tasks.Task FireValueAsync(string value)
        {
            if (events != null) {
                events.FireStem(value);
            }
        }
        public void FireText(string text)
        {
            if (events != null) {
                events.FirePart(text);
            }
        }
        public void FireComment(string text)
        {
            if (events != null) {
                events.FireComplete(text);
            }
        }
        /// <summary>
        /// WriteToOutputAsync calls this with every text fragment it writes. The callback therefore
        /// receives the output piece by piece through FireExtra.
        /// </summary>
        public void FireAttribute(string text)
        {
            if (events != null) {
                events.FireExtra(text);
            }
        }
        public void FireEndDocument()
        {
            if (events != null) {
                events.FireEnd();
            }
        }
        /// <summary>
        /// Both end-element variants, async and sync, raise FireBegin on the callback.
        /// </summary>
        public async System.Threading.Tasks.Task FireEndElementAsync()
        {
            if (events != null) {
                events.FireBegin();
            }
        }
        public void FireEndElement()
        {
            if (events != null) {
                events.FireBegin();
            }
        }
        /// <summary>
        /// The cursor is disposed before the base class cleans up.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (reader != null) reader.Dispose();
            base.Dispose(disposing);
        }
        public override void FireError(int code, string description)
        {
            if (events != null) {
                events.RaiseError(code, description);
            }
        }
        /// <summary>
        /// Clears the same fields as Reset. Neither method touches the assigned streams, the
        /// *AfterProcess flags, the pretty-print or escape flags, or the cursor options set through
        /// GetSetting.
        /// </summary>
        public async System.Threading.Tasks.Task ResetStateMachine()
        {
            targetXPath = "";
            inputData = "";
            output = new System.Text.StringBuilder();
            inputFile = "";
            outputFile = "";
            started = false;
            firstWrite = true;
            closeInput = false;
            closeOutput = false;
            // The cursor and the history are cleared together, so the next read starts on a fresh
            // cursor and the next write starts with no open containers.
            reader.ResetCursor();
            history.Reset();
        }
        public void Reset()
        {
            targetXPath = "";
            inputData = "";
            output = new System.Text.StringBuilder();
            inputFile = "";
            outputFile = "";
            started = false;
            firstWrite = true;
            closeInput = false;
            closeOutput = false;
            reader.ResetCursor();
            history.Reset();
        }
        /// <summary>
        /// Answers through TryMoveToNode. CheckNameAsync answers the same question through
        /// ContainsNode instead.
        /// </summary>
        public bool ContainsName(string name)
        {
            return reader.TryMoveToNode(name);
        }
        public async System.Threading.Tasks.Task ReadInputAsync()
        {
            // Precondition: any InputFormat other than 0 requires BuildDom to be off, otherwise
            // the read fails with code 202 before any input is touched.
            if (reader.InputFormatOption() != 0) {
                if (IsRunning()) throw new CodecException(202, "When InputFormat is not SINGLE(0), BuildDOM should be set to false.");
            }
            // Picks the source. With inputStream null and GetCharCount(inputFile) not above zero,
            // the string inputData is parsed in one call. Otherwise the chunked stream path below
            // runs.
            if (!(inputStream != null ? true : GetCharCount(inputFile) > 0)) {
                await reader.FeedTextAsync(inputData);
            } else {
                reader.ResetCursor();
                // A set input file takes precedence over an assigned stream: the stream field is
                // replaced by a FileChunkReader, which is always closed afterwards.
                if (GetCharCount(inputFile) > 0) {
                    inputStream = new FileChunkReader(inputFile);
                    closeInput = true;
                } else {
                    closeInput = closeInputStreamAfterProcess;
                }
                char[] buffer;
                try {
                    // The text is decoded with the charset from settings, which the constructor
                    // sets to UTF-8. Each ReadAsync call fills at most 131072 chars of the buffer,
                    // and only the count actually read is fed to the cursor. The loop stops when
                    // ReadAsync returns 0.
                    System.IO.TextReader textReader = NetHelpers.CreateTextReader(inputStream, settings.GetCharset());
                    buffer = new char[131072];
                    for (int count = 0; (count = await textReader.ReadAsync(buffer, 0, buffer.Length)) > 0; ) {
                        await reader.FeedCharsAsync(buffer, 0, count);
                    }
                    textReader = null;
                    buffer = null;
                } catch (System.IO.IOException ex) {
                    // I/O failures become code 305. The message names inputFile, which is empty
                    // when the read came from a caller's stream.
                    throw new CodecException(305, "Can't read file \"" + inputFile + "\": " + CodecException.FormatMessage(ex));
                } finally {
                    // Runs on success and on failure. Errors while closing are ignored. The field
                    // is nulled after closing so the closed stream is not read again; when
                    // closeInput is false the caller's stream stays assigned.
                    if (closeInput && inputStream != null) {
                        try {
                            inputStream.CloseContent();
                        } catch (System.IO.IOException) {
                        }
                        inputStream = null;
                    }
                }
            }
            // After a successful parse, an existing target node is selected and its value is
            // delivered as the message of a CodecException with code 0, not as a return value.
            if (targetXPath.Length > 0) {
                if (reader.ContainsNode(targetXPath)) {
                    reader.MoveToNode(targetXPath);
                    throw new CodecException(0, reader.SelectedNodeValue());
                }
            }
        }
        /// <summary>
        /// These index-based reads, and the count after them, all come from the cursor's current
        /// scope stack.
        /// </summary>
        public async System.Threading.Tasks.Task<int> GetIntValueAsync(int index)
        {
            return reader.CurrentScopeStack().FlagAt(index);
        }
        public async System.Threading.Tasks.Task<string> GetStringValueAsync(int index)
        {
            return reader.CurrentScopeStack().NameAt(index);
        }
        public async System.Threading.Tasks.Task<int> GetCountAsync()
        {
            return reader.CurrentScopeStack().LevelCount();
        }
        public async System.Threading.Tasks.Task<int> GetFlagAsync()
        {
            return reader.CurrentNodeKind();
        }
        /// <summary>
        /// The cursor's end state is checked first. Flushing is then allowed only with an empty
        /// history or a finished document (mode 4). Without an output stream nothing is flushed;
        /// IOException becomes code 304.
        /// </summary>
        public async System.Threading.Tasks.Task FlushAsync()
        {
            reader.CheckEndState();
            if (!history.IsEmpty() && !(history.CurrentMode() == 4)) throw new CodecException(10232, "Invalid Action: Flush operation is not permitted in the current state.");
            if (outputStream != null) {
                try {
                    await outputStream.FlushContentAsync();
                } catch (System.IO.IOException ex) {
                    throw new CodecException(304, CodecException.FormatMessage(ex));
                }
            }
        }
        /// <summary>
        /// Renames the cursor's selected node. It writes nothing to the output.
        /// </summary>
        public async System.Threading.Tasks.Task SetElementAsync(string value)
        {
            reader.RenameSelectedNode(value);
        }
        /// <summary>
        /// Writer token kinds used by WriteTokenAsync: 0 is '{', 1 is '}', 2 is '[', 3 is ']', 4 is
        /// a property name, and 5 to 9 are values.
        /// </summary>
        public async System.Threading.Tasks.Task WriteOpenBraceAsync()
        {
            await WriteTokenAsync("{", 0);
        }
        public async System.Threading.Tasks.Task WriteCloseBraceAsync()
        {
            await WriteTokenAsync("}", 1);
        }
        public async System.Threading.Tasks.Task WriteOpenBracketAsync()
        {
            await WriteTokenAsync("[", 2);
        }
        /// <summary>
        /// Removes the cursor's selected node. The written output text is left as it is.
        /// </summary>
        public async System.Threading.Tasks.Task ClearAsync()
        {
            reader.RemoveSelectedNode();
        }
        /// <summary>
        /// Feeds characters to the parser, not to the output, so a parse can be built up across
        /// several calls.
        /// </summary>
        public async System.Threading.Tasks.Task WriteCharsAsync(char[] buffer, int offset, int count)
        {
            await reader.FeedCharsAsync(buffer, offset, count);
        }
        /// <summary>
        /// Serializes the whole cursor tree, indented when prettyPrint is set, as a single write.
        /// It ignores the history state machine, then opens the output before writing and closes it
        /// afterwards.
        /// </summary>
        public async System.Threading.Tasks.Task WriteValueAsync()
        {
            OpenOutput();
            await WriteToOutputAsync(prettyPrint ? reader.ToIndentedJson() : reader.ToCompactJson());
            await CloseOutputAsync();
        }
        public async System.Threading.Tasks.Task WriteCloseBracketAsync()
        {
            await WriteTokenAsync("]", 3);
        }
        /// <summary>
        /// Rejects tokens that the current mode forbids, all with code 10232. Mode 0 (nothing
        /// written yet) forbids closers and names. Mode 1 accepts only a name or '}'. Mode 2 (after
        /// a name) forbids closers and names. Mode 3 forbids '}' and names. Mode 4 (document
        /// finished) forbids everything.
        /// </summary>
        private void ValidateAction(int mode, int kind)
        {
            switch (mode) {
            case 0:
                if (kind == 1 || kind == 3 || kind == 4) throw new CodecException(10232, "Invalid Action: EndObject, EndArray and Property operations are not permitted in the current state.");
                break;
            case 1:
                if (kind != 4 && !(kind == 1)) throw new CodecException(10232, "Invalid Action: Only properties may be written in the current state.");
                break;
            case 2:
                if (kind == 1 || kind == 3 || kind == 4) throw new CodecException(10232, "Invalid Action: EndObject, EndArray and Property operations are not allowed in the current state.");
                break;
            case 3:
                if (kind == 1 || kind == 4) throw new CodecException(10232, "Invalid Action: EndObject and Property operations are not allowed in the current state.");
                break;
            case 4:
                throw new CodecException(10232, "Invalid Action: Data cannot be written in the current state.");
            }
        }
        private async System.Threading.Tasks.Task WriteTokenAsync(string token, int kind)
        {
            // Kinds 5 through 9 are the value kinds: string, number, bool, null and raw.
            bool isValue = kind >= 5 && !(kind > 9);
            int mode = history.CurrentMode();
            ValidateAction(mode, kind);
            // Output is opened only when no token has been written yet, so the first token of a
            // document selects and resets the destination and later tokens append to it.
            if (mode == 0) OpenOutput();
            // A comma goes before a name in mode 1, or before a value or opening token in mode 3,
            // only when the container already has an entry. In {"a":1,"b":2}, "a" sees 0 visits
            // and gets no comma; the value 1 adds a visit, so "b" gets a comma.
            if (mode == 1 && kind == 4 && history.CurrentVisits() > 0 || (mode == 3 && (isValue || kind == 0 || kind == 2) && history.CurrentVisits() > 0)) {
                await WriteToOutputAsync(",");
            }
            switch (kind) {
            case 0:
                // The parent container is visited before the push so that a nested container
                // counts as one of its entries. In mode 3, after a first {} a second '{' finds
                // visits at 1 and gets a comma.
                if (history.HasCurrent()) history.Visit();
                history.Push(0);
                // A new object must continue with a property name or '}'.
                history.SetCurrentMode(1);
                break;
            case 1:
                history.Pop();
                break;
            case 2:
                if (history.HasCurrent()) history.Visit();
                history.Push(1);
                break;
            case 3:
                history.Pop();
                break;
            case 4:
                // A name is quoted, escaped and followed by a colon: a becomes "a":.
                token = "\"" + JsonCursor.EscapeJsonText(token, escape8BitAscii, escapeForwardSlashes) + "\":";
                break;
            case 5:
                // A null string value is written as an empty JSON string, "".
                if (token == null) token = "";
                token = "\"" + JsonCursor.EscapeJsonText(token, escape8BitAscii, escapeForwardSlashes) + "\"";
                break;
            case 6:
                token = JsonCursor.NormalizeNumberText(token);
                break;
            case 7:
                // Only the exact lowercase words pass this check. WriteKeywordAsync lowercases and
                // trims first, so " TRUE " given to it passes as true.
                if (!(token.Equals("true") || token.Equals("false"))) throw new CodecException(10232, "Bool values must be either 'true' or 'false'.");
                break;
            // The supplied text is ignored and the literal null is written.
            case 8:
                token = "null";
                break;
            // Raw values are written exactly as given, with no quoting or checking.
            case 9:
                break;
            }
            // Pretty printing indents by two spaces per history.Depth() level. Openers subtract
            // one level because their push already happened, and closers use the depth after their
            // pop. After a name (mode 2) only a space is added. {"a":1} becomes {, CRLF plus two
            // spaces before "a":, then a space and 1, then CRLF and }.
            if (prettyPrint) {
                if (!(mode == 2)) {
                    string indent = "";
                    var depth = history.Depth();
                    if ((kind == 0 || kind == 2)) {
                        depth--;
                    }
                    for (int level = 0; level < depth; level++) {
                        indent += "  ";
                    }
                    token = indent + token;
                } else {
                    token = " " + token;
                }
                // Only the very first token (mode 0) and values that follow a name (mode 2) stay
                // on the current line.
                if (mode != 0 && !(mode == 2)) token = "\r\n" + token;
            }
            await WriteToOutputAsync(token);
            // After a value or a closer with no open container left, the document is finished
            // (mode 4). A value completing a property (mode 2) returns the object to expecting a
            // name (mode 1).
            if (isValue || kind == 1 || kind == 3) {
                if (!history.HasCurrent()) {
                    history.SetCurrentMode(4);
                } else if (history.CurrentMode() == 2) {
                    history.SetCurrentMode(1);
                }
            }
            // After a name, the writer waits for its value.
            if (kind == 4) history.SetCurrentMode(2);
            // The visit is counted after the value is written, so that the next sibling gets its
            // comma.
            if (history.HasCurrent() && isValue) history.Visit();
            // Finishing the top-level value closes the output automatically, so callers need not
            // close it themselves.
            if (history.CurrentMode() == 4) {
                await CloseOutputAsync();
            }
        }
        /// <summary>
        /// A set output file takes precedence over an assigned stream and is always closed after
        /// the write. A caller's stream follows CloseOutputStreamAfterProcess. A failure to open
        /// the file becomes code 305.
        /// </summary>
        private void OpenOutput()
        {
            if ((outputStream != null || GetCharCount(outputFile) > 0)) {
                try {
                    if (GetCharCount(outputFile) > 0) {
                        outputStream = new FileChunkWriter(outputFile);
                        closeOutput = true;
                    } else {
                        closeOutput = closeOutputStreamAfterProcess;
                    }
                } catch (System.IO.IOException ex) {
                    throw new CodecException(305, "Cannot write file \"" + outputFile + "\": " + CodecException.FormatMessage(ex));
                }
            } else {
                // With no stream and no file, the builder is emptied, so GetOutput returns only
                // the document now being written.
                output.Length = 0;
            }
        }
        public void FireName(string name)
        {
            if (events != null) {
                events.FireHeader(name);
            }
        }
        public void FireValue(string value)
        {
            if (events != null) {
                events.FireStem(value);
            }
        }
        /// <summary>
        /// Flushes, then closes only when closeOutput is set. Flush and close errors are both
        /// ignored. Nulling the field means a later write goes to the builder unless a stream or
        /// file is supplied again.
        /// </summary>
        private async System.Threading.Tasks.Task CloseOutputAsync()
        {
            if (outputStream != null) {
                try {
                    await outputStream.FlushContentAsync();
                } catch (System.IO.IOException) {
                }
            }
            if (closeOutput && outputStream != null) {
                try {
                    outputStream.CloseContent();
                } catch (System.IO.IOException) {
                }
                outputStream = null;
            }
        }
        /// <summary>
        /// Every fragment is first reported through FireAttribute, then either encoded and written
        /// to the stream or appended to the builder.
        /// </summary>
        private async System.Threading.Tasks.Task WriteToOutputAsync(string text)
        {
            FireAttribute(text);
            if (outputStream != null) {
                byte[] bytes;
                try {
                    // Encoded by StringUtil.ToCharsetBytes with settings.W(). Write failures
                    // become code 305, with outputFile in the message.
                    bytes = StringUtil.ToCharsetBytes(text, settings.W());
                    await outputStream.WriteBytesAsync(bytes, 0, bytes.Length);
                    bytes = null;
                } catch (System.IO.IOException ex) {
                    throw new CodecException(305, "Cannot write file \"" + outputFile + "\": " + CodecException.FormatMessage(ex));
                }
            } else {
                output.Append(text);
            }
        }
        /// <summary>
        /// Passes valueType 6 to WriteKeywordAsync, which writes the text unquoted as a raw value.
        /// </summary>
        public async System.Threading.Tasks.Task WriteStringValueAsync(string value)
        {
            await WriteKeywordAsync(value, 6);
        }
        /// <summary>
        /// Maps valueType to a token kind: 2 is string, 3 is number, 4 is bool, 5 is null, and 0,
        /// 1, 6 and any other number write raw text.
        /// </summary>
        public async System.Threading.Tasks.Task WriteKeywordAsync(string value, int valueType)
        {
            int kind = 9;
            switch (valueType) {
            case 0:
                kind = 9;
                break;
            case 1:
                kind = 9;
                break;
            case 2:
                kind = 5;
                break;
            case 3:
                kind = 6;
                break;
            case 4:
                kind = 7;
                // Bool text is normalized before the check in WriteTokenAsync, so "False " is
                // written as false.
                value = value.ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim();
                break;
            case 5:
                kind = 8;
                break;
            case 6:
                kind = 9;
                break;
            }
            await WriteTokenAsync(value, kind);
        }
        // The short names the provider clients use for the writer members here.
        public System.Threading.Tasks.Task Nq() { return WriteOpenBraceAsync(); }
        public System.Threading.Tasks.Task BeginObjectAsync() { return WriteOpenBraceAsync(); }
        public System.Threading.Tasks.Task StartObjectAsync() { return WriteOpenBraceAsync(); }
        public System.Threading.Tasks.Task WriteStartObjectAsync() { return WriteOpenBraceAsync(); }
        public System.Threading.Tasks.Task NA() { return WriteCloseBraceAsync(); }
        public System.Threading.Tasks.Task EndObjectAsync() { return WriteCloseBraceAsync(); }
        public System.Threading.Tasks.Task WriteEndObjectAsync() { return WriteCloseBraceAsync(); }
        public System.Threading.Tasks.Task WritePropertyNameAsync(string name) { return WriteNameAsync(name); }
        /// <summary>
        /// Forwards value and valueType unchanged to WriteKeywordAsync.
        /// </summary>
        public System.Threading.Tasks.Task o(string value, int valueType) { return WriteKeywordAsync(value, valueType); }
        public System.Threading.Tasks.Task WriteRawAsync(string value) { return WriteStringValueAsync(value); }
        /// <summary>
        /// Writes a name and then its value, so it is legal only where a property name may come.
        /// WriteStringAsync and WritePairAsync produce the same output.
        /// </summary>
        public async System.Threading.Tasks.Task WritePropertyValueAsync(string name, string value, int valueType)
        {
            await WriteNameAsync(name);
            await WriteKeywordAsync(value, valueType);
        }
        public System.Threading.Tasks.Task WriteStringAsync(string name, string value, int valueType) { return WritePropertyValueAsync(name, value, valueType); }
        /// <summary>
        /// These all return the builder's current text. While a stream or file is the destination,
        /// the builder is neither written nor cleared, so it keeps whatever was last written to it.
        /// </summary>
        public string y() { return GetOutput(); }
        public string GetJson() { return GetOutput(); }
        public string GetText() { return GetOutput(); }
        public string ToJson() { return GetOutput(); }
        public async System.Threading.Tasks.Task WriteNameAsync(string name)
        {
            await WriteTokenAsync(name, 4);
        }
        /// <summary>
        /// Edits the cursor tree through ReplaceSelectedNode with the given name and value. Writer
        /// options are not touched.
        /// </summary>
        public async System.Threading.Tasks.Task SetOptionAsync(string name, int value)
        {
            reader.ReplaceSelectedNode(name, value);
        }
        /// <summary>
        /// Passes text, offset and count unchanged to the cursor's InsertArrayNode.
        /// </summary>
        public async System.Threading.Tasks.Task WriteSpanAsync(string text, int offset, int count)
        {
            reader.InsertArrayNode(text, offset, count);
        }
        public async System.Threading.Tasks.Task WritePairAsync(string name, string value, int valueType)
        {
            await WriteNameAsync(name);
            await WriteKeywordAsync(value, valueType);
        }
        /// <summary>
        /// Passes all four arguments unchanged to InsertNamedNodeAt on the cursor.
        /// </summary>
        public async System.Threading.Tasks.Task ProcessAsync(string first, string second, int third, int fourth)
        {
            reader.InsertNamedNodeAt(first, second, third, fourth);
        }
        public async System.Threading.Tasks.Task<bool> CheckNameAsync(string name)
        {
            return reader.ContainsNode(name);
        }
        public async System.Threading.Tasks.Task<bool> ContainsNameAsync(string name)
        {
            return reader.TryMoveToNode(name);
        }
        /// <summary>
        /// The next ReadInputAsync reads this stream unless an input file name is set, and closes
        /// it afterwards if CloseInputStreamAfterProcess is on.
        /// </summary>
        public async System.Threading.Tasks.Task SetStreamAsync(ContentStream stream)
        {
            inputStream = stream;
        }
        /// <summary>
        /// The next OpenOutput writes to this stream unless an output file name is set, and it is
        /// closed at completion if CloseOutputStreamAfterProcess is on.
        /// </summary>
        public async System.Threading.Tasks.Task AssignWriterAsync(ContentStream stream)
        {
            outputStream = stream;
        }
    }
}
