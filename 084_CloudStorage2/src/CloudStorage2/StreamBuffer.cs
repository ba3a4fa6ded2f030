/*
 * FIFO byte queue: WriteBytes copies each slice into its own chunk at the tail, ReadBytes consumes
 * from the head chunks, and bufferedLength counts bytes written but not yet read.
 */
using System;
using CloudStorage2;

namespace CloudStorage2
{
  internal sealed class StreamBuffer {
    internal sealed class BufferChunk {
        public byte[] data;
        public int offset;
    }

    private DoublyLinkedList chunks = new DoublyLinkedList();
    private int bufferedLength = 0;

    public int GetBufferedLength()
    {
        return bufferedLength;
    }

    private ByteBuffer3 readBuffer = new ByteBuffer3();
      
    /// <summary>
    /// Returns at most count bytes, fewer when less is buffered; exhausted chunks are removed and a
    /// partly read chunk keeps its offset. Example: chunks of 3 and 5 bytes with count 4 take 3,
    /// drop the first, take 1 and leave the second at offset 1, with 4 bytes still buffered.
    /// </summary>
    public byte[] ReadBytes(int count) {
      int remaining = count;
      readBuffer.Discard();
      DoublyLinkedList.ListNode node = chunks.GetHead();
      while (remaining > 0 && node != null) {
        StreamBuffer.BufferChunk chunk = (StreamBuffer.BufferChunk)node.value;
        int take = Math.Min(chunk.data.Length - chunk.offset, remaining);
        // The third argument is an end position, not a length.
        readBuffer.Write(chunk.data, chunk.offset, chunk.offset + take);
        chunk.offset += take;
        remaining -= take;
        if (chunk.offset == chunk.data.Length) {
          DoublyLinkedList.ListNode consumed = node;
          node = node.next;
          chunks.RemoveNode(consumed);
        } else break;
      }
      bufferedLength -= readBuffer.Size();
      if(readBuffer.RawBuffer().Length == count) return readBuffer.RawBuffer();
      return readBuffer.ToBytes();
    }

    public void WriteBytes(byte[] source, int offset, int length) {
      StreamBuffer.BufferChunk chunk = new StreamBuffer.BufferChunk();
      chunk.data = new byte[length];
      Array.Copy(source, offset, chunk.data, 0, length);
      chunks.AppendNode(chunk);
      bufferedLength += length;
    }
  }
}
