/*
 * Plain record of a client name and principal, keys, start and end times, server name, nonce and
 * ticket bytes; the byte fields start as CryptoProviderBase.emptyBytes rather than null.
 */
namespace CloudStorage2 {
    internal sealed class TicketCredentials {
        public string ClientName = "";
        public PrincipalName ClientPrincipal = new PrincipalName();
        public byte[] ClientKey = CryptoProviderBase.emptyBytes;
        public long StartTime = 0L;
        public string ServerName = "";
        public int Nonce = 0;
        public byte[] SecondaryKey = CryptoProviderBase.emptyBytes;
        public long EndTime = 0L;
        public byte[] TicketBytes = CryptoProviderBase.emptyBytes;
    }
}
