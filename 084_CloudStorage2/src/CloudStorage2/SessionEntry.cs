/*
 * Describes one cached session: its id, master secret, creation time, host, and optional ticket
 * data with lifetime, age offset and cipher suite. IsValid decides expiry according to whether a
 * ticket is present. GetSessionKey gives the hex string that SessionCache uses as its key.
 */
using System;


namespace CloudStorage2
{
  internal sealed class SessionEntry
  {
    private byte[] sessionId;
    private byte[] masterSecret;
    private long createdTime;
    private String host;
    private long lifetime = 0L;
    private long ageOffset = 0L;
    private byte[] ticketData = CryptoBase.EmptyBytes;
    private byte[] sessionTicket = CryptoBase.EmptyBytes;
    private int cipherSuite = 0;

    public SessionEntry(byte[] id, byte[] secret)
    {
      this.sessionId = id;
      this.masterSecret = secret;
      // Creation time is in milliseconds; Populate resets it, so repopulating restarts the
      // validity window.
      createdTime = ArrayHelper.NowMillis();
    }

    public void Reset(byte[] id, byte[] secret, byte[] ticket, long lifetimeSeconds, String hostName)
    {
      // Reset is Populate with a zero age offset, empty ticket data and suite 0.
      Populate(id, secret, ticket, lifetimeSeconds, 0L, CryptoBase.EmptyBytes, hostName, 0);
    }

    public void Populate(byte[] id, byte[] secret, byte[] ticket, long lifetimeSeconds, long ageMillis, byte[] data, String hostName, int suite)
    {
      this.sessionId = id;
      this.masterSecret = secret;
      createdTime = ArrayHelper.NowMillis();
      host = hostName;
      lifetime = lifetimeSeconds;
      ageOffset = ageMillis;
      ticketData = data;
      sessionTicket = ticket;
      cipherSuite = suite;
    }

    public byte[] GetSessionId()
    {
      return this.sessionId;
    }

    public byte[] GetMasterSecret()
    {
      return this.masterSecret;
    }

    public bool HasTicket()
    {
      // This checks the age offset and ticket data, not sessionTicket.
      return ageOffset > 0L || ticketData.Length != 0;
    }

    public byte[] GetSessionTicket()
    {
      return sessionTicket;
    }

    public byte[] GetTicketData()
    {
      return ticketData;
    }

    public long GetAge()
    {
      // Age counts from creation plus the offset given to Populate; an entry created 500 ms ago
      // with offset 2000 gives 2500.
      return ArrayHelper.NowMillis() - createdTime + ageOffset;
    }

    public int GetCipherSuite()
    {
      return cipherSuite;
    }

    public void SetHost(String hostName)
    {
      host = hostName;
    }

    public bool MatchesHost(String hostName)
    {
      // A null name never matches, even when no host was stored.
      if (hostName != null)
        return hostName.Equals(host);
      else
        return false;
    }

    public string GetSessionKey()
    {
      return EncodeSessionId(this.sessionId);
    }

    public bool IsValid()
    {
      if (sessionTicket.Length != 0)
      {
        // With a ticket, lifetime is in seconds, so a lifetime of 7200 allows 7,200,000 ms after
        // creation.
        return ArrayHelper.NowMillis() < createdTime + lifetime * 1000L;
      }
      else
      {
        // Without a ticket, a non-empty id is required and the window is fixed at 36,000,000 ms,
        // which is ten hours.
        if (this.sessionId == null || this.sessionId.Length == 0)
          return false;
        else
          return ArrayHelper.NowMillis() < createdTime + 36000000L;
      }
    }

    public bool IsOlderThan(SessionEntry other)
    {
      if (other == null)
        return true;
      else
        return createdTime < other.createdTime;
    }

    public static string EncodeSessionId(byte[] id)
    {
      return ByteArrayHelper.Latin1Text(ByteEncoder.ToHex(id, true));
    }

    public bool MatchesSessionId(byte[] id)
    {
      // Lengths are compared first so the byte loop cannot read past either array.
      if (id.Length != this.sessionId.Length)
        return false;

      for (int i = 0; i < id.Length; i++)
      {
        if (id[i] != this.sessionId[i])
          return false;
      }
      return true;
    }
  }
}
