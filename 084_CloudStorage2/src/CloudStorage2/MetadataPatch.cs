namespace CloudStorage2
{
	/// <summary>
	/// A Box metadata value of one resource, scope and template, with the JSON patch operation
	/// (0 none, 1 add, 2 replace, 3 copy, 4 move, 5 remove, 6 test) that BoxApiClient sends for it.
	/// </summary>
	internal sealed class MetadataPatch
	{
		private string resourceId = "", scope = "", schema = "", name = "", value = "", from = "";
		private int valueType = 0, operation = 0;

		public void f(string id) { resourceId = id ?? ""; }
		public string y() { return resourceId; }
		public void o(string text) { scope = text ?? ""; }
		public string H() { return scope; }
		public void D(string text) { schema = text ?? ""; }
		public string J() { return schema; }
		public void M(string text) { name = text ?? ""; }
		public string P() { return name; }
		public string M() { return from; }
		public void b(string text) { value = text ?? ""; }
		public string X() { return value; }
		public void J(int type) { valueType = type; }
		public int t() { return valueType; }
		public int i() { return operation; }
		public void R(int op) { operation = op; }

		public bool S(string id, string scopeName, string schemaName)
		{
			return string.CompareOrdinal(resourceId, id) == 0 && string.CompareOrdinal(scope, scopeName) == 0 && string.CompareOrdinal(schema, schemaName) == 0;
		}
	}
}
