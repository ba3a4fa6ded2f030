/*
 * Returns one shared string for each distinct run of characters taken from a StringBuilder, using
 * a chained hash table whose bucket count is a power of two. Intern hashes the segment and walks
 * its chain. On a miss it copies the segment and Add inserts it, doubling the table through Rehash
 * once the entries reach the bucket count.
 */
namespace CloudStorage2 {
  using System;
  using System.Text;

  internal sealed class StringInterner {
    private InternEntry[] buckets;

    private int count;

    private int mask;

    private int seed;

    public StringInterner() {
      mask = 31;
      buckets = new InternEntry[mask + 1];
      // Seeding from the tick count varies hash values between instances, so bucket layout differs
      // from run to run.
      seed = Environment.TickCount;
    }

    public string Intern(StringBuilder buffer, int start, int end) {
      int length = end - start;
      // Zero or negative lengths return the empty string without touching the table.
      if (!(length > 0)) return "";
      int hash = seed + length;
      hash += buffer[start] ^ hash << 7;
      for (int i = start + 1; i < end; i++) {
        hash += buffer[i] ^ hash << 7;
      }
      hash -= hash >> 17;
      hash -= hash >> 11;
      hash -= hash >> 5;
      // The hash may be negative after wrapping arithmetic, but masking with the non-negative mask
      // still gives an index in range.
      InternEntry entry = buckets[hash & mask];
      while (entry != null) {
        if (entry.Hash == hash && SegmentEquals(entry.Value, buffer, start, end)) {
          return entry.Value;
        }
        entry = entry.Next;
      }
      return Add(buffer.ToString(start, length), hash);
    }

    private string Add(string value, int hash) {
      int index = hash & mask;
      InternEntry entry = new InternEntry(value, hash, buckets[index]);
      buckets[index] = entry;
      // Compares before incrementing, so with 32 buckets the 32nd entry triggers growth to 64.
      if (count++ == mask) {
        this.Rehash();
      }
      return value;
    }

    private void Rehash() {
      int newMask = (mask << 1) + 1;
      InternEntry[] newBuckets = new InternEntry[newMask + 1];
      InternEntry[] oldBuckets = buckets;
      InternEntry entry, next;
      int i = 0;
      for (; i < oldBuckets.Length; i++) {
        entry = oldBuckets[i];
        while (entry != null) {
          int index = entry.Hash & newMask;
          next = entry.Next;
          entry.Next = newBuckets[index];
          newBuckets[index] = entry;
          entry = next;
        }
      }
      buckets = newBuckets;
      mask = newMask;
    }

    public static bool SegmentEquals(string value, StringBuilder buffer, int start, int end) {
      int length = end - start;
      if (value.Length != length) return false;
      for (int j = 0; j < length; j++) {
        if (value[j] != buffer[start + j]) return false;
      }
      return true;
    }

    internal sealed class InternEntry {
      public string Value;

      public int Hash;

      public InternEntry Next;

      public InternEntry(string value, int hash, InternEntry next) {
        this.Value = value;
        this.Hash = hash;
        this.Next = next;
      }
    }
  }
}
