using System.Threading.Tasks;

namespace CloudStorage2 {
	// The names under which JsonStreamConverter, AsyncOAuthClient and AsyncGlacierClient start a parse, feed
	// the text, move to a path, read the node there and set the reader's options.
	internal sealed partial class JsonCursor {
		public void o() { RestartParse(); }
		public void t() { Reset(); }
		public void D(bool value) { SetBuildDom(value); }
		public Task aD(string text) { return WriteTextAsync(text); }
		public Task K(char[] chars, int offset, int count) { return WriteCharsAsync(chars, offset, count); }
		public bool aN(string path) { return HasNode(path); }
		public void aK(string path) { SelectNode(path); }
		public string tk() { return GetSelectedValue(); }
		public int tI() { return GetSelectedCount(); }
		public ObjectList2 tS() { return GetNodeInfo(); }
		public string tu() { return GetSelectedPath(); }
		public bool aj(string path) { return TrySelectNode(path); }
		public string tl() { return GetCapturedContainer(); }
		public string tG() { return GetParentName(); }
		public string tA() { return GetSelectedText(); }
		public string ty() { return GetScopePath(); }
		public ComponentStack tN() { return GetScopeStack(); }
		public string tx() { return SerializeIndented(); }
		public string tp() { return SerializeCompact(); }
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
		public void u(string name, string value, int valueType, int placement) { InsertNamedNode(name, value, valueType, placement); }

		// The settings, paired by the names JsonStreamConverter gives them: BuildDOM, CacheContent,
		// ReturnRawString (inverse), StringProcessingOptions, IgnoreExtraChars, FireEventsOnBrackets,
		// XPathZeroBased, TrackNameStackIndexes, FireEndElementBeforeStackUpdate, XpathNotation,
		// ShowXTextForComplexElement, RecordStart/EndDelimiter, InputFormat, FireEventsForXML.
		public bool l() { return GetBuildDom(); }
		public bool tm() { return GetRetainBuffer(); }
		public void f(bool value) { SetRetainBuffer(value); }
		public bool G() { return HasQuotedEscapes(); }
		public void H(bool value) { SetQuotedEscapes(value); }
		public int u() { return GetReadOptions(); }
		public void l(int value) { SetReadOptions(value); }
		public bool R() { return GetIgnoreExtraChars(); }
		public void M(bool value) { SetIgnoreExtraChars(value); }
		public bool D() { return GetWriteStructure(); }
		public void u(bool value) { SetWriteStructure(value); }
		public bool tv() { return GetMatchExact(); }
		public void Q(bool value) { SetMatchExact(value); }
		public bool b() { return GetCollapseArrays(); }
		public void y(bool value) { SetCollapseArrays(value); }
		public bool tt() { return GetSuppressHandlers(); }
		public void X(bool value) { SetSuppressHandlers(value); }
		public int y() { return GetPathKind(); }
		public void C(int value) { SetPathKind(value); }
		public bool to() { return GetAllowEmptyValues(); }
		public void aS(bool value) { SetAllowEmptyValues(value); }
		public string H() { return GetRecordStartDelimiter(); }
		public void a(string value) { SetRecordStartDelimiter(value); }
		public string S() { return GetRecordEndDelimiter(); }
		public void K(string value) { SetRecordEndDelimiter(value); }
		public int Q() { return GetInputFormat(); }
		public void S(int value) { SetInputFormat(value); }
		public bool tQ() { return GetCaptureContainer(); }
		public void aa(bool value) { SetCaptureContainer(value); }

		public static string H(string text, bool escapeHigh, bool escapeSlash) { return EscapeJsonCore(text, escapeHigh, escapeSlash); }
		public static string NS(string text) { return NormalizeNumber(text); }
	}
}
