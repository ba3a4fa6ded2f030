namespace CloudStorage2
{
	/// <summary>One metadata item of a blob or container: its name (without the "x-ms-meta-" prefix) and value.</summary>
	internal sealed class BlobListing
	{
		private string name = "";
		private string value = "";

		public string GetName() { return name; }
		public void SetName(string value) { name = value ?? ""; }
		public string GetValue() { return value; }
		public void SetValue(string value) { this.value = value ?? ""; }
	}
}
