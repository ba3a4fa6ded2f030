namespace CloudStorage2
{
	internal sealed class SegmentedBuffer
	{
			private sealed class Segment
			{
				public long Start = 0L;

				public byte[] Bytes = null;

				public Segment(long a, byte[] b)
				{
					this.Start = a;
					this.Bytes = b;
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
			/// Returns -1 when everything up to the current length is already held, 0 when data was
			/// added at the end (new bytes are in content), and 1 when data was stored ahead of a
			/// gap.
			/// </summary>
			public int WriteAt(long a, byte[] b)
			{
				this.content = null;
				long num = a;
				long num2 = (long)b.Length;
				if (num + num2 > this.length)
				{
					// Cuts off the part that overlaps the current length. For example, length 10
					// with a write of 8 bytes at 6 keeps the last 4 bytes, starting at 10.
					if (num < this.length)
					{
						int num3 = (int)(this.length - num);
						num2 -= (long)num3;
						b = ByteArrayHelper.CopyBytes(b, num3, (int)num2);
						num = this.length;
					}
					if (num == this.length)
					{
						// Fast path: no held segment touches the new end, so b is the whole new
						// content.
						if (this.pending.IsListEmpty() || ((SegmentedBuffer.Segment)this.pending.GetFirst().Value).Start > num + num2)
						{
							this.length += num2;
							this.content = b;
							return 0;
						}
						BitWriter writer = new BitWriter();
						writer.Add(b);
						long num4 = num + num2;
						LinkedNodeList.Node node = this.pending.GetFirst();
						// Adds held segments that the new end reaches, skipping bytes already
						// covered, until the next gap.
						while (node != null)
						{
							SegmentedBuffer.Segment segment = (SegmentedBuffer.Segment)node.Value;
							if (num4 < segment.Start)
							{
								break;
							}
							if (num4 >= segment.Start && num4 < segment.GetEnd())
							{
								int b2 = (int)(num4 - segment.Start);
								writer.WriteRange(segment.Bytes, b2, segment.Bytes.Length);
								num4 = segment.GetEnd();
							}
							node = node.Previous;
						}
						// Removes the held segments before the first one still beyond the gap. If
						// none is left, all are cleared.
						if (node != null)
						{
							this.pending.Discard(node);
						}
						else
						{
							this.pending.ClearAll();
						}
						this.length = num4;
						this.content = writer.GetBytes();
						return 0;
					}
					else
					{
						SegmentedBuffer.Segment a2 = new SegmentedBuffer.Segment(num, b);
						this.pending.InsertByKey(num, a2);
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
