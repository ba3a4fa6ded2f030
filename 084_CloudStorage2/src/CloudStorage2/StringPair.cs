using System;

namespace CloudStorage2
{
    /// <summary>
    /// A name/value entry of the OAuth client's parameter list. Enabled entries are the request's own
    /// parameters (sent in the authorization URL); entries read from a token response are not enabled.
    /// </summary>
    internal sealed class StringPair
    {
        private string first = "";
        private string second = "";
        private bool enabled = true;

        public StringPair() { }

        public StringPair(string first, string second) : this(first, second, true) { }

        public StringPair(string first, string second, bool enabled)
        {
            this.first = first ?? "";
            this.second = second ?? "";
            this.enabled = enabled;
        }

        public string GetFirst() { return first; }

        public void SetFirst(string value) { first = value ?? ""; }

        public string GetSecond() { return second; }

        public void SetSecond(string value) { second = value ?? ""; }

        public bool GetEnabled() { return enabled; }
    }
}
