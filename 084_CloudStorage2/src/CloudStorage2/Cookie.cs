using System;
namespace CloudStorage2 {
    internal sealed class Cookie : BaseCertificate {
        // The domain the cookie is associated with.
        private String domain;
        // The expiration date for the cookie.
        private String expires;
        // The name of the cookie.
        private String name;
        // The name of the path that the cookie applies to.
        private String path;
        // Whether the cookie requires a secure transfer.
        private bool secure;
        // The value to be stored in the cookie.
        private String value;
        // Whether cookies should be discarded when the session terminates.
        private bool session;
        // Extracts a cookie from a string and returns an instance.
        public static Cookie Parse(String text) {
            ObjectList pairs = NameValuePair2.ParseSemicolonList(text);
            // An empty or attribute-less list yields null rather than an empty cookie, so callers
            // must check the result.
            if (pairs . Count > 0) {
                // The first pair of the header always supplies the name and value, so an attribute
                // written first would be taken as the cookie itself.
                NameValuePair2 first = (NameValuePair2) (pairs[0]);
                String cookieName = first.GetKey();
                String cookieValue = first.GetValue();
                // Read in other parameters.
                String cookieExpires = NameValuePair2.FindValue(pairs, "expires");
                String cookieDomain = NameValuePair2.FindValue(pairs, "domain");
                String cookiePath = NameValuePair2.FindValue(pairs, "path");
                // Secure is set by the attribute's presence alone and does not depend on any value
                // it carries.
                bool cookieSecure = NameValuePair2.ContainsName(pairs, "secure");
                // A parsed cookie is never a session cookie, while both shorter constructors pass
                // true for the session flag.
                return new Cookie(cookieName, cookieValue, cookieExpires, cookieDomain, cookiePath, cookieSecure, false);
            } else return null;
        }
        // Constructs an empty cookie.
        public Cookie() : this("", "", "", "", "", false, true) {
        }
        // Constructs a cookie with the given name and value.
        public Cookie(String name, String value) : this(name, value, "", "", "", false, true) {
        }
        // Constructs a cookie with the given name, value, expiration date, domain, path, secure status and session status.
        public Cookie(String name, String value, String expires, String domain, String path, bool secure, bool session) {
            this.name = name;
            this.value = value;
            this.expires = expires;
            this.domain = domain;
            this.path = path;
            this.secure = secure;
            this.session = session;
        }
        // Returns the name of the cookie.
        public String GetName() {
            return name;
        }

        // Returns the value of the cookie.
        public String GetValue() {
            return value;
        }

        // Returns the expiration date for the cookie.
        public String GetExpires() {
            return expires;
        }

        // Returns the domain name the cookie applies to.
        public String GetDomain() {
            return domain;
        }

        // Returns the name of the path the cookie applies to.
        public String GetPath() {
            return path;
        }

        // Returns whether the cookie is secure only.
        public bool IsSecure() {
            return this.secure;
        }
        // Sets the name of the cookie.
        public void SetName(String name) {
            this.name = name;
        }

        // Sets the value of the cookie.
        public void SetValue(String value) {
            this.value = value;
        }

        // Returns whether cookies should be discarded when the session terminates.
        public bool IsSession() {
            return session;
        }

        // Tests the equality of two cookies.
        public override bool Equals(Object other) {
            // Comparing with a string matches on the name alone, so a cookie can be found by name
            // without knowing its domain or path.
            if (other is String) {
                return name . Equals(other);
            } else if (other is Cookie) {
                Cookie cookie = (Cookie) other;
                // Value, expiry, secure and session flags are ignored, so two cookies that differ
                // only in value count as the same cookie.
                return name . Equals(cookie.name) && domain . Equals(cookie.domain) && path . Equals(cookie.path);
            } else {
                return base . Equals(other);
            }
        }

        public override int GetHashCode() {
            return name == null ? 0 : name.GetHashCode();
        }
        public override String ToString() {
            // Only name and value are written, in the form a request cookie header uses, for
            // example "id=42".
            return name + "=" + value;
        }
        public override Object Clone() {
            // Every field is a string or a bool, so the shallow copy shares no state that a setter
            // on either copy could change.
            return MemberwiseClone();
        }
    }
}
