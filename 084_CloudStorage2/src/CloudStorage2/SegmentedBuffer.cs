/*
 * Builds bytes that arrive at any offset into one contiguous run. length is how far the run
 * reaches, pending holds segments that start past it ordered by start, and content holds only the
 * bytes the last WriteAt added.
 */
namespace CloudStorage2
{
	internal sealed class SegmentedBuffer
	{
			private sealed class Segment
			{
				public long Start = 0L;

				public byte[] Bytes = null;

				public Segment(long start, byte[] bytes)
				{
					this.Start = start;
					this.Bytes = bytes;
				}

				public long GetEnd()
				{
					return this.Start + (long)((this.Bytes == null) ? 0 : this.Bytes.Length);
				}
			}

			private long length = 0L;

			private KeyedNodeIndex pending = new KeyedNodeIndex();

			private byte[] content = null;

			public long GetLength()
			{
				return this.length;
			}

			public byte[] GetContent()
			{
				return this.content;
			}

			/// <summary>
			/// Returns 0 when the run grows, 1 when data starts past the end and is held, and -1
			/// when it adds nothing past length. content is null unless 0 is returned.
			/// </summary>
			public int WriteAt(long offset, byte[] data)
			{
				this.content = null;
				long position = offset;
				long count = (long)data.Length;
				if (position + count > this.length)
				{
					// Bytes below length are already known and are cut off, so with length 100, 20
					// bytes at offset 90 become 10 bytes at offset 100.
					if (position < this.length)
					{
						int overlap = (int)(this.length - position);
						count -= (long)overlap;
						data = ByteArrayHelper.CopyBytes(data, overlap, (int)count);
						position = this.length;
					}
					if (position == this.length)
					{
						// Fast path: no held segment touches the new end, so data is the whole new
						// content.
						if (this.pending.IsListEmpty() || ((SegmentedBuffer.Segment)this.pending.GetFirst().Value).Start > position + count)
						{
							this.length += count;
							this.content = data;
							return 0;
						}
						BitWriter writer = new BitWriter();
						writer.Add(data);
						long end = position + count;
						LinkedNodeList.Node node = this.pending.GetFirst();
						// Pending segments are merged in start order while they touch the growing
						// end, and ones lying wholly inside it are dropped. Example: length 100,
						// 10 bytes pending at 110, and 12 bytes written at 100 make end 112, which
						// falls in 110..120, so bytes 2 to 9 of the segment are added and length
						// becomes 120.
						while (node != null)
						{
							SegmentedBuffer.Segment segment = (SegmentedBuffer.Segment)node.Value;
							if (end < segment.Start)
							{
								break;
							}
							if (end >= segment.Start && end < segment.GetEnd())
							{
								int b2 = (int)(end - segment.Start);
								writer.WriteRange(segment.Bytes, b2, segment.Bytes.Length);
								end = segment.GetEnd();
							}
							node = node.Previous;
						}
						if (node != null)
						{
							this.pending.Discard(node);
						}
						else
						{
							this.pending.ClearAll();
						}
						this.length = end;
						this.content = writer.GetBytes();
						return 0;
					}
					else
					{
						SegmentedBuffer.Segment segment = new SegmentedBuffer.Segment(position, data);
						this.pending.InsertByKey(position, segment);
						return 1;
					}
				}
				return -1;
			}

			public void Reset()
			{
				this.length = 0L;
				this.pending.ClearAll();
				this.content = null;
			}
	}
}
