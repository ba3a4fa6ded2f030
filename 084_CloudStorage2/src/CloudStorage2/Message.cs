namespace CloudStorage2
{
	/// <summary>A text setting of a transfer, such as the local file path: set, read back, copied, cleared.</summary>
	internal sealed class Message
	{
		private string text = "";

		public void SetText(string value) { text = value ?? ""; }
		public void K(string value) { SetText(value); }
		public void CopyFrom(Message other) { text = other == null ? "" : other.text; }

		public string GetText() { return text; }
		public string G() { return text; }
		public int D() { return text.Length; }
		public int GetLength() { return text.Length; }

		public void Clear() { text = ""; }
		public void W() { text = ""; }
	}
}
