namespace CloudStorage2
{
	/// <summary>A metadata name and value of a blob or container (sent as an x-ms-meta- header).</summary>
	internal sealed class MetadataEntry
	{
		private string name = "", value = "";

		public void o(string text) { name = text ?? ""; }
		public string o() { return name; }
		public void b(string text) { value = text ?? ""; }
		public string b() { return value; }
	}
}
