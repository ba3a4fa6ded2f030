/*
 * Holds one realms block: its name, default_domain and admin_server values, and every kdc line in
 * file order.
 */
namespace CloudStorage2 {
    internal sealed class RealmConfig {
        public string Realm = "";
        public string DefaultDomain = "";
        public string AdminServer = "";
        public System.Collections.Generic.List<string> Kdcs = new System.Collections.Generic.List<string>();
    }
}
