namespace CloudStorage2
{
	// The names under which the provider clients read a response (set the input, parse, move to a
	// path, read the text there) and write raw or typed values; XmlNodeProvider calls the same
	// members by their long names.
	internal sealed partial class JsonStreamWriter
	{
		public void y(string json) { SetThreadCulture(json); }
		public void Load(string json) { SetThreadCulture(json); }
		public void cn() { ProcessInput(); }
		public void Parse() { ProcessInput(); }
		public void H(string path) { GetStringLength(path); }
		public void SetXPath(string path) { GetStringLength(path); }
		public string cm() { return GetContextInfo(); }
		public XmlNode t() { return IsMacOSX(); }
		public void P(bool value) { SetShowXText(value); }
		public void M(string json) { WriteStringValue(json); }
		public void K(string value, int valueType) { WriteTypedValue(value, valueType); }
	}
}
