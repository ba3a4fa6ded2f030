/*
 * Keeps resumable sessions in a Hashtable keyed by the hex text of their session id, and guards
 * every access with one lock. Store adds an entry and prunes once the count passes 200. Retrieve
 * drops an entry that is no longer valid and returns null in its place.
 */
using System.Collections;

namespace CloudStorage2
{
  internal sealed class SessionCache
  {
    private Hashtable sessions = new Hashtable();
    private object syncRoot = new object();
    private int maxEntries = 200;

    public void Store(SessionEntry entry)
    {
      lock (syncRoot)
      {
        ThreadWaiter.Store(sessions, entry.GetSessionKey(), entry);
        // Pruning runs only once an insertion pushes the count above the limit, for example on the
        // 201st entry.
        if (ThreadWaiter.CountOf(sessions) > maxEntries)
        {
          RemoveStaleEntries();
        }
      }
    }

    public SessionEntry Retrieve(byte[] sessionId)
    {
      lock (syncRoot)
      {
        string key = SessionEntry.EncodeSessionId(sessionId);
        SessionEntry entry = (SessionEntry)ThreadWaiter.Lookup(sessions, key);
        if (entry != null)
        {
          if (!entry.IsValid())
          {
            // An invalid entry is overwritten with null under its key instead of being returned.
            ThreadWaiter.Store(sessions, key, null);
            entry = null;
          }
        }
        return entry;
      }
    }

    private void RemoveStaleEntries()
    {
      SessionEntry oldest = null;
      IEnumerator keys = ThreadWaiter.KeysOf(sessions);
      ObjectList expired = new ObjectList();
      while (keys.MoveNext())
      {
        string key = (string)keys.Current;
        SessionEntry entry = (SessionEntry)ThreadWaiter.Lookup(sessions, key);
        if (entry != null)
        {
          if (!entry.IsValid())
          {
            // Keys are gathered during the scan and nulled only afterwards, so the table is not
            // changed while its keys are enumerated.
            expired.Add(key);
          }
          // IsOlderThan(null) is true, so the first non-null entry seeds oldest; the oldest entry
          // is removed even if it is still valid.
          if (entry.IsOlderThan(oldest))
            oldest = entry;
        }
      }
      if (oldest != null)
      {
        ThreadWaiter.Store(sessions, oldest.GetSessionKey(), null);
      }
      for (int i = 0; i < expired.Count; i++)
      {
        ThreadWaiter.Store(sessions, (string)expired[i], null);
      }
    }
  }
}
