namespace CloudStorage2 {
	// The names under which JsonStreamConverter, CertificateIssuer and AsyncOAuthClient read the
	// position and node type, parse a whole text, and edit the selected node.
	internal sealed partial class JsonCursor {
		public JsonNode grs { get { return SelectedNode; } }
		public int tH() { return GetTokenStart(); }
		public int tj() { return GetCurrentNodeType(); }
		public void tR() { ValidateEndState(); }
		public void af(string text) { WriteText(text); }
		public void aH(string name) { RenameSelected(name); }
		public void tD() { RemoveSelected(); }
		public void W(string value, int valueType) { ReplaceSelected(value, valueType); }
		public void M(string value, int valueType, int placement) { InsertNode(value, valueType, placement); }
	}
}
