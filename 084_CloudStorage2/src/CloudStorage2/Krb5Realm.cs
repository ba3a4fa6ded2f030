/*
 * One realms block from Krb5Config.Load: realm name, default domain, admin server and KDC list.
 */
using System.Collections.Generic;

namespace CloudStorage2 {
	internal sealed class Krb5Realm {
		public string           RealmName = "";
		public string           DefaultDomain = "";
		public string          AdminServer = "";
		public List<string>  KdcServers = new List<string>();
	}
}
