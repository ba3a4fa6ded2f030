using System;

namespace CloudStorage2
{
    /// <summary>
    /// A parameter of the older OAuth client: a query parameter of the request, or (not a query
    /// parameter) one read from the token response.
    /// </summary>
    internal sealed class NameValuePair
    {
        private string name = "";
        private string value = "";
        private bool queryParameter = true;

        public NameValuePair() { }

        public NameValuePair(string name, string value) : this(name, value, true) { }

        public NameValuePair(string name, string value, bool queryParameter)
        {
            this.name = name ?? "";
            this.value = value ?? "";
            this.queryParameter = queryParameter;
        }

        public string GetName() { return name; }

        public string o() { return name; }

        public void SetName(string value) { name = value ?? ""; }

        public string GetValue() { return value; }

        public string D() { return value; }

        public void SetValue(string value) { this.value = value ?? ""; }

        public void S(string value) { this.value = value ?? ""; }

        public bool IsQueryParameter() { return queryParameter; }
    }
}
