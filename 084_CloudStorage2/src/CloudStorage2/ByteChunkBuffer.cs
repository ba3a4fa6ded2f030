/*
 * Keeps copies of incoming byte ranges as chunks in a LinkedNodeList and returns them in arrival
 * order, with available counting the unread bytes. ReadBytes takes bytes from the head chunks and
 * leaves a partly read chunk in place with its Offset moved on.
 */
using System;

namespace CloudStorage2
{
	internal sealed class ByteChunkBuffer
	{
			internal sealed class Chunk
			{
				public byte[] Data;

				public int Offset;
			}

			private LinkedNodeList chunks = new LinkedNodeList();

			private int available = 0;

			private BitWriter buffer = new BitWriter();

			public int GetAvailable()
			{
				return this.available;
			}

			public byte[] ReadBytes(int a)
			{
				int num = a;
				this.buffer.Reset();
				LinkedNodeList.Node node = this.chunks.GetHead();
				while (num > 0 && node != null)
				{
					ByteChunkBuffer.Chunk chunk = (ByteChunkBuffer.Chunk)node.Value;
					int num2 = System.Math.Min(chunk.Data.Length - chunk.Offset, num);
					this.buffer.WriteRange(chunk.Data, chunk.Offset, chunk.Offset + num2);
					chunk.Offset += num2;
					num -= num2;
					if (chunk.Offset == chunk.Data.Length)
					{
						LinkedNodeList.Node consumed = node;
						// Chunks run from head to tail along Previous, so this steps to the next
						// newer chunk before the used one is unlinked.
						node = node.Previous;
						this.chunks.RemoveNode(consumed);
					}
					else
					{
						break;
					}
				}
				// This subtracts only what was gathered, which is less than a when the chunks run
				// out.
				this.available -= this.buffer.GetLength();
				if (this.buffer.ToBytes().Length == a)
				{
					return this.buffer.ToBytes();
				}
				return this.buffer.GetBytes();
			}

			public void Append(byte[] a, int b, int c)
			{
				ByteChunkBuffer.Chunk chunk = new ByteChunkBuffer.Chunk();
				// The range goes into a new array, so the caller can reuse a afterwards.
				chunk.Data = new byte[c];
				ArrayHelper.ArrayCopy(a, b, chunk.Data, 0, c);
				this.chunks.AppendNode(chunk);
				this.available += c;
			}
	}
}
