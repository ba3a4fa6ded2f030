namespace CloudStorage2
{
	// The names under which BlobStorageClient writes a request body (open and close elements, end
	// the document, take the text) and reads an error response (set the input, parse).
	internal sealed partial class DocumentWriter
	{
		public void OpenElement(string name, string prefixes) { WriteStartElement(name, prefixes); }
		public void R() { GetCodePageMode(); }
		public void EndDocument() { CloseDocument(); }
		public string OutputText() { return GetOutputText(); }
		public void SetInput(string xml) { SetInputText(xml); }
		public void ParseInput() { ProcessInput(); }
	}
}
