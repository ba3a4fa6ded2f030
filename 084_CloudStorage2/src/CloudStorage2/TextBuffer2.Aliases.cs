namespace CloudStorage2
{
	// The short and long names under which the provider clients read and change the local file path.
	internal sealed partial class TextBuffer2
	{
		public int CharCount() { return Length(); }
		public int Size() { return Length(); }
		public string AsString() { return GetValue(); }
		public string GetText() { return GetValue(); }
		public int AppendText(string value) { return Append(value); }
		public int AddText(string value) { return Append(value); }
	}
}
