/*
 * Describes one chunk by its offset, index, length, checksum text and token text. Reset, called
 * from the constructor, restores the starting values, and Clone returns a MemberwiseClone copy.
 */
using System;

namespace CloudStorage2
{
	internal sealed class ChunkInfo : ICloneable
	{ 
		private long offset;
		private int index;
        private long length;

		private TextBuffer checksum = new TextBuffer();
        private TextBuffer token = new TextBuffer();

        public ChunkInfo()
		{
			Reset();
		}

		public void Reset()
		{
			// Offset and index start at -1, so an unassigned chunk can be told apart from the one
			// at position 0; length starts at 0.
			offset = -1;
			index = -1;
            length = 0;

            checksum.Reset();
            token.Reset();
		}
        public long GetOffset()
        {
            return offset;
        }

        public void SetOffset(long value)
		{
			offset = value;
		}

		public String GetChecksum()
		{
			return checksum.AsString();
		}

		public void SetChecksum(String text)
		{
			checksum.SetTo(text);
		}

		public int GetIndex()
		{
			return index;
		}

		public void SetIndex(int value)
		{
			index = value;
		}

        public String GetToken()
        {
            return token.AsString();
        }

        public void SetToken(String text)
        {
            token.SetTo(text);
        }
        public long GetLength()
        {
            return length;
        }

        #region ICloneable Members

        public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}
}
