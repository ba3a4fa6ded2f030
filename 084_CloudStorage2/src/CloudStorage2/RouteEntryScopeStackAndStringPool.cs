using System;
using System.Collections.Generic;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// A remote item described by its name, the folder where it resides and the original path it was created from.
	/// </summary>
	internal sealed class RouteEntry : object {
		/// <summary>
		/// The name of the item, i.e. just the name and not the whole path.
		/// </summary>
		public string Name;
		public string Owner;
		/// <summary>
		/// The folder where this item resides.
		/// </summary>
		public string BasePath;
		/// <summary>
		/// Original path from which this was created.
		/// </summary>
		public string Key;

		public RouteEntry() {
			Name = "";
			Owner = "";
			BasePath = "";
			Key = "";
		}
		
		public RouteEntry(string path) {
			Name = path;
			Owner = "";
			BasePath = "";
			Key = path;
		}

		public RouteEntry(string owner, string name, string basePath, string key) {
			Name = name;
			Owner = owner;
			BasePath = basePath;
			Key = key;
		}

		/// <summary>
		/// Joins the folder and the name, adding a separating slash where the folder lacks one.
		/// </summary>
		public string FullPath() {
			string remPath = this.Name;
			// With an empty folder the name is returned alone, with no leading slash.
			if(BasePath.Length > 0) {
				if(! BasePath.EndsWith("/", StringComparison.Ordinal)) {
					remPath = "/" + remPath;
				}
			}
			remPath = BasePath + remPath;
			return remPath;
		}

        /// <summary>
        /// Determines if the input matches the original path, the name or the full path.
        /// </summary>
        public bool Matches(string other) {
            if (ByteArrayHelper.AreEqual(Key, other) || ByteArrayHelper.AreEqual(Name, other)) {
                return true;
            }
            if (ByteArrayHelper.AreEqual(other, FullPath())) {
                return true;
            }
            return false;
        }

    }

    /// <summary>
    /// Used as part of a stack operation where some action needs to be performed on items added since a given depth. 
    /// Doesn't strictly implement a stack interface but it was inspired by one.
    /// </summary>
    internal sealed class ScopeStack2 : object {

        private System.Collections.Generic.IList<NamespaceDeclaration> currentScope = null;
        private System.Collections.Generic.IList<System.Collections.Generic.IList<NamespaceDeclaration>> scopes =
                new System.Collections.Generic.List<System.Collections.Generic.IList<NamespaceDeclaration>>();
        public System.Collections.Generic.IList<NamespaceDeclaration> GetCurrentScope() {
            return currentScope;
        }
        /// <summary>
        /// Forget everything
        /// </summary>
        public void Reset() {
            scopes.Clear();
            currentScope = null;
            pendingDepth = 0;
        }
        private int pendingDepth = 0;
        /// <summary>
        /// Add to the stack
        /// </summary>
        public void Declare(NamespaceDeclaration declaration) {
            // Levels entered without any declaration are only counted in pendingDepth. They are
            // materialised as null placeholders when the first declaration arrives, so Exit can
            // still pop one entry per level.
            if (currentScope == null) {
                bool fillSlot = pendingDepth == 0 && scopes.Count > 0 && scopes[scopes.Count - 1] == null;
                if (pendingDepth > 0) {
                    // One less than pendingDepth, because the new list added below stands for the
                    // innermost pending level.
                    for (int i = 0; i < pendingDepth - 1; i++) {
                        scopes.Add(null);
                    }
                    pendingDepth = 0;
                }
                currentScope = new List<NamespaceDeclaration>();
                if (fillSlot) scopes[scopes.Count - 1] = currentScope;
                else scopes.Add(currentScope);
            }
            currentScope.Add(declaration);
        }
        /// <summary>
        /// Create a new depth level.
        /// </summary>
        public void Enter() {
            currentScope = null;
            pendingDepth++;
        }
        public void Exit() {
            // One new level after which we don't care.
            // Or we're popping a level.
            bool f = false;
            // Exiting a level that was never materialised only lowers the count. When the count
            // reaches zero, the level being exited is the one currentScope was reset for, so
            // nothing is removed and the enclosing list is restored.
            if (pendingDepth > 0) {
                pendingDepth--;
                if (pendingDepth != 0) return;
                f = true;
            }
            int v = scopes.Count;
            if (!f && v > 0) {
                v--;
                scopes.RemoveAt(v);
            }
            currentScope = v > 0 ? scopes[v - 1] : null;
        }
        public NamespaceDeclaration Find(string prefix) {
            if (prefix == null) prefix = "";
            System.Collections.Generic.IList<NamespaceDeclaration> r;
            // Searches from the innermost scope outward and, within a scope, in declaration order,
            // so an inner declaration hides an outer one with the same prefix. A null prefix is
            // looked up as "".
            for (int i = scopes.Count - 1; i >= 0; i--) {
                r = scopes[i];
                if (r != null) {
                    for (int w = 0; w < r.Count; w++) {
                        NamespaceDeclaration q = r[w];
                        if (prefix.Equals(q.GetPrefix())) return q;
                    }
                }
            }
            return null;
        }
    }
    internal sealed class StringPool : object {
		internal sealed class PoolEntry : object {
			public string Text;
			public int Hash;
			public StringPool.PoolEntry Next;

			public PoolEntry(string text, int hash, StringPool.PoolEntry next) {
				Text = text;
				this.Hash = hash;
				Next = next;
			}
		}
		private StringPool.PoolEntry[] buckets;
		private int count;
		private int mask;
		private int seed;
		public StringPool() {
			mask = 31;
			buckets = new StringPool.PoolEntry[mask + 1];
			this.seed = System.Environment.TickCount;
		}
		/// <summary>
		/// Hashes the characters of a in the range b (inclusive) to c (exclusive) and returns a
		/// pooled string, so equal text always yields the same instance. An empty or reversed range
		/// returns "" without touching the pool.
		/// </summary>
		public string Intern(System.Text.StringBuilder a, int b, int c) {
			int d = c - b;
			if (!(d > 0)) return "";
			else {
				// Seeding with the length and a per-instance tick count varies bucket placement
				// between pools; hashes are only comparable within one pool.
				int e = this.seed + d;
				e += a[b] ^ (e << 7);
				StringPool.PoolEntry g;
				for (int j = b + 1; j < c; j++) {
					e += a[j] ^ (e << 7);
				}
				// Folds high bits downward so that masking with a small table size still depends
				// on the whole hash.
				e -= e >> 17;
				e -= e >> 11;
				e -= e >> 5;
				g = buckets[e & mask];
				for (; g != null; g = g.Next) {
					// The stored hash is checked first as a cheap filter; the characters are then
					// compared, since different text can share a hash.
					if (g.Hash == e && SegmentEquals(g.Text, a, b, c)) {
						return g.Text;
					}
				}
				return Add(a.ToString(b, d), e);
			}
		}
		private string Add(string a, int b) {
			int c = b & mask;
			StringPool.PoolEntry d = new StringPool.PoolEntry(a, b, buckets[c]);
			buckets[c] = d;
			// The table grows once the count reaches the table size, e.g. when the 32nd entry
			// lands in 32 buckets the table becomes 64 buckets with mask 63.
			if (this.count++ == mask) {
				Grow();
			}
			return a;
		}
		private void Grow() {
			// The size stays a power of two, so hash & mask picks a bucket without a modulo.
			int a = (mask << 1) + 1;
			StringPool.PoolEntry[] b = new StringPool.PoolEntry[a + 1];
			StringPool.PoolEntry[] c = buckets;
			StringPool.PoolEntry d, e;
			for (int g = 0; g < c.Length; g++) {
				d = c[g];
				for(; d != null; d = e) {
					// Entries are relinked into the new array rather than copied; chain order is
					// reversed, which lookups don't depend on.
					int h = d.Hash & a;
					e = d.Next;
					d.Next = b[h];
					b[h] = d;
				}
			}
			buckets = b;
			mask = a;
		}
		public static bool SegmentEquals(string a, System.Text.StringBuilder b, int c, int d) {
			int e = d - c;
			if (!(e == a.Length)) return false;
			else {
				for (int h = 0; h < e; h++) {
					if (!(a[h] == b[c + h])) return false;
				}
				return true;
			}
		}
	}
}
