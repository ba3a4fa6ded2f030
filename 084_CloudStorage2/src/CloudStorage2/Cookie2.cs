/*
 * Holds one HTTP cookie's name, value, expiry, domain, path, secure flag and session flag, and can
 * build one from a header string through KeyValueEntry.Parse. Parse takes the first key/value pair
 * as the name and value and looks up the other attributes by key. Cookies built by Parse are
 * marked as not session, while the two shorter constructors mark them as session.
 */
namespace CloudStorage2
{
	//
	//	Cookie2.cs - encapsulates an HTTP Cookie
	//

	internal sealed class Cookie2 : BaseStream {
		#region fields


		private string domain; // domain
		private string expires; // expires
		private string name;// name
		private string path; // path
		private bool secure; // secure
		private string value;
		private bool session;

		#endregion

		/// <summary>
		/// Returns null when the header yields no entries.
		/// </summary>
		public static Cookie2 Parse(string header) {
			ObjectList2 entries = KeyValueEntry.Parse(header);
			if (entries.Count > 0) {
				KeyValueEntry first = (KeyValueEntry) entries[0];
				string cookieName = first.GetKey();
				string cookieValue = first.GetValue();
				string cookieExpires = KeyValueEntry.FindValue(entries, "expires");
				string cookieDomain = KeyValueEntry.FindValue(entries, "domain");
				string cookiePath = KeyValueEntry.FindValue(entries, "path");
				// Secure is a bare flag attribute, so only the presence of its key is checked.
				bool cookieSecure = KeyValueEntry.ContainsKey(entries, "secure");
				return new Cookie2(cookieName, cookieValue, cookieExpires, cookieDomain, cookiePath, cookieSecure, false);
			} else
				return null;
		}


		#region constructors

		/// <summary>
		/// Empty strings keep name, domain and path non-null for Equals.
		/// </summary>
		public Cookie2() : this("", "", "", "", "", false, true) {
		}

		public Cookie2(string name, string value) : this(name, value, "", "", "", false, true) {
		}

		public Cookie2(string name, string value, string expires, string domain, string path, bool secure, bool session) {
			this.name = name;
			this.value = value;
			this.expires = expires;
			this.domain = domain;
			this.path = path;
			this.secure = secure;
			this.session = session;
		}
		#endregion


		#region properties

		public string GetName() {
			return name;
		}

		public string GetValue() {
			return value;
		}

		public string GetExpires() {
			return this.expires;
		}

		public string GetDomain() {
			return domain;
		}

		public string GetPath() {
			return path;
		}

		public bool IsSecure() {
			return secure;
		}

		public void SetName(string newName) {
			name = newName;
		}

		public void SetValue(string newValue) {
			this.value = newValue;
		}

		public bool IsSession() {
			return session;
		}
		#endregion

		/// <summary>
		/// A string is matched against the name alone, so a cookie named "sid" equals "sid"
		/// whatever its domain. Another Cookie2 must match name, domain and path, while value,
		/// expiry and flags are ignored.
		/// </summary>
		public override bool Equals(object other) {
			if (other is string) {
				return name.Equals(other);
			} else if (other is Cookie2) {
				Cookie2 cookie = (Cookie2) other;
				return (name.Equals(cookie.name) && domain.Equals(cookie.domain) && path.Equals(cookie.path));
			} else
				return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}


		public override string ToString() {
			return name + "=" + value;
		}

		/// <summary>
		/// The fields are strings and bools, so the shallow copy shares no mutable state with the
		/// original.
		/// </summary>
		public override object Clone() {
			return this.MemberwiseClone();
		}
	}
}
