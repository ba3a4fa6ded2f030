/*
 * Cuts incoming bytes into blocks of a set size. Process appends each chunk to a buffer, calls the
 * OnBlock hook for every complete block and advances a read position; Reset clears the buffer and
 * the size.
 */
using System.Net.Sockets;

namespace CloudStorage2 {
	class FixedBlockReader {
		private int blockSize;
		private int position = 0;
		private TextBuffer buffer = new TextBuffer();

		public FixedBlockReader() {
			this.Reset();
		}

		public bool IsUnblocked() {
			return this.blockSize == 0;
		}

		public void Reset() {
			buffer.Reset();
			this.blockSize = 0;
			this.position = 0;
		}

		public void SetBlockSize(int size) {
			blockSize = size;
		}

		/// <summary>
		/// Example with block size 4, an empty buffer and 10 new bytes: OnBlock gets blocks at
		/// positions 0 and 4, the 2 leftover bytes stay buffered, and 10 is returned. With no block
		/// size set the bytes are still appended, but nothing is cut and 0 is returned.
		/// </summary>
		public int Process(byte[] data, int offset, int num_bytes_received) {
			int num_bytes_read = offset;
			buffer.AddBytes(data, num_bytes_received);
			while (blockSize > 0 && num_bytes_received > 0) {
				int avail = buffer.CharCount() - position;
				if (blockSize <= avail) {
					int delta = num_bytes_received + blockSize + position - buffer.CharCount();
					num_bytes_read += delta;
					num_bytes_received -= delta;
					int cmd_bytes = blockSize;
                    OnBlock(buffer.ToByteArray(), position, cmd_bytes);
                    position += cmd_bytes;
				}
				else {
					num_bytes_read += num_bytes_received;
					num_bytes_received = 0;
					break;
				}
			}
			return num_bytes_read - offset;
		}

		public virtual void OnBlock(byte[] data, int offset, int size) {}
	}
}
