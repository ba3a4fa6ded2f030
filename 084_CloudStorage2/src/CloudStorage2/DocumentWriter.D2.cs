namespace CloudStorage2
{
	// The names under which BlobStorageClient writes a request body (open and close elements, end
	// the document, take the text) and reads an error response (set the input, parse).
	internal sealed partial class DocumentWriter
	{
		public void K(string name, string prefixes) { WriteStartElement(name, prefixes); }
		public void R() { GetCodePageMode(); }
		public void E() { CloseDocument(); }
		public string b() { return GetOutputText(); }
		public void v(string xml) { SetInputText(xml); }
		public void u() { ProcessInput(); }
	}
}
