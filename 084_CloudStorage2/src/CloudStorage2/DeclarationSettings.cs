/*
 * Holds XML-declaration-style version, encoding and standalone values, which start as "1.0",
 * "utf-8" and true, exposes them through getters, and can restore those defaults or be
 * shallow-copied.
 */
namespace CloudStorage2 {
    internal sealed class DeclarationSettings : BaseCertificate {
        private string version = "1.0";
        private string encoding = "utf-8";
        private bool standalone = true;

        public DeclarationSettings ()
        {
        }

        public void ResetDefaults ()
        {
            this.version = "1.0";
            this.encoding = "utf-8";
            this.standalone = true;
        }

        public string GetVersion ()
        {
            return this.version;
        }

        public string GetEncoding ()
        {
            return this.encoding;
        }

        public bool GetStandalone ()
        {
            return this.standalone;
        }

        public bool IsVersionEmpty ()
        {
            // Length is never negative, so this is true only for an empty string.
            return this.version.Length <= 0;
        }

        public override object Clone ()
        {
            // The copy shares no mutable state declared in this class, because strings are
            // immutable and the bool is copied by value.
            return this.MemberwiseClone ();
        }
    }
}
