/*
 * Parses JSON incrementally: text arrives in chunks through the Write and Append methods, is
 * appended to one StringBuilder, and a numbered state machine consumes it one character per
 * ProcessBuffer call until the read position reaches the end, so a value may be split across any
 * number of writes. Depending on buildDom, the parser either links JsonNode objects into a tree
 * rooted at CurrentNode or keeps a stack of scope names, and in both modes it reports names,
 * values and scope changes through an optional IAsyncPathEvents handler. After the input ends,
 * ValidateEndState checks that the machine stopped in an accepted state. With a tree, a path
 * selects SelectedNode, whose text, value and children can then be read. The edit methods change
 * the tree and mark the touched nodes, so those nodes are serialized instead of being copied from
 * the input. Each synchronous member that parses or notifies has an async twin with the same
 * logic.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal sealed partial class JsonCursor : ITimeoutSettings {
		/// <summary>
		/// Index where the pending token begins; GetToken reads buffer[tokenStart, position - 1),
		/// so it usually points just past the last structural character. Reset sets it to 1, and
		/// the non-retaining write paths drop the first tokenStart - 1 characters of the buffer
		/// before appending.
		/// </summary>
		private int tokenStart;
		/// <summary>
		/// Holds 2 for each open object and 3 for each open array. State 11 pops it on '}' or ']'
		/// and throws when the popped kind does not match the bracket, and an empty stack after a
		/// close means the top-level value is complete.
		/// </summary>
		private IntStack2 containerStack = new IntStack2();
		/// <summary>
		/// Scope names pushed by OpenScope and popped by CloseScope while no DOM is built;
		/// GetScopePath, GetCurrentNodeType and the container capture read it.
		/// </summary>
		private ComponentStack scopeStack = new ComponentStack();
		/// <summary>
		/// While parsing, the node under construction. After a top-level container closes, it is
		/// the root node named "json" made by OpenContainer; for a scalar top-level value it is
		/// that value's node. Null means there is no tree.
		/// </summary>
		protected internal JsonNode CurrentNode = null;
		/// <summary>
		/// Node picked by the last successful path selection; relative paths in ResolveNode start
		/// from it, and every edit method throws when it is null.
		/// </summary>
		protected internal JsonNode SelectedNode = null;
		/// <summary>
		/// Index of the next buffer character to read. States step it back with position-- so that
		/// the next call reads the same character again in a new state.
		/// </summary>
		private int position = 0;
		private int parseState = 0;
		/// <summary>
		/// State to return to once a comment ends; states 17 and 18 restore it.
		/// </summary>
		private int savedState = 0;
		/// <summary>
		/// All input not yet trimmed. JsonNode Position, BaseOrdinal and Tag values are indexes
		/// into it, which is why GetSelectedText and GetBufferText slice it directly.
		/// </summary>
		private StringBuilder buffer = null;
		private string selectedPath = "";
		/// <summary>
		/// Characters still inside an escape sequence while scanning a string: a backslash sets 1,
		/// and a following 'u' sets 4 so the four hex digits are skipped; a quote only ends the
		/// string when this is 0.
		/// </summary>
		private int escapeCount = 0;
		/// <summary>
		/// Bit 1 maps to quotedValues and bit 2 to escapedValues; see SetReadOptions.
		/// </summary>
		private int readOptions = 0;
		private bool quotedValues = false, escapedValues = false;
		private int pathKind = 0;
		private bool buildDom = false;
		/// <summary>
		/// When true, a successful selection stores the path as re-formatted by the node, instead
		/// of the text the caller passed.
		/// </summary>
		private bool formatSelectedPath = true;
		private char lastChar = '\0';
		/// <summary>
		/// Set when the first character is '('; a later ')' in states 12, 13 and 15 then ends the
		/// document instead of being treated as content.
		/// </summary>
		private bool inParens = false;
		/// <summary>
		/// Set when the top-level value is a string, number or keyword rather than a container, so
		/// state 7 finishes the document on the closing quote instead of returning to state 11.
		/// </summary>
		private bool scalarRoot = false;
		private bool ignoreExtraChars = false;
		private bool writeStructure = false;
		private bool matchExact = false;
		private bool retainBuffer = true;
		private bool collapseArrays = false;
		private bool suppressHandlers = false;
		private bool allowEmptyValues = false;
		private bool captureContainer = false;
		private string capturedContainer = "";
		private int capturedMode = 0;
		private string recordStartDelimiter = "";
		private string recordEndDelimiter = "";
		/// <summary>
		/// Characters of the current record start or end delimiter matched so far; it is reset once
		/// a full delimiter is seen.
		/// </summary>
		private TextBuilder3 delimiterMatch = new TextBuilder3();
		private int inputFormat = 0;
		/// <summary>
		/// True until the end of the current top-level value has been reported; the state 13
		/// handling uses it to fire the end-of-record event once per record.
		/// </summary>
		private bool atRecordStart = true;
		private IAsyncPathEvents events = null;
		/// <summary>
		/// Scratch array used by CopyRange to move up to 100 characters at a time from one
		/// StringBuilder to another.
		/// </summary>
		private char[] copyBuffer = new char[100];

		/// <summary>
		/// A handler that is not an IAsyncPathEvents is ignored, which leaves events null and turns
		/// every Notify method into a no-op.
		/// </summary>
		public JsonCursor(object handler, object owner) : base(owner){
			if (handler is IAsyncPathEvents)
			{
				this.events = (IAsyncPathEvents)handler;
			}
			Reset();
		}

		/// <summary>
		/// Clears the parse position, stacks, buffer and tree so a new document can be written. The
		/// options, inputFormat, atRecordStart and selectedPath are kept; RestartParse resets those
		/// too.
		/// </summary>
		internal void Reset() {
			lastChar = '\0';
			escapeCount = 0;
			position = 0;
			parseState = 0;
			inParens = false;
			scalarRoot = false;
			containerStack.Clear();
			scopeStack = new ComponentStack();
			// Starting at 1 makes the first trim in the non-retaining write paths remove
			// tokenStart - 1 = 0 characters.
			tokenStart = 1;
			buffer = new StringBuilder();
			CurrentNode = null;
			SelectedNode = null;
			delimiterMatch.Reset();
			settings.ParseCharsetSpec("utf-8");
		}

		/// <summary>
		/// Full restart: Reset plus the record format, the record-start flag and the last selected
		/// path.
		/// </summary>
		public void RestartParse() {
			Reset();
			inputFormat = 0;
			atRecordStart = true;
			this.selectedPath = "";
			o(null);
		}

		public void Initialize() {
			RestartParse();
		}

		/// <summary>
		/// Handles the "CacheContent" request locally: a query returns retainBuffer as text ("True"
		/// or "False"), a set stores the request's boolean value, and every other request goes to
		/// the base class.
		/// </summary>
		protected internal async override Task<string> ParseInputAsync(ApiRequest request) {
			if ((request.NameEquals("CacheContent"))) {
				if ((request.AsksForValue())) {
					return GetRetainBuffer().ToString() ?? "";
				}
				SetRetainBuffer(request.ValueAsBool());
				return "";
			}
			return await base.ParseInputAsync(request);
		}

		public int GetInputFormat() {
			return inputFormat;
		}

		public void SetInputFormat(int value) {
			// Only formats 0 to 3 are accepted, and any non-zero format is refused while
			// ignoreExtraChars is set.
			if (value < 0 || value > 3) throw new CodecException(202, "Invalid InputFormat value.");
			if (this.ignoreExtraChars && value != 0) throw new CodecException(202, "IgnoreExtraChars must be False when InputFormat is set to a non-zero value.");
			inputFormat = value;
		}

		public string GetRecordStartDelimiter() {
			return this.recordStartDelimiter;
		}

		public void SetRecordStartDelimiter(string value) {
			this.recordStartDelimiter = value;
		}

		public string GetRecordEndDelimiter() {
			return this.recordEndDelimiter;
		}

		public void SetRecordEndDelimiter(string value) {
			this.recordEndDelimiter = value;
		}

		public bool GetBuildDom() {
			return this.buildDom;
		}

		public void SetBuildDom(bool value) {
			buildDom = value;
		}

		public void SetRetainBuffer(bool value) {
			this.retainBuffer = value;
		}

		/// <summary>
		/// True only when both read option bits are set, that is readOptions == 3; SetQuotedEscapes
		/// switches between 3 and 0.
		/// </summary>
		public bool HasQuotedEscapes() {
			return this.readOptions == 3;
		}

		public void SetQuotedEscapes(bool value) {
			SetReadOptions(value ? 3 : 0);
		}

		public int GetReadOptions() {
			return this.readOptions;
		}

		/// <summary>
		/// Splits the option value into its two flags, e.g. 1 gives quoted only, 2 escaped only, 3
		/// both. DecodeValue and EncodeText read the flags, not the number.
		/// </summary>
		public void SetReadOptions(int value) {
			readOptions = value;
			quotedValues = (readOptions & 1) == 1;
			escapedValues = (readOptions & 2) == 2;
		}

		public int GetPathKind() {
			return this.pathKind;
		}

		public void SetPathKind(int value) {
			pathKind = value;
		}

		public bool GetIgnoreExtraChars() {
			return this.ignoreExtraChars;
		}

		public void SetIgnoreExtraChars(bool value) {
			ignoreExtraChars = value;
		}

		public bool GetWriteStructure() {
			return this.writeStructure;
		}

		public void SetWriteStructure(bool value) {
			writeStructure = value;
		}

		public bool GetCollapseArrays() {
			return this.collapseArrays;
		}

		public void SetCollapseArrays(bool value) {
			collapseArrays = value;
		}

		public bool GetMatchExact() {
			return this.matchExact;
		}

		public void SetMatchExact(bool value) {
			this.matchExact = value;
		}

		public bool GetSuppressHandlers() {
			return this.suppressHandlers;
		}

		public void SetSuppressHandlers(bool value) {
			this.suppressHandlers = value;
		}

		public bool GetAllowEmptyValues() {
			return this.allowEmptyValues;
		}

		public void SetAllowEmptyValues(bool value) {
			this.allowEmptyValues = value;
		}

		public bool GetCaptureContainer() {
			return this.captureContainer;
		}

		public void SetCaptureContainer(bool value) {
			this.captureContainer = value;
		}

		public bool GetRetainBuffer() {
			return this.retainBuffer;
		}

		/// <summary>
		/// With a tree, returns the type stored as priority on the selected node, or on the root
		/// when nothing is selected, and throws when neither exists. Without a tree, returns the
		/// mode of the top scope.
		/// </summary>
		public int GetCurrentNodeType() {
			if (buildDom) {
				if (this.SelectedNode != null)
					return this.SelectedNode.GetPriority();
				else if (this.CurrentNode != null)
					return this.CurrentNode.GetPriority();
			}
			else {
				return this.scopeStack.GetMode();
			}
			throw new CodecException(10233, "Invalid XPath.");
		}

		public ObjectList2 GetNodeInfo() {
			if (this.SelectedNode == null) {
				return new ObjectList2();
			}
			return this.SelectedNode.CloneChildren();
		}

		/// <summary>
		/// With captureContainer set, returns the name recorded during parsing; otherwise it falls
		/// back to the selected node's name, or "" when nothing is selected.
		/// </summary>
		public string GetCapturedContainer() {
			if (this.captureContainer) {
				return this.capturedContainer;
			}

			if (this.SelectedNode == null) {
				return "";
			}
			return this.SelectedNode.GetName();
		}

		public string GetParentName() {
			if (this.SelectedNode == null || (this.SelectedNode).GetParent() == null) {
				return "";
			}
			return (this.SelectedNode).GetParent().GetName();
		}

		public int GetSelectedCount() {
			if (this.SelectedNode == null) {
				return 0;
			}
			return this.SelectedNode.GetChildCount();
		}

		/// <summary>
		/// Reports whether the path resolves without changing the selection. An empty path, the
		/// bare current-node path ("@" for dotted paths, "." otherwise) and a missing tree all give
		/// false.
		/// </summary>
		public bool HasNode(string path) {
			bool dotted = UsesDottedPath(path);
			if ((path == null) || path.Equals("") || path.Equals((dotted ? "@" : "."))) {
				return false;
			}
			if (CurrentNode == null) {
				return false;
			}

			return ResolveNode(path, dotted) != null;
		}

		public string GetSelectedPath() {
			return this.selectedPath;
		}

		/// <summary>
		/// Throws only when a non-empty path fails to resolve. An empty or bare current-node path
		/// is silently ignored, and the existing selection is kept.
		/// </summary>
		public void SelectNode(string path) {
			bool dotted = UsesDottedPath(path);
			if ((path == null) || path.Equals("") || path.Equals((dotted ? "@" : "."))) {
				return;  //don't throw exception if no xpath was specified
			}
			if (!SelectNodeInternal(path, dotted)) {
				throw new CodecException(10233, "Invalid XPath.");
			}
		}

		/// <summary>
		/// Non-throwing variant of SelectNode: it returns false for an empty path or a missing tree
		/// instead of raising an error.
		/// </summary>
		public bool TrySelectNode(string path) {
			bool dotted = UsesDottedPath(path);
			if ((path == null) || path.Equals("") || path.Equals((dotted ? "@" : "."))) {
				return false;
			}
			if (CurrentNode == null) {
				return false;
			}

			return SelectNodeInternal(path, dotted);
		}

		/// <summary>
		/// Resolves the path and, on success, moves SelectedNode and updates selectedPath. A failed
		/// lookup leaves the previous selection untouched.
		/// </summary>
		public bool SelectNodeInternal(string path, bool dotted) {
			if ((path == null) || path.Equals("") || path.Equals((dotted ? "@" : "."))) {
				return false;
			}

			if (CurrentNode == null) {
				throw new CodecException(10234, "DOM tree unavailable (set BuildDOM to true and reparse).");
			}

			JsonNode node = ResolveNode(path, dotted);

			if (node != null) {
				SelectedNode = node;
				if (this.formatSelectedPath) {
					selectedPath = node.FormatPath(dotted);
				}
				else {
					selectedPath = path;
				}
			}
			return (node != null);
		}

		/// <summary>
		/// Dotted paths are handed to a PathTokenizer and slash paths to a segment splitter. Both
		/// start at SelectedNode unless the path is absolute or nothing is selected.
		/// </summary>
		public JsonNode ResolveNode(string path, bool dotted) {
			JsonNode node = SelectedNode;
			if (dotted) {
				PathTokenizer tokenizer = new PathTokenizer();
				tokenizer.Load(path);
				// A leading '$' makes a dotted path absolute, so the walk starts at the root node
				// in CurrentNode.
				bool fromRoot = path.StartsWith("$", System.StringComparison.Ordinal) || SelectedNode == null;
				if (fromRoot) node = this.CurrentNode;
				if (tokenizer.HasMore() && node != null) {
					node = node.SelectByQuery(tokenizer);
				}
			}
			else {
				// A leading '/' makes the path absolute, and fromRoot is also passed to SelectNode
				// for the walk.
				bool fromRoot = path.StartsWith("/", System.StringComparison.Ordinal) || SelectedNode == null;
				HttpStatusLineParser segments = new HttpStatusLineParser(path, "/");
				if (fromRoot) node = this.CurrentNode;
				if (segments.HasMore() && node != null) {
					node = node.SelectNode(segments, fromRoot, this.matchExact);
				}
			}
			return node;
		}

		public string GetScopePath() {
			if (this.buildDom) return "";
			else return this.scopeStack.BuildPath();
		}

		/// <summary>
		/// Unedited nodes are copied from the input between Position and Tag, so retainBuffer must
		/// be on; with trimming, those indexes no longer match the buffer and "" is returned. Nodes
		/// marked by an edit are serialized instead.
		/// </summary>
		public string GetSelectedText() {
			if ((SelectedNode == null) || !this.retainBuffer) {
				return "";
			}
			else if (SelectedNode.IsMarked) return this.Serialize(SelectedNode, null);
			else return this.GetBufferText(SelectedNode.Position, SelectedNode.Tag);
		}

		public string GetBufferText(int start, int end) {
			return this.Substring(this.buffer, start, end);
		}

		/// <summary>
		/// Normally returns the text accumulated in ValueBuffer. With allowEmptyValues, an empty
		/// ValueBuffer and BaseOrdinal not before Position, the raw input from BaseOrdinal to Tag
		/// is returned instead.
		/// </summary>
		public string GetSelectedValue() {
			if ((SelectedNode == null)) {
				return "";
			}
			else if ((this.allowEmptyValues) && (SelectedNode.ValueBuffer.CharCount() <= 0) && !(SelectedNode.BaseOrdinal < SelectedNode.Position)) {
				return this.Substring(this.buffer, SelectedNode.BaseOrdinal, SelectedNode.Tag);
			}
			else {
				return SelectedNode.ValueBuffer.AsString();
			}
		}

		public ComponentStack GetScopeStack() {
			return this.scopeStack;
		}

		/// <summary>
		/// State 0 means no character was read, which is accepted. Format 0 must end in state 12;
		/// formats 1 and 3 in 12 or 13; format 2 in 12 or 15. For example, "{" alone leaves state
		/// 11 and throws.
		/// </summary>
		public void ValidateEndState() {
			if (parseState == 0) return;
			// With buildDom on, input that had content but produced no node is reported
			// separately.
			if ((buildDom) && (CurrentNode == null)) {
				throw new CodecException(10234, "DOM tree unavailable: no JSON markup was found in input text.");
			}
			if (((inputFormat == 0) && !(parseState == 12)) || ((inputFormat == 1 || inputFormat == 3) && (parseState != 12) && !(parseState == 13)) || ((inputFormat == 2) && (parseState != 12) && !(parseState==15))) {
				throw new CodecException(10232, "Invalid end state for parser.");
			}
		}

		public async Task WriteTextAsync(string text) {
			await AppendTextAsync(text);
		}

		public void WriteText(string text) {
			AppendText(text);
		}

		public async Task WriteBufferAsync(char[] chars, int offset, int count) {
			await WriteCharsAsync(chars, offset, count);
		}

		/// <summary>
		/// Retaining keeps the whole input. Otherwise the consumed prefix is dropped first, e.g.
		/// buffer length 10 with tokenStart 7 removes 6 characters, keeps the 4-character pending
		/// token, sets position to 4 and tokenStart to 1.
		/// </summary>
		public async Task AppendTextAsync(string text) {
			if (retainBuffer) {
				buffer.Append(text);
			}
			else {
				buffer.Remove(0, tokenStart - 1);
				tokenStart = 1;
				position = buffer.Length;
				buffer.Append(text);
			}
			//parse the new buffer
			int end = position + text.Length;
			// Each ProcessBufferAsync call consumes at least one character or stops at the buffer
			// end, so this loop runs until all new text is parsed.
			while (end > position) {
				await ProcessBufferAsync();
			}
		}

		/// <summary>
		/// Synchronous twin of AppendTextAsync with the same trimming rules.
		/// </summary>
		public void AppendText(string text) {
			if (retainBuffer) {
				buffer.Append(text);
			}
			else {
				buffer.Remove(0, tokenStart - 1);
				tokenStart = 1;
				position = buffer.Length;
				buffer.Append(text);
			}
			//parse the new buffer
			int end = position + text.Length;
			while (end > position) {
				ProcessBuffer();
			}
		}

		/// <summary>
		/// A null array, a negative offset or a count of 0 or less is ignored without error.
		/// </summary>
		public async Task WriteCharsAsync(char[] chars, int offset, int count) {
			if (!((chars != null) && (offset >= 0)) || !(count > 0)) {
				return;
			}

			// The count is clamped to the array, e.g. length 10, offset 8, count 5 gives count 2.
			if (offset + count > chars.Length) {
				count = chars.Length - offset;
			}

			if (retainBuffer) {
				this.buffer.Append(chars, offset, count);
			}
			else {
				this.buffer.Remove(0, this.tokenStart - 1);
				// Capacity is grown with 256 characters of slack so that small repeated writes do
				// not reallocate every time.
				if (this.buffer.Capacity < this.buffer.Length + count) {
					this.buffer.EnsureCapacity(this.buffer.Length + count + 256);
				}
				this.tokenStart = 1;
				this.position = this.buffer.Length;
				this.buffer.Append(chars, offset, count);
			}

			int end = this.position + count;
			while (end > this.position) {
				await ProcessBufferAsync();
			}
		}

		/// <summary>
		/// Synchronous twin of WriteCharsAsync.
		/// </summary>
		public void WriteChars(char[] chars, int offset, int count) {
			if (!((chars != null) && (offset >= 0)) || !(count > 0)) {
				return;
			}

			if (offset + count > chars.Length) {
				count = chars.Length - offset;
			}

			if (retainBuffer) {
				buffer.Append(chars, offset, count);
			}
			else {
				buffer.Remove(0, tokenStart - 1);
				if (buffer.Capacity < buffer.Length + count) {
					buffer.EnsureCapacity(buffer.Length + count + 256);
				}
				tokenStart = 1;
				position = buffer.Length;
				buffer.Append(chars, offset, count);
			}
			//parse the new buffer
			int end = position + count;
			while (end > this.position) {
				ProcessBuffer();
			}
		}

		public int GetTokenStart() {
			return this.tokenStart;
		}

		/// <summary>
		/// Handles one step of the state machine. It reads the character at position, classifies
		/// ASCII codes through charClasses (all others are class 8), advances, and dispatches on
		/// parseState. A step may consume a run of characters but returns as soon as the buffer
		/// runs out, leaving the state to continue on the next write.
		/// </summary>
		private async Task ProcessBufferAsync() {
			char ch = (buffer[this.position]);
			int charClass = 8;
			if ((int)ch < 128) {
				charClass = charClasses[(int)ch];
			}
			this.position++;
			switch (this.parseState) {
			// State 0 runs once per document. It skips a leading U+FEFF byte order mark, records
			// an opening '(' and otherwise steps back so the first real character is read by the
			// next state.
			case 0:
				//looking for first element tag or content
				if ((int)ch == 0xFEFF) { //skip leading byte order mark
					break;
				}
				else if (ch == '(') {
					inParens = true;
					tokenStart = position;
				}
				else {
					position--;  //may be markup or content - do not remove from buffer
				}
				// Format 2 records must first match recordStartDelimiter in state 14; every other
				// format goes straight to value parsing in state 1.
				parseState = (inputFormat == 2) ? 14 : 1;
				break;
			// State 14 matches the start delimiter one character per call. Class 1 characters are
			// skipped only before the first matched character, and any mismatch throws.
			case 14:
				//looking for record start delimiter
				if ((this.delimiterMatch.CharCount() == 0) && (charClass == 1)) {
					return;
				}
				if (delimiterMatch.CharCount() < recordStartDelimiter.Length) {
					if (ch == recordStartDelimiter[delimiterMatch.CharCount()]) {
						delimiterMatch.AppendCharacter(ch);
					}
					else {
						throw new CodecException(10232, "Invalid record start delimiter found.");
					}
				}
				if (delimiterMatch.CharCount() == recordStartDelimiter.Length) {
					delimiterMatch.Reset();
					this.parseState = 1;
					// An empty delimiter matches at once; stepping back makes this character the
					// first one of the value.
					if (recordStartDelimiter.Length == 0) this.position--;
				}
				break;
			// State 1 starts a top-level value. It skips class 1 characters, reports pending text,
			// then opens a container or parses a scalar root in place.
			case 1:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				await FlushTokenAsync(1);
				// A '/' starts a comment; savedState brings the machine back here once the comment
				// ends.
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else {
					NotifyBeginValue();
					switch (ch) {
					case '{':
						OpenContainer(true, 2);
						break;
					case '[':
						OpenContainer(true, 3);
						break;
					default:
						// A scalar top-level value starts at the character just read, so
						// tokenStart is one before position.
						this.scalarRoot = true;
						this.tokenStart = this.position - 1;
						if (ch == '"') {
							if (this.buildDom) {
								CurrentNode = new JsonNode(CurrentNode, tokenStart);
								CurrentNode.SetPriority(2);
							}
							this.parseState = 7;
						}
						else {
							if (charClass == 2) {
								while (charClass == 2) {
									if (position == buffer.Length) {
										// At the buffer end, position is pushed one past the end
										// so that the token end position - 1 still includes the
										// last digit.
										position++;
										break; //no more chars
									}
									ch = (buffer[this.position++]);
									charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
								}
								if (buildDom) {
									CurrentNode = new JsonNode(CurrentNode, tokenStart);
									CurrentNode.SetPriority(3);
									CurrentNode.Tag = position - 1;
								}
								await AddValueAsync(0, 3);
								parseState = 13;
								break;
							}
							while (!(charClass == 1)) {
								if (position == buffer.Length) {
									position++;
									break; //no more chars
								}
								ch = (buffer[this.position++]);
								charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
							}
							string word = this.GetToken();
							// Top-level keywords must match exactly in lower case, unlike keywords
							// inside containers, which state 9 compares ignoring case.
							if (word.Equals("true") || word.Equals("false") || word.Equals("null")) {
								if (buildDom) {
									CurrentNode = new JsonNode(CurrentNode, tokenStart);
									CurrentNode.SetPriority(word.Equals("null") ? 5 : 4);
									CurrentNode.Tag = position - 1;
								}
								await AddValueAsync(0, word.Equals("null") ? 5 : 4);
								this.parseState = 13;
							}
							else {
								throw new CodecException(10232, "Invalid JSON markup.");
							}
						}
						break;
					}
				}
				break;
			// State 4 follows '{' or ',' inside an object: a '"' starts a member name, and '}'
			// closes an empty object.
			case 4:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				this.escapeCount = 0;
				await FlushTokenAsync(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else
					switch (ch) {
					// The '}' is handed to state 11 by stepping back and running one more step at
					// once, so closing logic lives in one place.
					case '}':
						this.parseState = 11;
						this.position--;
						await ProcessBufferAsync(); //reparse
						break;
					case '\"':
						this.parseState = 6; //string
						break;
					default:
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				break;
			// State 5 expects a value after ':' or inside an array. Any class 2 character starts a
			// number (state 8), and other characters start a keyword (state 9).
			case 5:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				this.escapeCount = 0;
				await FlushTokenAsync(1);
				// FlushToken set tokenStart just past the character read, so subtracting 1 makes
				// the value token begin at it, e.g. at the opening quote of a string.
				tokenStart = tokenStart - 1;
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else {
					if (buildDom) {
						// BaseOrdinal keeps where the value's text starts, which GetSelectedValue
						// uses for empty values.
						CurrentNode.BaseOrdinal = tokenStart;
					}
					if (charClass == 2) {
						this.parseState = 8;  //other
					}
					else
						switch (ch) {
						case '"':
							parseState = 7;  //string
							break;
						case '{':
							OpenContainer(true, 2);
							break;
						case '[':
							OpenContainer(true, 3);
							break;
						case ']':
							this.parseState = 11;
							this.position--;
							await ProcessBufferAsync(); //reparse
							break;
						default:
							this.parseState = 9;  //other
							break;
						}
				}
				break;
			// State 10 follows a member name and accepts only ':' (or a comment) before the value.
			case 10:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				await FlushTokenAsync(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else
					if (ch == ':') {
					this.parseState = 5;
				}
				else {
					throw new CodecException(10232, "Invalid JSON markup.");
				}
				break;
			// State 11 follows a complete value: ',' starts the next member or element, and '}' or
			// ']' closes the innermost container.
			case 11:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				await FlushTokenAsync(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else
					switch (ch) {
					case ',':
						// A comma reuses the container already on containerStack; passing false
						// keeps OpenContainer from pushing it again.
						this.OpenContainer(false, containerStack.Peek());
						break;
					case '}':
						int closedObject = containerStack.Pop();
						if (closedObject != 2) {
							throw new CodecException(10232, "Invalid JSON markup.");
						}
						// For "{}" or a trailing ",}", the member node opened after '{' or ','
						// holds no member, so CurrentNode steps back to its parent and that node
						// is never attached.
						if (this.buildDom && ((this.lastChar == '{') || (this.lastChar == ','))) {
							CurrentNode = CurrentNode.GetParent();
						}
						if (this.writeStructure) {
							if (!this.buildDom) this.scopeStack.SetMode(0);
							await CloseScopeAsync("}");
							if (this.buildDom) await CloseNodeAsync(0); else {
								string scope = scopeStack.Peek();
								if (!scope.Equals("[")) {
									await CloseScopeAsync((scope));
								}
							}
						}
						else await CloseNodeAsync(0);
						// When the outermost container closes, the top-level value is done and
						// state 13 handles the end of the record.
						if (containerStack.Count() == 0) {
							this.parseState = 13;
						}
						break;
					case ']':
						int closedArray = containerStack.Pop();
						if (closedArray != 3) {
							throw new CodecException(10232, "Invalid JSON markup.");
						}
						// For "[]", the element node and the empty scope opened after '[' are
						// dropped in the same way.
						if (this.lastChar == '[') {
							if (!this.writeStructure) await CloseScopeAsync("");
							if (this.buildDom) CurrentNode = CurrentNode.GetParent();
						}
						if (this.writeStructure) {
							if (!this.buildDom) this.scopeStack.SetMode(1);
							await CloseScopeAsync("]");
							if (this.buildDom) await CloseNodeAsync(1); else {
								string scope = scopeStack.Peek();
								if (!scope.Equals("[")) {
									if (collapseArrays && (this.lastChar == '"')) {
										scopeStack.IncrementTopFlag();
									}
									await CloseScopeAsync((scope));
								}
							}
						}
						else await CloseNodeAsync(1);
						if (containerStack.Count() == 0) {
							this.parseState = 13;
						}
						break;
					default:
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				break;
			// State 6 scans a member name up to an unescaped quote. A name may span several
			// writes, since escapeCount and tokenStart survive a return at the buffer end.
			case 6:
				while (true) {
					if (this.escapeCount == 0) {
						if (ch == '\\') {
							this.escapeCount = 1;
						}
						else if (ch == '"') {
							if (this.CurrentNode != null) {
								// The name excludes both quotes. It is stored raw when readOptions
								// is 0 and otherwise passes through DecodeValue.
								this.CurrentNode.SetName(this.readOptions == 0 ? this.GetToken() : this.DecodeValue(this.buffer, this.tokenStart, this.position - 1));
							}
							// Kind 2 opens a scope named by the token, so the scope path gains the
							// member name before its value is parsed.
							await FlushTokenAsync(2);
							this.parseState = 10;
							break;
						}
					}
					else {
						this.escapeCount--;
						if (ch == 'u') {
							this.escapeCount = 4;
						}
					}
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				break;
			// State 7 scans a string value up to an unescaped quote. The stored token keeps both
			// quotes, e.g. "ab" becomes the six-character text with quotes unless quotedValues
			// strips them.
			case 7:
				while (true) {
					if (this.escapeCount == 0) {
						if (ch == '\\') {
							this.escapeCount = 1;
						}
						else if (ch == '"') {
							// Position is moved one past the closing quote so GetToken's end of
							// position - 1 includes the quote, and it is restored right after.
							this.position++;
							await AddValueAsync(0, 2);
							this.position--;
							// For a top-level string, the node ends just after the closing quote,
							// and the document is complete.
							if (this.scalarRoot) {
								if (buildDom) CurrentNode.Tag = position;
								parseState = 13;
								break;
							}
							if (this.writeStructure && !this.buildDom && scopeStack.Peek().Equals("[")) {
								if (this.collapseArrays) scopeStack.IncrementTopFlag();
								await CloseScopeAsync((""));
							}
							else await CloseNodeAsync(2);
							this.parseState = 11;
							this.tokenStart = this.position;
							break;
						}
					}
					else {
						this.escapeCount--;
						if (ch == 'u') {
							this.escapeCount = 4;
						}
					}
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				break;
			// State 8 reads a number's remaining digits. A character whose class has bit 1 or 4
			// set ends it; any other non-digit class throws.
			case 8:
				if ((charClass & 5) > 0) {
					//found space or ',' or '}' or ']'
					await AddValueAsync(0, 3);
					if (this.writeStructure && !this.buildDom && scopeStack.Peek().Equals("[")) {
						if (this.collapseArrays) scopeStack.IncrementTopFlag();
						await CloseScopeAsync((""));
					}
					else await CloseNodeAsync(3);
					this.parseState = 11;
					this.position--;
					this.tokenStart = position;
				}
				else {
					if (charClass == 2) {
						while (charClass == 2) {
							if (position == buffer.Length) {
								return; //no more chars
							}
							ch = (buffer[this.position++]);
							charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
						}
						// Stepping back lets the character that stopped the digit run be tested
						// for the end of the number by the next call. For "[12," the number token
						// is buffer[1,3) = "12".
						this.position--;
					}
					else {
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				}
				break;
			// State 9 collects a keyword until a terminator, then accepts true, false or null in
			// any letter case and throws for anything else.
			case 9:
				if ((charClass & 5) > 0) {
					string token = GetToken();
					int valueType = 0;
					if (StringUtil.EqualsNoCase(token, "true") || StringUtil.EqualsNoCase(token, "false")) {
						valueType = 4;
					}
					else if (StringUtil.EqualsNoCase(token, "null")) {
						valueType = 5;
					}
					else {
						throw new CodecException(10232, "Invalid JSON markup.");
					}
					await AddValueAsync(0, valueType);
					if (this.writeStructure && !this.buildDom && scopeStack.Peek().Equals("[")) {
						if (this.collapseArrays) this.scopeStack.IncrementTopFlag();
						await CloseScopeAsync((""));
					}
					else await this.CloseNodeAsync(valueType);
					this.parseState = 11;
					this.position--;
					this.tokenStart = this.position;
				}
				else {
					// Caps keyword length: the sixth character without a terminator throws, e.g.
					// "falsey" fails at 'y', since position - tokenStart - 1 reaches 5.
					if (this.position - this.tokenStart - 1 >= 5) {
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				}
				break;
			// State 15 matches recordEndDelimiter one character per call and fires the
			// end-of-record event once it is complete. After that, the first class-other-than-1
			// character ends the record.
			case 15:
				//looking for record end delimiter
				if (delimiterMatch.CharCount() < recordEndDelimiter.Length) {
					if (ch == recordEndDelimiter[delimiterMatch.CharCount()]) {
						delimiterMatch.AppendCharacter(ch);
					}
					else {
						throw new CodecException(10232, "Invalid record end delimiter found.");
					}
					if (delimiterMatch.CharCount() == recordEndDelimiter.Length) {
						await NotifyEndRecordAsync();
					}
				}
				else if (charClass != 1) {
					delimiterMatch.Reset();
					atRecordStart = true;
					position--;  //can be start of content or markup in outer document
					// Inside parentheses, ')' ends the whole document; any other character starts
					// the search for the next record's start delimiter.
					if (inParens && (ch == ')')) {
						this.parseState = 12;
					}
					else {
						parseState = 14;  //look for start of next record
					}
				}
				break;
			// State 12 is reached after a whole document and accepts only comments, one closing
			// ')' and class 1 characters, unless ignoreExtraChars lets anything through.
			case 12:
				//end of a document - just looking for end of input
				if (ch == '/') {
					this.savedState = this.parseState;
					this.parseState = 16;
				}
				else if (this.inParens && ch == ')') {
					this.inParens = false;  //skip
				}
				else if (!this.ignoreExtraChars && !(charClass == 1)) {
					throw new CodecException(10232, "Unexpected content found after end of JSON document.");
				}
				break;
			// State 16 follows a '/' and decides between a line comment and a block comment.
			case 16:
				switch (ch) {
				case '/':
					this.parseState = 17;
					break;
				case '*':
					this.parseState = 18;
					this.lastChar = ' ';
					return;
				default:
					throw new CodecException(10232, "Invalid JSON markup.");
				}
				break;
			// State 17 skips to the next '\n', and state 18 skips until '/' follows '*'; both then
			// return to the saved state.
			case 17:
				while (ch != '\n') {
					if (this.position == this.buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				this.parseState = this.savedState;
				break;
			case 18:
				while ((this.lastChar != '*') || (ch != '/')) {
					this.lastChar = ch;
					if (this.position == this.buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				this.parseState = this.savedState;
				break;
			}
			// Recorded after every step so the empty-container and comment checks see the previous
			// character.
			this.lastChar = ch;

			// State 13 marks a finished top-level value. The first pass fires the end-of-record
			// event; format 0 then moves to state 12, and formats 1 and 3 stay in 13 waiting for
			// the next record.
			if (this.parseState == 13) {
				if (this.atRecordStart) {
					if (inputFormat == 1 || inputFormat == 3) {
						await NotifyEndRecordAsync();
						this.atRecordStart = false;
					}
					else if (inputFormat == 2) {
						if (this.recordEndDelimiter.Length == 0) {
							await NotifyEndRecordAsync();
							this.parseState = 15;
						}
						this.atRecordStart = false;
					}
					else if (inputFormat == 0) {
						await NotifyEndRecordAsync();
						this.parseState = 12;
					}
				}
				else {
					// State 13 has no switch case, so later characters only reach this block: ')'
					// inside parentheses ends the document, and other non-class-1 characters are
					// stepped back to start the next record in state 1 (formats 1 and 3) or state
					// 15 (format 2).
					if (inputFormat == 1 || inputFormat == 3) {
						if (this.inParens && (ch == ')')) {
							this.parseState = 12;
							this.atRecordStart = true;
						}
						else if (charClass != 1) {
							this.position--;
							this.parseState = 1;
							this.atRecordStart = true;
						}
					}
					else if (inputFormat == 2) {
						if (charClass != 1) {
							this.position--;
							parseState = 15;
							this.atRecordStart = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Synchronous version of ProcessBufferAsync; states, transitions and error codes are the
		/// same, with synchronous notification calls.
		/// </summary>
		private void ProcessBuffer() {
			char ch = (buffer[this.position]);
			int charClass = 8;
			if ((int)ch < 128) {
				charClass = charClasses[(int)ch];
			}
			this.position++;
			switch (this.parseState) {
			case 0:
				//looking for first element tag or content
				if ((int)ch == 0xFEFF) { //skip leading byte order mark
					break;
				}
				else if (ch == '(') {
					inParens = true;
					tokenStart = position;
				}
				else {
					position--;  //may be markup or content - do not remove from buffer
				}
				parseState = (inputFormat == 2) ? 14 : 1;
				break;
			case 14:
				//looking for record start delimiter
				if ((this.delimiterMatch.CharCount() == 0) && (charClass == 1)) {
					return;
				}
				if (delimiterMatch.CharCount() < recordStartDelimiter.Length) {
					if (ch == recordStartDelimiter[delimiterMatch.CharCount()]) {
						delimiterMatch.AppendCharacter(ch);
					}
					else {
						throw new CodecException(10232, "Invalid record start delimiter found.");
					}
				}
				if (delimiterMatch.CharCount() == recordStartDelimiter.Length) {
					delimiterMatch.Reset();
					this.parseState = 1;
					if (recordStartDelimiter.Length == 0) this.position--;
				}
				break;
			case 1:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				FlushToken(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else {
					NotifyBeginValue();
					switch (ch) {
					case '{':
						OpenContainer(true, 2);
						break;
					case '[':
						OpenContainer(true, 3);
						break;
					default:
						this.scalarRoot = true;
						this.tokenStart = this.position - 1;
						if (ch == '"') {
							if (this.buildDom) {
								CurrentNode = new JsonNode(CurrentNode, tokenStart);
								CurrentNode.SetPriority(2);
							}
							this.parseState = 7;
						}
						else {
							if (charClass == 2) {
								while (charClass == 2) {
									if (position == buffer.Length) {
										position++;
										break; //no more chars
									}
									ch = (buffer[this.position++]);
									charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
								}
								if (buildDom) {
									CurrentNode = new JsonNode(CurrentNode, tokenStart);
									CurrentNode.SetPriority(3);
									CurrentNode.Tag = position - 1;
								}
								AddValue(0, 3);
								parseState = 13;
								break;
							}
							while (!(charClass == 1)) {
								if (position == buffer.Length) {
									position++;
									break; //no more chars
								}
								ch = (buffer[this.position++]);
								charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
							}
							string word = this.GetToken();
							if (word.Equals("true") || word.Equals("false") || word.Equals("null")) {
								if (buildDom) {
									CurrentNode = new JsonNode(CurrentNode, tokenStart);
									CurrentNode.SetPriority(word.Equals("null") ? 5 : 4);
									CurrentNode.Tag = position - 1;
								}
								AddValue(0, word.Equals("null") ? 5 : 4);
								this.parseState = 13;
							}
							else {
								throw new CodecException(10232, "Invalid JSON markup.");
							}
						}
						break;
					}
				}
				break;
			case 4:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				this.escapeCount = 0;
				FlushToken(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else
					switch (ch) {
					case '}':
						this.parseState = 11;
						this.position--;
						// This recursive call handles exactly one character, the '}' just stepped
						// back over, in state 11.
						ProcessBuffer(); //reparse
						break;
					case '\"':
						this.parseState = 6; //string
						break;
					default:
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				break;
			case 5:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				this.escapeCount = 0;
				FlushToken(1);
				tokenStart = tokenStart - 1;
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else {
					if (buildDom) {
						CurrentNode.BaseOrdinal = tokenStart;
					}
					if (charClass == 2) {
						this.parseState = 8;  //other
					}
					else
						switch (ch) {
						case '"':
							parseState = 7;  //string
							break;
						case '{':
							OpenContainer(true, 2);
							break;
						case '[':
							OpenContainer(true, 3);
							break;
						case ']':
							this.parseState = 11;
							this.position--;
							ProcessBuffer(); //reparse
							break;
						default:
							this.parseState = 9;  //other
							break;
						}
				}
				break;
			case 10:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				FlushToken(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else
					if (ch == ':') {
					this.parseState = 5;
				}
				else {
					throw new CodecException(10232, "Invalid JSON markup.");
				}
				break;
			case 11:
				while (charClass == 1) {
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
					charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
				}
				FlushToken(1);
				if (ch == '/') {
					this.savedState = parseState;
					this.parseState = 16;
				}
				else
					switch (ch) {
					case ',':
						this.OpenContainer(false, containerStack.Peek());
						break;
					case '}':
						int closedObject = containerStack.Pop();
						if (closedObject != 2) {
							throw new CodecException(10232, "Invalid JSON markup.");
						}
						if (this.buildDom && ((this.lastChar == '{') || (this.lastChar == ','))) {
							CurrentNode = CurrentNode.GetParent();
						}
						if (this.writeStructure) {
							if (!this.buildDom) this.scopeStack.SetMode(0);
							CloseScope("}");
							if (this.buildDom) CloseNode(0); else {
								string scope = scopeStack.Peek();
								if (!scope.Equals("[")) {
									CloseScope((scope));
								}
							}
						}
						else CloseNode(0);
						if (containerStack.Count() == 0) {
							this.parseState = 13;
						}
						break;
					case ']':
						int closedArray = containerStack.Pop();
						if (closedArray != 3) {
							throw new CodecException(10232, "Invalid JSON markup.");
						}
						if (this.lastChar == '[') {
							if (!this.writeStructure) CloseScope("");
							if (this.buildDom) CurrentNode = CurrentNode.GetParent();
						}
						if (this.writeStructure) {
							if (!this.buildDom) this.scopeStack.SetMode(1);
							CloseScope("]");
							if (this.buildDom) CloseNode(1); else {
								string scope = scopeStack.Peek();
								if (!scope.Equals("[")) {
									if (collapseArrays && (this.lastChar == '"')) {
										scopeStack.IncrementTopFlag();
									}
									CloseScope((scope));
								}
							}
						}
						else CloseNode(1);
						if (containerStack.Count() == 0) {
							this.parseState = 13;
						}
						break;
					default:
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				break;
			case 6:
				while (true) {
					if (this.escapeCount == 0) {
						if (ch == '\\') {
							this.escapeCount = 1;
						}
						else if (ch == '"') {
							if (this.CurrentNode != null) {
								this.CurrentNode.SetName(this.readOptions == 0 ? this.GetToken() : this.DecodeValue(this.buffer, this.tokenStart, this.position - 1));
							}
							FlushToken(2);
							this.parseState = 10;
							break;
						}
					}
					else {
						this.escapeCount--;
						if (ch == 'u') {
							this.escapeCount = 4;
						}
					}
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				break;
			case 7:
				while (true) {
					if (this.escapeCount == 0) {
						if (ch == '\\') {
							this.escapeCount = 1;
						}
						else if (ch == '"') {
							this.position++;
							AddValue(0, 2);
							this.position--;
							if (this.scalarRoot) {
								if (buildDom) CurrentNode.Tag = position;
								parseState = 13;
								break;
							}
							if (this.writeStructure && !this.buildDom && scopeStack.Peek().Equals("[")) {
								if (this.collapseArrays) scopeStack.IncrementTopFlag();
								CloseScope((""));
							}
							else CloseNode(2);
							this.parseState = 11;
							this.tokenStart = this.position;
							break;
						}
					}
					else {
						this.escapeCount--;
						if (ch == 'u') {
							this.escapeCount = 4;
						}
					}
					if (position == buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				break;
			case 8:
				if ((charClass & 5) > 0) {
					//found space or ',' or '}' or ']'
					AddValue(0, 3);
					if (this.writeStructure && !this.buildDom && scopeStack.Peek().Equals("[")) {
						if (this.collapseArrays) scopeStack.IncrementTopFlag();
						CloseScope((""));
					}
					else CloseNode(3);
					this.parseState = 11;
					this.position--;
					this.tokenStart = position;
				}
				else {
					if (charClass == 2) {
						while (charClass == 2) {
							if (position == buffer.Length) {
								return; //no more chars
							}
							ch = (buffer[this.position++]);
							charClass = (int)ch < 128 ? charClasses[(int)ch] : 8;
						}
						this.position--;
					}
					else {
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				}
				break;
			case 9:
				if ((charClass & 5) > 0) {
					string token = GetToken();
					int valueType = 0;
					if (StringUtil.EqualsNoCase(token, "true") || StringUtil.EqualsNoCase(token, "false")) {
						valueType = 4;
					}
					else if (StringUtil.EqualsNoCase(token, "null")) {
						valueType = 5;
					}
					else {
						throw new CodecException(10232, "Invalid JSON markup.");
					}
					AddValue(0, valueType);
					if (this.writeStructure && !this.buildDom && scopeStack.Peek().Equals("[")) {
						if (this.collapseArrays) this.scopeStack.IncrementTopFlag();
						CloseScope((""));
					}
					else this.CloseNode(valueType);
					this.parseState = 11;
					this.position--;
					this.tokenStart = this.position;
				}
				else {
					if (this.position - this.tokenStart - 1 >= 5) {
						throw new CodecException(10232, "Invalid JSON markup.");
					}
				}
				break;
			case 15:
				//looking for record end delimiter
				if (delimiterMatch.CharCount() < recordEndDelimiter.Length) {
					if (ch == recordEndDelimiter[delimiterMatch.CharCount()]) {
						delimiterMatch.AppendCharacter(ch);
					}
					else {
						throw new CodecException(10232, "Invalid record end delimiter found.");
					}
					if (delimiterMatch.CharCount() == recordEndDelimiter.Length) {
						NotifyEndRecord();
					}
				}
				else if (charClass != 1) {
					delimiterMatch.Reset();
					atRecordStart = true;
					position--;  //can be start of content or markup in outer document
					if (inParens && (ch == ')')) {
						this.parseState = 12;
					}
					else {
						parseState = 14;  //look for start of next record
					}
				}
				break;
			case 12:
				//end of a document - just looking for end of input
				if (ch == '/') {
					this.savedState = this.parseState;
					this.parseState = 16;
				}
				else if (this.inParens && ch == ')') {
					this.inParens = false;  //skip
				}
				else if (!this.ignoreExtraChars && !(charClass == 1)) {
					throw new CodecException(10232, "Unexpected content found after end of JSON document.");
				}
				break;
			case 16:
				switch (ch) {
				case '/':
					this.parseState = 17;
					break;
				case '*':
					this.parseState = 18;
					this.lastChar = ' ';
					return;
				default:
					throw new CodecException(10232, "Invalid JSON markup.");
				}
				break;
			case 17:
				while (ch != '\n') {
					if (this.position == this.buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				this.parseState = this.savedState;
				break;
			case 18:
				while ((this.lastChar != '*') || (ch != '/')) {
					this.lastChar = ch;
					if (this.position == this.buffer.Length) {
						return; //no more chars
					}
					ch = (buffer[this.position++]);
				}
				this.parseState = this.savedState;
				break;
			}
			this.lastChar = ch;

			if (this.parseState == 13) {
				if (this.atRecordStart) {
					if (inputFormat == 1 || inputFormat == 3) {
						NotifyEndRecord();
						this.atRecordStart = false;
					}
					else if (inputFormat == 2) {
						if (this.recordEndDelimiter.Length == 0) {
							NotifyEndRecord();
							this.parseState = 15;
						}
						this.atRecordStart = false;
					}
					else if (inputFormat == 0) {
						NotifyEndRecord();
						this.parseState = 12;
					}
				}
				else {
					if (inputFormat == 1 || inputFormat == 3) {
						if (this.inParens && (ch == ')')) {
							this.parseState = 12;
							this.atRecordStart = true;
						}
						else if (charClass != 1) {
							this.position--;
							this.parseState = 1;
							this.atRecordStart = true;
						}
					}
					else if (inputFormat == 2) {
						if (charClass != 1) {
							this.position--;
							parseState = 15;
							this.atRecordStart = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removing the root drops the whole tree. Otherwise the parent and its ancestors are
		/// marked as edited, the node is detached, and the parent becomes the selection.
		/// </summary>
		public void RemoveSelected() {
			if (SelectedNode == null) throw new CodecException(202, "No element is selected by XPath.");

			if (this.SelectedNode.GetParent() == null) {
				this.CurrentNode = null;
			}
			else {
				JsonNode parent = (this.SelectedNode.GetParent());
				MarkAncestors(parent);
				parent.RemoveChild(this.SelectedNode);
				this.SelectedNode = parent;
			}
		}

		public string SerializeCompact() {
			return Serialize((this.CurrentNode), null);
		}

		/// <summary>
		/// Only members of an object can be renamed; the root and array elements throw. The new
		/// name is escaped before storing, and the node and its ancestors are marked.
		/// </summary>
		public void RenameSelected(string name) {
			if (this.SelectedNode == null) throw new CodecException(202, "No element is selected by XPath.");

			if (this.SelectedNode.GetParent() == null || (this.SelectedNode.GetParent()).GetPriority() == 1) throw new CodecException(202, "The selected element has no name.");

			this.SelectedNode.SetName(EscapeJsonString(name));
			this.MarkAncestors(this.SelectedNode);
		}

		/// <summary>
		/// The new value is parsed into a separate node first, so an invalid value throws before
		/// anything changes. Its type, value and children are then moved onto the selected node,
		/// which keeps its place and name.
		/// </summary>
		public void ReplaceSelected(string value, int valueType) {
			if (this.SelectedNode == null) throw new CodecException(202, "No element is selected by XPath.");

			JsonNode replacement = this.CreateValueNode(value, valueType);
			this.SelectedNode.SetPriority(replacement.GetPriority());
			this.SelectedNode.SetValue(replacement.GetValue());
			this.SelectedNode.Clear();
			JsonNode child = replacement.GetFirstChild();
			if (child != null) {
				while (child != null) {
					// The next sibling is read before AddChild moves the child under the selected
					// node.
					JsonNode next = child.GetNextSibling();
					this.SelectedNode.AddChild(child);
					child = next;
				}
			}
			this.MarkAncestors(this.SelectedNode);
		}

		/// <summary>
		/// Placements 0 and 1 insert a sibling, so the parent must be an array; other placements
		/// insert a child, so the selected node itself must be an array.
		/// </summary>
		public void InsertNode(string value, int valueType, int placement) {
			if (this.SelectedNode == null) throw new CodecException(202, "No element is selected by XPath.");

			if (placement == 0 || placement == 1) {
				if (this.SelectedNode.GetParent() == null) throw new CodecException(202, "Failed to insert sibling element: the parent cannot be null.");
				if (this.SelectedNode.GetParent().GetPriority() != 1) throw new CodecException(202, "Failed to insert sibling element: the parent element must be an array.");
			}
			else {
				if (this.SelectedNode.GetPriority() != 1) throw new CodecException(202, "Failed to insert child element: the current element must be an array.");
			}
			JsonNode node = CreateValueNode(value, valueType);
			// Marking from the new node upward makes every ancestor serialize, since none of them
			// match the original input text any longer.
			this.SelectedNode.InsertAt(node, placement);
			this.MarkAncestors(node);
		}

		/// <summary>
		/// Same placement rules as InsertNode, but for objects. The name must be non-empty and is
		/// escaped before being set.
		/// </summary>
		public void InsertNamedNode(string name, string value, int valueType, int placement) {
			if (this.SelectedNode == null) throw new CodecException(202, "No element is selected by XPath.");
			if (StringUtil.IsEmpty(name)) throw new CodecException(10232, "Name cannot be null or empty.");

			if (placement == 0 || placement == 1) {
				if (this.SelectedNode.GetParent() == null) throw new CodecException(202, "Failed to insert sibling element: the parent cannot be null.");
				if (this.SelectedNode.GetParent().GetPriority() != 0) throw new CodecException(202, "Failed to insert sibling element: the parent element must be an object.");
			}
			else {
				if (this.SelectedNode.GetPriority() != 0) throw new CodecException(202, "Failed to insert child element: the current element must be an object.");
			}
			JsonNode node = this.CreateValueNode(value, valueType);
			node.SetName(EscapeJsonString(name));
			this.SelectedNode.InsertAt(node, placement);
			this.MarkAncestors(node);
		}

		public string SerializeIndented() {
			return Serialize((this.CurrentNode), "");
		}

		/// <summary>
		/// A null indent gives compact output. Otherwise each non-root node starts on a new line,
		/// and each level adds two spaces. Compact output for an object with number members a and b
		/// is {"a":1,"b":2}.
		/// </summary>
		private string Serialize(JsonNode node, string indent) {
			if (node == null) return "";
			TextBuilder3 output = new TextBuilder3();

			if (indent != null) {
				if (node.GetParent() != null) output.Add("\r\n");
				output.Add(indent);
			}
			if ((node.GetParent() != null) && (node.GetParent().GetPriority() == 0) && (node.GetName().Length > 0)) {
				output.Add("\"" + EncodeText(node.GetName(), true) + "\":");
			}
			if ((indent != null) && (node.GetParent() != null) && (node.GetName().Length > 0)) output.Add(" ");
			switch (node.GetPriority()) {
			case 1:
				output.Add("[");
				for (JsonNode item = node.GetFirstChild(); item != null; item = item.GetNextSibling()) {
					output.Add(Serialize(item, (indent == null) ? null : (indent + "  ")));
					output.Add(",");
				}
				// Every child is followed by a comma, so the last one is cut off when there was at
				// least one child.
				if (node.GetChildCount() > 0) output.KeepRange(0, output.CharCount() - 1);
				if (indent != null) output.Add("\r\n" + indent);
				output.Add("]");
				break;
			case 0:
				output.Add("{");
				for (JsonNode member = node.GetFirstChild(); member != null; member = member.GetNextSibling()) {
					output.Add(Serialize(member, (indent == null) ? null : (indent + "  ")));
					output.Add(",");
				}
				if (node.GetChildCount() > 0) output.KeepRange(0, output.CharCount() - 1);
				if (indent != null) output.Add("\r\n" + indent);
				output.Add("}");
				break;
			case 2:
				output.Add(EncodeText(node.GetValue(), false));
				break;
			case 3:
				output.Add(node.GetValue());
				break;
			case 4:
				output.Add("true".Equals(node.GetValue()) ? "true" : "false");
				break;
			case 5:
				output.Add("null");
				break;
			}
			return output.ToString();
		}

		/// <summary>
		/// Walks up to the root and flags each node, so GetSelectedText serializes it instead of
		/// slicing stale input.
		/// </summary>
		private void MarkAncestors(JsonNode node) {
			for (; node != null; node = node.GetParent()) {
				node.IsMarked = true;
			}
		}

		/// <summary>
		/// Flags a whole subtree; CreateValueNode uses it because created nodes have no text in the
		/// input buffer.
		/// </summary>
		private void MarkDescendants(JsonNode node) {
			for (JsonNode child = node.GetFirstChild(); child != null; child = child.GetNextSibling()) {
				child.IsMarked = true;
				MarkDescendants(child);
			}
		}

		/// <summary>
		/// Builds a detached node for an edit. Types 0 and 1 (object, array) and 6 parse the text
		/// with a separate DOM-building parser; 6 accepts any JSON type, while 0 and 1 must match.
		/// Types 2 to 5 are stored as text.
		/// </summary>
		private JsonNode CreateValueNode(string value, int valueType) {
			if (valueType < 0 || valueType > 6) throw new CodecException(202, "Invalid value type.");
			JsonNode node = new JsonNode();
			node.SetPriority(valueType);
			switch (valueType) {
			case 0:
			case 1:
			case 6:
				// Parse failures from the nested parser are replaced by a single "Invalid value."
				// error.
				if (!StringUtil.IsEmpty(value)) {
					JsonCursor parser = new JsonCursor(null, new object());
					parser.SetBuildDom(true);
					try {
						parser.WriteText(value);
						parser.ValidateEndState();
					}
					catch (CodecException) {
						throw new CodecException(202, "Invalid value.");
					}
					node = parser.CurrentNode;
					if ((valueType != 6) && !(node.GetPriority() == valueType)) throw new CodecException(202, "Json value's type is inconsistent with value type.");
				}
				else if (valueType == 6) {
					node.SetPriority(5);
					node.SetValue("null");
				}
				node.SetName("");
				break;
			// Strings are stored in the same form the parser stores them. Escaping is skipped when
			// escapedValues is set, and quotes are added unless quotedValues is set. With
			// readOptions 0, the text a"b is stored as "a\"b" with quotes.
			case 2:
				if (value == null) value = "";
				if (!this.escapedValues) value = EscapeJsonString(value);
				if (!this.quotedValues) value = "\"" + value + "\"";
				node.SetValue(value);
				break;
			case 3:
				// Numbers are normalized as text only; their format is not validated.
				node.SetValue(NormalizeNumber(value));
				break;
			case 4:
				// Only the exact lower-case strings "true" and "false" are accepted.
				if (!value.Equals("true") && !value.Equals("false")) throw new CodecException(10232, "Bool values must be either 'true' or 'false'.");
				node.SetValue(value);
				break;
			case 5:
				node.SetValue("null");
				break;
			}
			MarkDescendants(node);
			return node;
		}

		/// <summary>
		/// End index is exclusive, e.g. (2, 5) returns three characters.
		/// </summary>
		private string Substring(StringBuilder source, int start, int end) {
			return source.ToString(start, end - start);
		}

		private int IndexOf(char target, StringBuilder source, int start, int end) {
			for (int index = start; index < end; index++) {
				if (target == source[index]) return index;
			}
			return -1;
		}

		/// <summary>
		/// Copies the range through copyBuffer in chunks of at most 100 characters.
		/// </summary>
		private void CopyRange(StringBuilder target, StringBuilder source, int start, int end) {
			target.EnsureCapacity(target.Length + (end - start));
			while (start < end) {
				int count = System.Math.Min(end - start, copyBuffer.Length);
				source.CopyTo(start, copyBuffer, 0, count);
				target.Append(copyBuffer, 0, count);
				start += count;
			}
		}

		/// <summary>
		/// Turns the raw range into the returned text. With quotedValues, one surrounding quote on
		/// each side is removed; with escapedValues, JSON escapes are decoded; otherwise the range
		/// is returned unchanged.
		/// </summary>
		private string DecodeValue(StringBuilder source, int start, int end) {
			if (quotedValues) {
				if (start < end && source[start] == '"') start++;
				if (start < end && source[end - 1] == '"') end--;  //don't decode opening or closing quotes
			}
			if (end - start < 1) return ""; //empty value
			if (escapedValues) {
				int slash = IndexOf((char)92, source, start, end);  //unescape
				if (slash < 0) return Substring(source, start, end);  //quicker than buildstring
				StringBuilder decoded = new StringBuilder();
				for (; slash >= 0; slash = IndexOf((char)92, source, start, end)) {
					if (start < slash) CopyRange(decoded, source, start, slash);  //quicker than single chars
					slash++;  //skip backslash
					// Start is moved past the backslash and the escape letter, and the loop
					// searches for the next backslash from there.
					start = slash + 1;  //skip backslash and following char
					// A backslash at the very end of the range is kept as a literal backslash.
					if (slash >= end) {
						decoded.Append((char)92);
						break;
					}
					char escaped = source[slash];
					switch ((int)escaped) {
					case 34:
					case 47:
					case 92:
						decoded.Append(escaped);
						break;
					case 98:
						decoded.Append((char)8);
						break;
					case 102:
						decoded.Append((char)12);
						break;
					case 110:
						decoded.Append((char)10);
						break;
					case 114:
						decoded.Append((char)13);
						break;
					case 116:
						decoded.Append((char)9);
						break;
					case 117:
						if (slash + 4 < end) {
							byte[] bytes = new byte[2];
							bytes[0] = (byte)(int.Parse(Substring(source, slash + 1, slash + 3), System.Globalization.NumberStyles.HexNumber) & 0xff);
							bytes[1] = (byte)(int.Parse(Substring(source, slash + 3, slash + 5), System.Globalization.NumberStyles.HexNumber) & 0xff);
							decoded.Append((char)(((bytes[0] & 0xff) << 8) | (bytes[1] & 0xff)));
							start += 4;
						}
						else {
							decoded.Append((char)92);
							decoded.Append(escaped);
						}
						break;
					// Unknown escapes keep their backslash and letter as written.
					default:
						decoded.Append((char)92);
						decoded.Append(escaped);
						break;
					}
				}
				if (start < end) CopyRange(decoded, source, start, end);  //copy remaining
				return decoded.ToString();
			}
			else {
				return Substring(source, start, end);  //quicker than buildstring
			}
		}

		/// <summary>
		/// Inverse of DecodeValue for output. With escapedValues the text is escaped; with
		/// quotedValues, values but not names are wrapped in quotes.
		/// </summary>
		private string EncodeText(string text, bool isName) {
			if (escapedValues) {
				text = EscapeJsonString(text);
			}
			if (!isName && this.quotedValues) {
				text = "\"" + text + "\"";
			}
			return text;
		}

		/// <summary>
		/// Starts an object (2) or array (3), or the next member or element after a comma when
		/// isNew is false. The first call on a document creates the root node "json" or the root
		/// scope, then the node or scope for the first member or element.
		/// </summary>
		private void OpenContainer(bool isNew, int containerType) {
			if (isNew) {
				containerStack.Push(containerType);
			}
			if (this.buildDom) {
				// The root node starts at the bracket just read, position - 1, and is created only
				// once per parse.
				if (this.CurrentNode == null) {    //root context
					this.CurrentNode = new JsonNode((JsonNode)null, "json", this.position - 1);
					this.OpenScope("json");
				}
			}
			if (!this.buildDom) {
				if (this.scopeStack.Depth() == 0) {
					this.OpenScope("json");
				}
			}
			if (containerType == 2) {
				if (buildDom) {
					// Each object member gets a node at the position after '{' or ','; state 6
					// later sets its name.
					CurrentNode = new JsonNode(CurrentNode, this.position);
				}
				if (writeStructure && isNew) {
					if (!buildDom && collapseArrays && scopeStack.Peek().Equals("[")) {
						scopeStack.IncrementTopFlag();
					}
					this.OpenScope("{");
				}
				this.parseState = 4;
			}
			else {
				if (buildDom) {
					// Array elements get an empty name. Without writeStructure, each element also
					// opens an empty scope that its value closes.
					CurrentNode = new JsonNode(CurrentNode, "", this.position);
				}
				if (this.writeStructure) {
					if (isNew) {
						if (!this.buildDom && this.collapseArrays && this.scopeStack.Peek().Equals("[")) {
							this.scopeStack.IncrementTopFlag();
						}
						this.OpenScope("[");
					}
				}
				else this.OpenScope("");
				this.parseState = 5;
			}
			// Token text starts after the bracket or comma, so class 1 characters before the next
			// token are reported by FlushToken as text.
			this.tokenStart = this.position;
		}

		/// <summary>
		/// With a tree, the node's end index and type are set, the node is attached to its parent,
		/// and CurrentNode moves up. Nodes only join the tree here, so unfinished nodes are never
		/// reachable from the root. Without a tree, the top scope records the type and is closed.
		/// </summary>
		private async Task CloseNodeAsync(int valueType) {
			if (this.buildDom) {
				CurrentNode.Tag = position;
				CurrentNode.SetPriority(valueType);
				await NotifyKeyAsync(CurrentNode.GetName());
				if (CurrentNode.GetParent() != null) {
					CurrentNode.GetParent().AddChild(CurrentNode);
					CurrentNode = CurrentNode.GetParent();
				}
			}
			else {
				scopeStack.SetMode(valueType);
				await this.CloseScopeAsync(scopeStack.Peek());
			}
		}

		private void CloseNode(int valueType) {
			if (this.buildDom) {
				CurrentNode.Tag = position;
				CurrentNode.SetPriority(valueType);
				NotifyKey(CurrentNode.GetName());
				if (CurrentNode.GetParent() != null) {
					CurrentNode.GetParent().AddChild(CurrentNode);
					CurrentNode = CurrentNode.GetParent();
				}
			}
			else {
				scopeStack.SetMode(valueType);
				this.CloseScope(scopeStack.Peek());
			}
		}

		/// <summary>
		/// Returns buffer[tokenStart, position - 1): the pending token without the character just
		/// read.
		/// </summary>
		private string GetToken() {
			return this.Substring(this.buffer, tokenStart, position - 1);
		}

		/// <summary>
		/// Reports the pending token, then always moves tokenStart to position. Kind 0 is a value,
		/// kind 1 is text between tokens, and kind 2 is a name that opens a scope. Kinds 0 and 1
		/// need at least one pending character, so tokenStart 5 with position 6 reports nothing.
		/// </summary>
		private void FlushToken(int tokenKind) {
			switch (tokenKind) {
			case 0:
				if (this.position - this.tokenStart > 1) {
					string value = this.readOptions == 0 ? this.GetToken() : this.DecodeValue(this.buffer, this.tokenStart, this.position - 1);
					this.NotifyName(value);
					if (CurrentNode != null) {
						this.CurrentNode.ValueBuffer.Add(value);
						if (this.allowEmptyValues && this.CurrentNode.ValueBuffer.CharCount() == 0) {
							this.CurrentNode.BaseOrdinal = 0;
						}
					}
				}
				break;
			case 1:
				if (position - this.tokenStart > 1) {
					NotifyText(GetToken());
				}
				break;
			case 2:
				OpenScope(GetToken());
				break;
			}
			this.tokenStart = this.position;
		}

		private async Task FlushTokenAsync(int tokenKind) {
			switch (tokenKind) {
			case 0:
				if (this.position - this.tokenStart > 1) {
					string value = this.readOptions == 0 ? this.GetToken() : this.DecodeValue(this.buffer, this.tokenStart, this.position - 1);
					await this.NotifyNameAsync(value);
					if (CurrentNode != null) {
						this.CurrentNode.ValueBuffer.Add(value);
						if (this.allowEmptyValues && this.CurrentNode.ValueBuffer.CharCount() == 0) {
							this.CurrentNode.BaseOrdinal = 0;
						}
					}
				}
				break;
			case 1:
				if (position - this.tokenStart > 1) {
					NotifyText(GetToken());
				}
				break;
			case 2:
				OpenScope(GetToken());
				break;
			}
			this.tokenStart = this.position;
		}

		/// <summary>
		/// Without a tree, the value type is stored on the top scope first. When capture is on, the
		/// value's container name is recorded, as "" if the top scope is a bare brace or bracket.
		/// </summary>
		private void AddValue(int tokenKind, int valueType) {
			if (!buildDom && tokenKind == 0) {
				scopeStack.SetMode(valueType);
				if (this.captureContainer) {
					this.capturedMode = valueType;
					string scope = this.scopeStack.Peek();
					this.capturedContainer = (scope.Equals("{") || scope.Equals("[")) ? "" : scope;
				}
			}
			this.FlushToken(tokenKind);
		}

		private async Task AddValueAsync(int tokenKind, int valueType) {
			if (!buildDom && tokenKind == 0) {
				scopeStack.SetMode(valueType);
				if (this.captureContainer) {
					this.capturedMode = valueType;
					string scope = this.scopeStack.Peek();
					this.capturedContainer = (scope.Equals("{") || scope.Equals("[")) ? "" : scope;
				}
			}
			await this.FlushTokenAsync(tokenKind);
		}

		/// <summary>
		/// The scope is pushed only without a tree, but the notification is sent in both modes.
		/// With collapseArrays, "[" scopes get flag -1 and others 0. Capture records the scope
		/// below the new one, at depth - 2.
		/// </summary>
		private void OpenScope(string name) {
			if (!buildDom) {
				scopeStack.Push(name);
				if (collapseArrays) scopeStack.SetTopFlag(name.Equals("[") ? -1 : 0);
				if (captureContainer) {
					if (!name.Equals("{") && !name.Equals("[")) return;
					this.capturedMode = name.Equals("[") ? 1 : 0;
					this.scopeStack.SetMode(this.capturedMode);
					string scope = this.scopeStack.GetAt(this.scopeStack.Depth() - 2);
					this.capturedContainer = (scope.Equals("{") || scope.Equals("[")) ? "" : scope;
				}
			}
			this.NotifyValueText(name);
		}

		private async Task CloseScopeAsync(string name) {
			if (!buildDom) {
				if (scopeStack.Depth() > 0) {
					if (writeStructure) {
						if (suppressHandlers) await NotifyKeyAsync(name);
						string top = scopeStack.Peek();
						if (top.Equals(name) || name.Equals("]") && top.Equals("[") || name.Equals("}") && (top.Equals("{") || !top.Equals("[")))
							scopeStack.Pop();
					}
					else {
						if (this.suppressHandlers) await this.NotifyKeyAsync(name);
						this.scopeStack.Pop();
					}
					if (captureContainer) {
						if (!name.Equals("]") && !name.Equals("}")) return;
						capturedMode = name.Equals("]") ? 1 : 0;
						scopeStack.SetMode(capturedMode);
						string scope = scopeStack.Peek();
						capturedContainer = (scope.Equals("[") || scope.Equals("{")) ? "" : scope;
					}
				}
			}
			if (!suppressHandlers) await NotifyKeyAsync(name);
		}

		/// <summary>
		/// With writeStructure, a pop happens only when the name matches the top scope, "]" meets
		/// "[", or "}" meets "{" or any scope other than "[". With suppressHandlers, the
		/// notification is sent before the pop and only when a scope exists; otherwise it is sent
		/// after, in both modes.
		/// </summary>
		private void CloseScope(string name) {
			if (!buildDom) {
				if (scopeStack.Depth() > 0) {
					if (writeStructure) {
						if (suppressHandlers) NotifyKey(name);
						string top = scopeStack.Peek();
						if (top.Equals(name) || name.Equals("]") && top.Equals("[") || name.Equals("}") && (top.Equals("{") || !top.Equals("[")))
							scopeStack.Pop();
					}
					else {
						if (this.suppressHandlers) this.NotifyKey(name);
						this.scopeStack.Pop();
					}
					if (captureContainer) {
						if (!name.Equals("]") && !name.Equals("}")) return;
						capturedMode = name.Equals("]") ? 1 : 0;
						scopeStack.SetMode(capturedMode);
						string scope = scopeStack.Peek();
						capturedContainer = (scope.Equals("[") || scope.Equals("{")) ? "" : scope;
					}
				}
			}
			if (!suppressHandlers) NotifyKey(name);
		}

		/// <summary>
		/// PathKind 2 forces dotted paths; any other value lets PathTokenizer decide from the path
		/// text.
		/// </summary>
		private bool UsesDottedPath(string path) {
			if (pathKind == 2) return true;
			return PathTokenizer.IsDottedPath(path);
		}

		/// <summary>
		/// Each Notify method forwards to the matching IAsyncPathEvents call and does nothing when
		/// the constructor received no handler of that type.
		/// </summary>
		public void NotifyName(string text) {
			if (this.events != null) {
				this.events.FireName(text);
			}
		}

		public async Task NotifyNameAsync(string text) {
			if (this.events != null) {
				await this.events.FireNameAsync(text);
			}
		}

		public void NotifyKey(string text) {
			if (this.events != null) {
				this.events.FireValue(text);
			}
		}

		public async Task NotifyKeyAsync(string text) {
			if (this.events != null) {
				await this.events.FireValueAsync(text);
			}
		}

		public override void FireError(int code, string description) {
			if (this.events != null) {
				this.events.FireError(code, description);
			}
		}

		public void NotifyText(string text) {
			if (this.events != null) {
				this.events.FireText(text);
			}
		}

		public void NotifyValueText(string text) {
			if (this.events != null) {
				this.events.FireComment(text);
			}
		}

		public void NotifyBeginValue() {
			if (this.events != null) {
				this.events.FireEndDocument();
			}
		}

		public void NotifyEndRecord() {
			if (this.events != null) {
				this.events.FireEndElement();
			}
		}

		public async Task NotifyEndRecordAsync() {
			if (this.events != null) {
				await this.events.FireEndElementAsync();
			}
		}

		/// <summary>
		/// Trims the text and drops leading zeros and sign characters, then re-adds one '-' if a
		/// minus was seen. "-007" gives "-7", "000" and "-0" give "0", and "0.5" keeps its zero
		/// because a '.', 'e' or 'E' steps the index back one place.
		/// </summary>
		public static string NormalizeNumber(string text) { //number format
			StringBuilder result = new StringBuilder();
			TextBuilder3 digits = new TextBuilder3();

			digits.SetTo(text);
			digits.TrimWhiteSpace();
			if (digits.CharCount()== 0) return digits.AsString();

			bool negative = false;
			bool allZeros = true;
			int index = 0;
			while (index < digits.CharCount() & allZeros) {
				char ch = digits.CharAtIndex(index);
				if (ch == '-') negative = true;
				else if (ch != '0') {
					allZeros = false;
					if (ch == (char)46 || ch == (char)101 || ch == (char)69) index--;
					if (index < 0) index = 0;
					break;  //leave at non-0 digit
				}
				index++;
			}
			if (allZeros) {
				result.Append("0");
				return result.ToString();
			}
			else {
				if (negative) result.Append('-');
				result.Append(digits.TextFrom(index));
				return result.ToString();
			}
		}

		public static string EscapeJsonString(string text) {
			return EscapeJsonCore(text, true, true);
		}

		//format the given string for a json value
		public static string EscapeJsonCore(string text, bool escapeHigh, bool escapeSlash) {
			StringBuilder result = new StringBuilder();
			string hexDigits = "0123456789ABCDEF";
			int index = 0;
			while (index < text.Length) {
				char ch = text[index];
				if (ch == (char)34 || ch == (char)92 || (escapeSlash && (ch == (char)47))) result.Append((char)92);
				if (ch == (char)8) {
					result.Append("\\b");
				}
				else if (ch == (char)12) {
					result.Append("\\f");
				}
				else if (ch == (char)10) {
					result.Append("\\n");
				}
				else if (ch == (char)13) {
					result.Append("\\r");
				}
				else if (ch == (char)9) {
					result.Append("\\t");
				}
				else if ((ch & 65535) < 32 || escapeHigh && (ch & 65535) > 126 && (ch & 65535) < 255) {
					result.Append("\\u00");
					// The two appends write the high and low hex digits of the character's low
					// byte.
					result.Append(hexDigits[(ch & 255) >> 4]);
					result.Append(hexDigits[ch & 15]);
				}
				else result.Append(ch);
				index++;
			}
			return result.ToString();
		}

		/// <summary>
		/// Class of each ASCII code as tested by the state machine; codes of 128 and above are not
		/// looked up and get class 8 in the readers.
		/// </summary>
		private static readonly int[] charClasses = new int[]{8, 8, 8, 8, 8, 8, 8, 8, 8, 1, 1, 8, 1, 1, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 1, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 2, 4, 2, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 2, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 4, 8, 8, 8, 8, 8, 8, 8, 2, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 4, 8, 8};
	}
}
