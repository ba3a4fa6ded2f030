using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class CryptoReassembler {
      private sealed class Fragment {
        public long offset = 0;
        public byte[] data = null;

        public Fragment(long offset, byte[] data) {
          this.offset = offset;
          this.data = data;
        }

        public long GetEnd() {
          return this.offset + (data == null ? 0 : data.Length);
        }
      }

      private long nextOffset = 0;

      public long GetNextOffset() {
        return this.nextOffset;
      }

      private OrderedNodeQueue pending = new OrderedNodeQueue();
      private byte[] assembled = null;

      public byte[] GetAssembled() {
        return assembled;
      }

      // Puts the given block into the data store
      // returns: < 0 error if sequence is behind the window
      //          0 No missing preceding data
      //          > 0 More blocks were required before this one   
      public int ReceiveCrypto(long offset, byte[] data) {
        assembled = null;
        long start = offset;
        long length = data.Length;
        // reject data that is behind the window, it belongs to older data
        if (!(start + length > this.nextOffset)) return -1;
        // trim out any data that overlaps
        if (start < this.nextOffset) {
          // the data is at the head of what we already have, trim it off if required
          int overlap = (int)(this.nextOffset - start);
          length -= overlap;
          // Example: nextOffset is 100 and a 30-byte block arrives at 90. The first 10 bytes are
          // dropped, and the remaining 20 start at 100.
          data = StringUtil.SliceBytes(data, overlap, (int)length);
          start = this.nextOffset;
        }
        /// Figure out what to do with the new data block
        if (start == this.nextOffset) { // its at our current sequence, so we can append it immediately
          // Fragments are appended only when one starts at or before the end of the new data; a
          // fragment starting exactly at the end is joined.
          if (pending.IsEmpty() || ((CryptoReassembler.Fragment)pending.GetHead().value).offset > start + length) { // there is not enough data to satisfy _all_ the gaps of the new data
            // so just say it was all read.
            this.nextOffset += length;
            assembled = data;
            return 0;
          } else { // we need to grab some data from the queue to fill all the gaps
            ByteBuffer3 joined = new ByteBuffer3();
            joined.Write(data);
            long end = start + length;
            DoublyLinkedList.ListNode node = pending.GetHead();
            for (; node != null; node = node.next) { // for each stored block
              CryptoReassembler.Fragment fragment = (CryptoReassembler.Fragment)node.value;
              if (end < fragment.offset) break; // the new data is not contiguous any more
              // Fragments that end at or before the current end are already covered and are
              // skipped.
              if(end>=fragment.offset && end < fragment.GetEnd()) {
                int skip = (int)(end - fragment.offset);
                joined.Write(fragment.data, skip, fragment.data.Length); // queue up the remainder of the block
                end = fragment.GetEnd(); // we've filled more space now
              }
            }
            if (node != null) {
              // Removes only the fragments ahead of the first one that does not join; that
              // fragment stays pending.
              pending.TrimTo(node);
            } else {
              pending.Clear();
            }
            this.nextOffset = end;
            assembled = joined.ToBytes();
            return 0;
          }
        }
        // we cannot append it, so its out-of-order and stored seperately
        CryptoReassembler.Fragment stored = new CryptoReassembler.Fragment(start, data);
        pending.InsertOrdered(start, stored);
        return 1;
      }

      public void  Reset() {
          nextOffset = 0;
          pending.Clear();
          assembled = null;
      }
    }
}
