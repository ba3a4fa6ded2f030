/*
 * Plain record of a ticket's realm, principals, encrypted part, key version, checksum and service
 * details. KeyVersion starts at -1, and SessionKey, RawTicket and Authenticator stay null until
 * assigned, unlike EncPart and Checksum, which start as empty arrays.
 */
namespace CloudStorage2 {
    internal sealed class TicketInfo {
        public string Realm = "";
        public PrincipalName Principal = new PrincipalName();
        public byte[] EncPart = new byte[0];
        public int KeyVersion = -1;
        public byte[] Checksum = new byte[0];
        public string ServiceName = "";
        public PrincipalName ServerPrincipal = new PrincipalName();
        public byte[] SessionKey = null;
        public string Host = "";
        public string Suffix = "";
        public string Address = "";
        public string Issuer = "";
        public byte[] RawTicket = null;
        public byte[] Authenticator = null;
    }
}
