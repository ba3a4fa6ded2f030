namespace CloudStorage2
{
	/// <summary>A metadata name and value of a blob or container (sent as an x-ms-meta- header).</summary>
	internal sealed class MetadataEntry
	{
		private string name = "", value = "";

		public void SetName(string text) { name = text ?? ""; }
		public string GetName() { return name; }
		public void SetValue(string text) { value = text ?? ""; }
		public string GetValue() { return value; }
	}
}
