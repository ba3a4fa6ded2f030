/*
 * Exposes a bounded window of an underlying stream: the constructor passes a skip count to the
 * source and stores any failure, reads then return bytes one at a time until the limit, and
 * closing may close the source.
 */
namespace CloudStorage2
{
    internal sealed class LengthLimitedStream : StreamAdapter
    {
        private StreamAdapter source;
        private long bytesLeft;
        /// <summary>
        /// Thrown by every ReadByte once set, so a failed skip surfaces at the first read.
        /// </summary>
        private System.IO.IOException readError = null;
        private bool closeSource = true;
        internal LengthLimitedStream(StreamAdapter sourceStream, long skipCount, long length, bool closeSourceStream)
        {
            source = sourceStream;
            try
            {
                // Any return other than skipCount counts as failure.
                if (!(sourceStream.Ts(skipCount) == skipCount))
                {
                    readError = new System.IO.IOException();
                }
            }
            catch (System.IO.IOException exception)
            {
                readError = exception;
            }
            bytesLeft = length;
            closeSource = closeSourceStream;
        }
        public override int Read(byte[] destination, int offset, int length)
        {
            if (offset + length > destination.Length)
            {
                // E.g. offset 6, length 10, buffer 8 reads at most 2 bytes.
                length = destination.Length - offset;
            }
            int count = 0;
            for (; count < length; count++)
            {
                int value = ReadByte();
                if (value == -1)
                {
                    break;
                }
                destination[offset++] = (byte)value;
            }
            return count;
        }
        public override int ReadByte()
        {
            if (readError != null)
            {
                throw readError;
            }
            // A length of -1 means unlimited; the counter is never decremented.
            if (bytesLeft == -1)
            {
                return source.ReadByte();
            }
            if (bytesLeft > 0)
            {
                bytesLeft--;
                return source.ReadByte();
            }
            // Zero or any other negative limit reports end of stream.
            return -1;
        }
        public override void Close()
        {
            if (closeSource)
            {
                source.Close();
            }
        }
    }
}
