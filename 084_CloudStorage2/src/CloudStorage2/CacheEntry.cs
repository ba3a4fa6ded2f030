/*
 * Caches lists of Certificate2 per key in a list guarded by a lock, checking each entry against
 * the key's last-modified time from LocalFileInfo. Put records a stamp with the items, Get returns
 * them only while that stamp still holds, and KeepOnly drops entries whose keys are not listed.
 */
using System;
using System.Collections.Generic;


namespace CloudStorage2
{
    sealed class CacheEntry
    {
        public List<Certificate2> Items = null;
        public long Stamp = 0;
        public String Key = "";
    }

    sealed class ResourceCache
    {
        private List<CacheEntry> entries = new List<CacheEntry>();

        //this method stores the list together with the modified date (or 0 if no date is available,
        //in the case of archives or virtual folders)
        public void Put(String key, List<Certificate2> items)
        {
            lock (entries)
            {
                long d = (new LocalFileInfo(key).G()) ? new LocalFileInfo(key).GetLastModified() : 0;
                CacheEntry sm = Find(key);
                // Reusing the found entry keeps one entry per key, ignoring case.
                if (sm == null) { sm = new CacheEntry(); entries.Add(sm); }
                sm.Key = key;
                sm.Stamp = d;
                sm.Items = items;
            }
        }

        public List<Certificate2> Get(String key)
        {
            lock (entries)
            {
                CacheEntry sm = Find(key);
                if (sm != null)
                {
                    // A zero stamp skips the date check; a changed date returns null but leaves
                    // the stale entry in place.
                    if (sm.Stamp == 0 || sm.Stamp == new LocalFileInfo(key).GetLastModified()) return sm.Items;
                }
                return null;
            }           
        }

        public void KeepOnly(String[] keys)
        {
            lock (entries)
            {                               
                // Walking backwards keeps RemoveAt from shifting entries not yet visited.
                for (int i = entries.Count - 1; i >= 0; i--)
                {
                    // Stays true only when no listed key equals this Key exactly, so the entry is
                    // removed.
                    bool found = true;
                    for (int j = 0; j < keys.Length; j++)
                    {
                        if (keys[j].Equals(entries[i].Key))
                        {
                            found = false;
                            break;
                        }
                    }               
                    if (found) entries.RemoveAt(i); 
                }
            }
        }

        /// <summary>
        /// Callers hold the lock on entries; returns the first case-insensitive match or null.
        /// </summary>
        private CacheEntry Find(String key)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                if (StringUtil.EqualsNoCase(entries[i].Key,key)) return entries[i];
            }
            return null;
        }
    }
}
