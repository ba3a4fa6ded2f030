/*
 * Caches lists of Certificate4 per file path, tagged with the file's last-modified time, so that a
 * list is not served after its file changes. Store, Fetch and RemoveAllExcept each lock the shared
 * entry list, and FindEntry relies on its caller already holding that lock.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CloudStorage2 {
	internal sealed class CacheEntry2
	{
		public CacheEntry2()
		{
		}

		public List<Certificate4> Items = null;

		public long Timestamp = 0L;

		public string FilePath = "";
	}

	internal sealed class ContentCache
	{
		public void Store(string a, List<Certificate4> b)
		{
			lock (this.entries)
			{
				// A file that does not exist is recorded with timestamp 0, which Fetch then
				// accepts without checking the file again.
				long num = (new LocalFile(a)).Exists() ? (new LocalFile(a)).GetLastModified() : 0L;
				CacheEntry2 entry = FindEntry(a);
				if (entry == null)
				{
					entry = new CacheEntry2();
					this.entries.Add(entry);
				}
				entry.FilePath = a;
				entry.Timestamp = num;
				entry.Items = b;
			}
		}

		public List<Certificate4> Fetch(string a)
		{
			lock (this.entries)
			{
				CacheEntry2 entry = FindEntry(a);
				// Example: a list stored when the file's time was 500, with the file since
				// modified to 600, returns null until Store runs again.
				if (entry != null && (entry.Timestamp == 0L || entry.Timestamp == (new LocalFile(a)).GetLastModified()))
				{
					return entry.Items;
				}
				return null;
			}
		}

		public void RemoveAllExcept(string[] a)
		{
			lock (this.entries)
			{
				// Walks backwards so that RemoveAt does not shift entries that have not yet been
				// checked.
				for (int i = this.entries.Count - 1; i >= 0; i--)
				{
					bool flag = true;
					for (int j = 0; j < a.Length; j++)
					{
						if (a[j].Equals(this.entries[i].FilePath))
						{
							flag = false;
							break;
						}
					}
					if (flag)
					{
						this.entries.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Returns the first entry whose path matches, or null; it takes no lock of its own.
		/// </summary>
		private CacheEntry2 FindEntry(string a)
		{
			for (int i = 0; i < this.entries.Count; i++)
			{
				if (ByteArrayHelper.AreEqual(this.entries[i].FilePath, a))
				{
					return this.entries[i];
				}
			}
			return null;
		}

		public ContentCache()
		{
		}

		private List<CacheEntry2> entries = new List<CacheEntry2>();
	}
}
