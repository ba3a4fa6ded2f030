namespace CloudStorage2
{
    /// <summary>
    /// Collects input until a block of the requested size is available, then hands it to
    /// OnBlockComplete. A block length of 0 means finished.
    /// </summary>
    class BlockParser
    {
        private int blockLength = 0;           // size of the block being waited for
        private int offset = 0;                       // byte offset of the buffer

        private TextBuilder3 buffer = new TextBuilder3();   // buffer

        public BlockParser()
        {
            Reset();
        }

        public bool IsFinished()
        {
            return blockLength == 0;
        }

        public void Reset()
        {
            buffer.Reset();
            blockLength = 0;
            this.offset = 0;     // reset the buffer.
        }

        public void SetBlockLength(int b)
        {
            blockLength = b;   // just change the state.
        }

        public int ProcessInput(byte[] b, int c, int d)
        {
            int e = c;
            // All input is appended first. The loop then reports how many of those bytes the
            // completed blocks used.
            buffer.AddBytes(ByteArrayHelper.CopyBytes(b, c, d), d);
            while (blockLength > 0 && d > 0)
            {
                int f = buffer.CharCount() - this.offset;
                if (blockLength <= f)       // the buffer holds the whole block
                {
                    // Bytes from this call used to finish the block. For example, with d=10, block
                    // 3, offset 5 and buffer 15, h is 3.
                    int h = d + blockLength + this.offset - buffer.CharCount();
                    e += h;
                    d -= h;
                    int i = blockLength;        // bytes left to fill

                    // A subclass may change the block length here; the loop then continues with
                    // the new size.
                    OnBlockComplete(buffer.ToByteArray(), this.offset, i); // send the complete chunk of data
                    this.offset += i;

                }
                else
                {
                    // The remaining bytes stay buffered for the next call and are counted as
                    // consumed.
                    e += d;
                    d = 0;
                    break;
                }
            }
            return e - c;
        }

        public virtual void OnBlockComplete(byte[] b, int c, int d)
        {
        }
    }
}
