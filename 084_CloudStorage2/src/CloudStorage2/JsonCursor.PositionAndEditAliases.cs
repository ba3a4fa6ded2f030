namespace CloudStorage2 {
	// The names under which JsonStreamConverter, CertificateIssuer and AsyncOAuthClient read the
	// position and node type, parse a whole text, and edit the selected node.
	internal sealed partial class JsonCursor {
		public JsonNode SelectedJsonNode { get { return SelectedNode; } }
		public int TokenStartPosition() { return GetTokenStart(); }
		public int CurrentNodeKind() { return GetCurrentNodeType(); }
		public void CheckEndState() { ValidateEndState(); }
		public void FeedText(string text) { WriteText(text); }
		public void RenameSelectedNode(string name) { RenameSelected(name); }
		public void RemoveSelectedNode() { RemoveSelected(); }
		public void ReplaceSelectedNode(string value, int valueType) { ReplaceSelected(value, valueType); }
		public void InsertArrayNode(string value, int valueType, int placement) { InsertNode(value, valueType, placement); }
	}
}
