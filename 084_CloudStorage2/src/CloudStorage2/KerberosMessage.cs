/*
 * Plain data holder for names, realm, hosts, key and version, ticket, checksum, authenticator and
 * session key; KeyVersion starts at -1, and Checksum, Authenticator and SessionKey start null.
 */
namespace CloudStorage2 {
	internal sealed class KerberosMessage {
		public string       Name = "";
		public NameList     Names = new NameList();
		public byte[]       Key = new byte[0];
		public int          KeyVersion    = -1;
		public byte[]       Ticket = new byte[0];
		public string         Realm = "";
		public NameList     Hosts = new NameList();
		public byte[]       Checksum = null;
		public string           ClientName = "";
		public string           ServiceName = "";
		public string           Host = "";
		public string           Description = "";
		public byte[]       Authenticator = null;
		public byte[]       SessionKey = null;

	}
}
