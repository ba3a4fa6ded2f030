/*
 * Plain data holder for principal, server, addresses, salt, key type, client key, start and end
 * times and raw ticket; byte fields start as CryptoBase.EmptyBytes.
 */
namespace CloudStorage2 {
	internal sealed class KerberosCredential {
		public string       Principal = "";
		public NameList     Addresses = new NameList();
		public byte[]       Salt = CryptoBase.EmptyBytes;
		public long       StartTime = 0L;
		public string           Server = "";
		public int          KeyType       = 0;
		public byte[]       ClientKey = CryptoBase.EmptyBytes;
		public long       EndTime = 0L;
		public byte[]       RawTicket = CryptoBase.EmptyBytes;
	}
}
