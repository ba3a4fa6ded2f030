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

		public void SetResourceId(string id) { resourceId = id ?? ""; }
		public string GetResourceId() { return resourceId; }
		public void SetScope(string text) { scope = text ?? ""; }
		public string GetScope() { return scope; }
		public void SetSchema(string text) { schema = text ?? ""; }
		public string GetSchema() { return schema; }
		public void SetName(string text) { name = text ?? ""; }
		public string GetName() { return name; }
		public string GetFrom() { return from; }
		public void SetValue(string text) { value = text ?? ""; }
		public string GetValue() { return value; }
		public void SetValueType(int type) { valueType = type; }
		public int GetValueType() { return valueType; }
		public int GetOperation() { return operation; }
		public void SetOperation(int op) { operation = op; }

		public bool Matches(string id, string scopeName, string schemaName)
		{
			return string.CompareOrdinal(resourceId, id) == 0 && string.CompareOrdinal(scope, scopeName) == 0 && string.CompareOrdinal(schema, schemaName) == 0;
		}
	}
}
