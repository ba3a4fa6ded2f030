/*
 * Keeps the header table used to compress header fields: a fixed list of well-known name-value
 * pairs followed by pairs added at run time. Reset puts an empty placeholder at index 0 and the 61
 * static pairs at indices 1 to 61. Add places each new pair at index 62 and grows a running size,
 * which Evict trims from the far end. The searches scan upward from index 1.
 */
namespace CloudStorage2
{
  /// <summary>
  /// Data structure used to represent an entry in the table. A name-value pair.
  /// </summary>
  /// 
  internal sealed class HeaderField
  {
    string name = "";
    string value = "";
    public HeaderField(string n, string v)
    {
      name = n;
      value = v;
    }
    public string Name()
    {
      return name;
    }

    public string Value()
    {
      return value;
    }
  }

  /// <summary>
  /// Dynamic table that has initial static entries
  /// </summary>
  /// 
  internal sealed class DynamicTable
  {


    #region Fields
    /// <summary>
    /// Holds the placeholder, then the static pairs, then the added pairs, in that order. Entries
    /// are stored untyped and cast back to HeaderField on every read.
    /// </summary>
    private ObjectList entryTable = new ObjectList();
    /// <summary>
    /// Sum over added entries only, each counted as name length plus value length plus 32. Static
    /// entries never contribute.
    /// </summary>
    private int size = 0;
    #endregion

    #region Constructors
    internal DynamicTable()
    {
      Reset();
    }
    #endregion

    #region Public methods
    public void Reset()
    {
      // Resetting size together with the list keeps the total matching the added entries that
      // Reset discards.
      size = 0;
      entryTable.Clear();
      // The placeholder makes the first static pair sit at index 1. Both searches start at 1 and
      // so never return it.
      entryTable.Add(new HeaderField("", ""));
      entryTable.Add(new HeaderField(":authority", ""));
      entryTable.Add(new HeaderField(":method", "GET"));
      entryTable.Add(new HeaderField(":method", "POST"));
      entryTable.Add(new HeaderField(":path", "/"));
      entryTable.Add(new HeaderField(":path", "/index.html"));
      entryTable.Add(new HeaderField(":scheme", "http"));
      entryTable.Add(new HeaderField(":scheme", "https"));
      entryTable.Add(new HeaderField(":status", "200"));
      entryTable.Add(new HeaderField(":status", "204"));
      entryTable.Add(new HeaderField(":status", "206"));
      entryTable.Add(new HeaderField(":status", "304"));
      entryTable.Add(new HeaderField(":status", "400"));
      entryTable.Add(new HeaderField(":status", "404"));
      entryTable.Add(new HeaderField(":status", "500"));
      entryTable.Add(new HeaderField("accept-charset", ""));
      entryTable.Add(new HeaderField("accept-encoding", "gzip, deflate"));
      entryTable.Add(new HeaderField("accept-language", ""));
      entryTable.Add(new HeaderField("accept-ranges", ""));
      entryTable.Add(new HeaderField("accept", ""));
      entryTable.Add(new HeaderField("access-control-allow-origin", ""));
      entryTable.Add(new HeaderField("age", ""));
      entryTable.Add(new HeaderField("allow", ""));
      entryTable.Add(new HeaderField("authorization", ""));
      entryTable.Add(new HeaderField("cache-control", ""));
      entryTable.Add(new HeaderField("content-disposition", ""));
      entryTable.Add(new HeaderField("content-encoding", ""));
      entryTable.Add(new HeaderField("content-language", ""));
      entryTable.Add(new HeaderField("content-length", ""));
      entryTable.Add(new HeaderField("content-location", ""));
      entryTable.Add(new HeaderField("content-range", ""));
      entryTable.Add(new HeaderField("content-type", ""));
      entryTable.Add(new HeaderField("cookie", ""));
      entryTable.Add(new HeaderField("date", ""));
      entryTable.Add(new HeaderField("etag", ""));
      entryTable.Add(new HeaderField("expect", ""));
      entryTable.Add(new HeaderField("expires", ""));
      entryTable.Add(new HeaderField("from", ""));
      entryTable.Add(new HeaderField("host", ""));
      entryTable.Add(new HeaderField("if-match", ""));
      entryTable.Add(new HeaderField("if-modified-since", ""));
      entryTable.Add(new HeaderField("if-none-match", ""));
      entryTable.Add(new HeaderField("if-range", ""));
      entryTable.Add(new HeaderField("if-unmodified-since", ""));
      entryTable.Add(new HeaderField("last-modified", ""));
      entryTable.Add(new HeaderField("link", ""));
      entryTable.Add(new HeaderField("location", ""));
      entryTable.Add(new HeaderField("max-forwards", ""));
      entryTable.Add(new HeaderField("proxy-authenticate", ""));
      entryTable.Add(new HeaderField("proxy-authorization", ""));
      entryTable.Add(new HeaderField("range", ""));
      entryTable.Add(new HeaderField("referer", ""));
      entryTable.Add(new HeaderField("refresh", ""));
      entryTable.Add(new HeaderField("retry-after", ""));
      entryTable.Add(new HeaderField("server", ""));
      entryTable.Add(new HeaderField("set-cookie", ""));
      entryTable.Add(new HeaderField("strict-transport-security", ""));
      entryTable.Add(new HeaderField("transfer-encoding", ""));
      entryTable.Add(new HeaderField("user-agent", ""));
      entryTable.Add(new HeaderField("vary", ""));
      entryTable.Add(new HeaderField("via", ""));
      entryTable.Add(new HeaderField("www-authenticate", ""));
    }

    public HeaderField GetEntry(int n)
    {
      return ((HeaderField)entryTable[n]);
    }

    public void Evict(int maxSize)
    {
      while (size > maxSize)
      {
        // The last element is the oldest added entry, because Add always inserts at 62. Example:
        // two added pairs of 36 each give size 72. Evict(40) removes the one at index 63, leaves
        // size 36 and stops.
        int last = entryTable.Count - 1;
        HeaderField tableEntry = (HeaderField)entryTable[last];
        entryTable.Remove(tableEntry);
        size -= (tableEntry.Name().Length + tableEntry.Value().Length + 32);
      }
    }

    public void Add(string name, string value)
    {
      // Slot 62 is the first one after the static pairs, so the newest entry always takes 62 and
      // earlier ones shift up by one. Example: name x-a with value 1 adds 3 + 1 + 32 = 36 to size.
      // No eviction happens here.
      entryTable.Insert(62, new HeaderField(name, value));
      size += (name.Length + value.Length + 32);
    }

    public int IndexOf(HeaderField tableEntry)
    {
      // Returns the lowest exact name-and-value match. A static pair therefore wins over an
      // identical added one, and among added pairs the newest wins. It returns -1 when nothing
      // matches.
      for (int i = 1; i < entryTable.Count; i++)
      {
        if (((HeaderField)entryTable[i]).Name().Equals(tableEntry.Name()) && ((HeaderField)entryTable[i]).Value().Equals(tableEntry.Value()))
        {
          return i;
        }
      }
      return -1;
    }

    public int IndexOfName(string name)
    {
      int nameIndex = -1;
      // The same scan matches on name only. For example, :method returns 2 even though index 3 has
      // that name too.
      for (int i = 1; i < entryTable.Count; i++)
      {
        if (((HeaderField)entryTable[i]).Name().Equals(name))
        {
          nameIndex = i;
          return nameIndex;
        }
      }
      return nameIndex;
    }
    #endregion
  }
}
