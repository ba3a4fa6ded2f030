using System.Threading.Tasks;

namespace CloudStorage2 {
	// The names under which JsonStreamConverter, AsyncOAuthClient and AsyncGlacierClient start a parse, feed
	// the text, move to a path, read the node there and set the reader's options.
	internal sealed partial class JsonCursor {
		public void BeginParse() { RestartParse(); }
		public void ResetCursor() { Reset(); }
		public void SetBuildDomOption(bool value) { SetBuildDom(value); }
		public Task FeedTextAsync(string text) { return WriteTextAsync(text); }
		public Task FeedCharsAsync(char[] chars, int offset, int count) { return WriteCharsAsync(chars, offset, count); }
		public bool ContainsNode(string path) { return HasNode(path); }
		public void MoveToNode(string path) { SelectNode(path); }
		public string SelectedNodeValue() { return GetSelectedValue(); }
		public int SelectedCount() { return GetSelectedCount(); }
		public ObjectList2 SelectedNodeInfo() { return GetNodeInfo(); }
		public string SelectedPath() { return GetSelectedPath(); }
		public bool TryMoveToNode(string path) { return TrySelectNode(path); }
		public string CapturedContainer() { return GetCapturedContainer(); }
		public string SelectedParentName() { return GetParentName(); }
		public string SelectedText() { return GetSelectedText(); }
		public string ScopePath() { return GetScopePath(); }
		public ComponentStack CurrentScopeStack() { return GetScopeStack(); }
		public string ToIndentedJson() { return SerializeIndented(); }
		public string ToCompactJson() { return SerializeCompact(); }
		public Task ParseAsync(string text) { return WriteTextAsync(text); }
		public void SetXPath(string path) { SelectNode(path); }
		public string GetXPath() { return GetSelectedPath(); }
		public string GetXText() { return GetSelectedValue(); }
		public string GetXElement() { return GetCapturedContainer(); }
		public string GetXParent() { return GetParentName(); }
		public string GetXSubTree() { return GetSelectedText(); }
		public int GetChildCount() { return GetSelectedCount(); }
		public ObjectList2 GetChildren() { return GetNodeInfo(); }
		public JsonNode Current { get { return SelectedNode; } }
		public void SetKeepEmpty(bool value) { SetAllowEmptyValues(value); }
		public void InsertNamedNodeAt(string name, string value, int valueType, int placement) { InsertNamedNode(name, value, valueType, placement); }

		// The settings, paired by the names JsonStreamConverter gives them: BuildDOM, CacheContent,
		// ReturnRawString (inverse), StringProcessingOptions, IgnoreExtraChars, FireEventsOnBrackets,
		// XPathZeroBased, TrackNameStackIndexes, FireEndElementBeforeStackUpdate, XpathNotation,
		// ShowXTextForComplexElement, RecordStart/EndDelimiter, InputFormat, FireEventsForXML.
		public bool BuildDomOption() { return GetBuildDom(); }
		public bool RetainBufferOption() { return GetRetainBuffer(); }
		public void SetRetainBufferOption(bool value) { SetRetainBuffer(value); }
		public bool QuotedEscapesOption() { return HasQuotedEscapes(); }
		public void SetQuotedEscapesOption(bool value) { SetQuotedEscapes(value); }
		public int ReadOptionsValue() { return GetReadOptions(); }
		public void SetReadOptionsValue(int value) { SetReadOptions(value); }
		public bool IgnoreExtraCharsOption() { return GetIgnoreExtraChars(); }
		public void SetIgnoreExtraCharsOption(bool value) { SetIgnoreExtraChars(value); }
		public bool WriteStructureOption() { return GetWriteStructure(); }
		public void SetWriteStructureOption(bool value) { SetWriteStructure(value); }
		public bool MatchExactOption() { return GetMatchExact(); }
		public void SetMatchExactOption(bool value) { SetMatchExact(value); }
		public bool CollapseArraysOption() { return GetCollapseArrays(); }
		public void SetCollapseArraysOption(bool value) { SetCollapseArrays(value); }
		public bool SuppressHandlersOption() { return GetSuppressHandlers(); }
		public void SetSuppressHandlersOption(bool value) { SetSuppressHandlers(value); }
		public int PathKindOption() { return GetPathKind(); }
		public void SetPathKindOption(int value) { SetPathKind(value); }
		public bool AllowEmptyValuesOption() { return GetAllowEmptyValues(); }
		public void SetAllowEmptyValuesOption(bool value) { SetAllowEmptyValues(value); }
		public string RecordStartDelimiterOption() { return GetRecordStartDelimiter(); }
		public void SetRecordStartDelimiterOption(string value) { SetRecordStartDelimiter(value); }
		public string RecordEndDelimiterOption() { return GetRecordEndDelimiter(); }
		public void SetRecordEndDelimiterOption(string value) { SetRecordEndDelimiter(value); }
		public int InputFormatOption() { return GetInputFormat(); }
		public void SetInputFormatOption(int value) { SetInputFormat(value); }
		public bool CaptureContainerOption() { return GetCaptureContainer(); }
		public void SetCaptureContainerOption(bool value) { SetCaptureContainer(value); }

		public static string EscapeJsonText(string text, bool escapeHigh, bool escapeSlash) { return EscapeJsonCore(text, escapeHigh, escapeSlash); }
		public static string NormalizeNumberText(string text) { return NormalizeNumber(text); }
	}
}
