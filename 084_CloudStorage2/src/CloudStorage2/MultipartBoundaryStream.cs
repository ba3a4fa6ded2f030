namespace CloudStorage2
{
    /// <summary>
    /// A wrapper for a source stream. The wrapper finds the boundary specified in the constructor
    /// and stops passing data back to the caller after this boundary is found. The ResetBoundary
    /// function can be called to make this object start passing data beyond the previously
    /// specified boundary.
    /// </summary>
    internal sealed class MultipartBoundaryStream : StreamAdapter
    {
        /// <summary>
        /// Every read goes through this buffered wrapper, so the position of the source stream runs
        /// ahead of what callers have consumed.
        /// </summary>
        private StreamAdapter source;
        private byte[] boundary;
        private bool moreData = true;
        private int bufferSize = 20000;
        private int totalBytesRead = 0;
        private int position = 0;
        /// <summary>
        /// Starts past any bufferEnd, so no boundary is considered found until SearchBoundary runs.
        /// </summary>
        private int boundaryIndex = 20001;
        private int searchLimit = 0;
        private int bufferEnd = 0;
        private byte[] buffer = new byte[20000];
        internal System.IO.IOException readError = null;
        private bool boundaryFound = false;
        private bool strictBoundary = false;
        internal MultipartBoundaryStream(StreamAdapter sourceStream, byte[] boundaryBytes)
        {
            source = sourceStream;
            boundary = boundaryBytes;
        }
        /// <summary>
        /// searches the buffer for the boundary
        /// </summary>
        private void SearchBoundary()
        {
            // stop this far from the end because there might be a partial boundary
            searchLimit = bufferEnd - boundary.Length + 1;
            int index = position;
            while (true)
            {
                index = BitWriter.IndexIn(buffer, boundary, index, bufferEnd);
                // The byte after the match is only checked when it is already inside the buffer
                // array; otherwise the match is accepted without the check.
                if (strictBoundary && index != -1 && buffer.Length > index + boundary.Length)
                {
                    byte next = buffer[index + boundary.Length];
                    if (!(next == '-' || next == '\r' || next == '\n' || next == ' ' || next == '\t'))
                    {
                        // not really a boundary, skip it and try again
                        index += boundary.Length;
                        continue;
                    }
                }

                break;
            }
            // Setting bufferEnd + 1 marks "no boundary here", and position can never reach that
            // value before the next refill.
            boundaryIndex = index != -1 ? index : bufferEnd + 1;
        }
        /// <summary>
        /// Only accepts a boundary that is followed by a dash or whitespace
        /// </summary>
        public void SetStrictBoundary(bool strict)
        {
            strictBoundary = strict;
        }
        /// <summary>
        /// find the next boundary
        /// </summary>
        public void ResetBoundary(byte[] newBoundary)
        {
            boundaryFound = false;
            boundary = newBoundary;
            // A boundary at position may not be fully buffered yet, so refill first so that
            // SearchBoundary can match it.
            if (position + newBoundary.Length > bufferEnd) // are we in danger of searching outside the buffer?
            {
                FillBuffer();
            }
            SearchBoundary();
        }
        /// <summary>
        /// If we are close to the end of the buffer, then we make room in the beginning.
        /// We can't do a simple buffer copy to accomplish this because the data may overlap.
        /// </summary>
        private void FillBuffer()
        {
            int remaining = bufferEnd - position;
            // Any unread bytes move to the front, so a boundary that was split across the old
            // buffer end is now contiguous.
            ArrayHelper.ArrayCopy(buffer, position, buffer, 0, remaining);
            // searchLimit is kept relative to the shifted data until SearchBoundary sets it again.
            searchLimit -= position;
            position = 0;
            try
            {
                int count = source.Read(buffer, remaining, bufferSize - remaining);
                // Reaching end of source turns off boundary detection, and all bytes left in the
                // buffer are then returned as plain data.
                if (!(moreData = count != -1))
                {
                    count = 0; // don't add -1 to message lengths
                }
                bufferEnd = remaining + count;
                totalBytesRead += count;
            }
            catch (System.IO.IOException ioexception)
            {
                readError = ioexception;
            }
        }
        private void GrowBuffer(int newSize)
        {
            int bufferLength = bufferEnd - position;
            byte[] oldBuffer = buffer;
            // bufferSize is also updated, so later FillBuffer calls read into the larger buffer.
            buffer = new byte[bufferSize = newSize];
            ArrayHelper.ArrayCopy(oldBuffer, position, buffer, 0, bufferLength);
            position = 0;
            try
            {
                int count = source.Read(buffer, bufferLength, newSize - bufferLength);
                if (!(moreData = count != -1))
                {
                    count = 0; // don't add -1 to message lengths
                }
                bufferEnd = bufferLength + count;
                totalBytesRead += count;
            }
            catch (System.IO.IOException ioexception)
            {
                readError = ioexception;
            }
        }
        /// <summary>
        /// returns the next byte
        /// </summary>
        public override int ReadByte()
        {
            if (readError != null)
            {
                // Once a read has failed, every later call throws the same exception.
                throw readError;
            }
            if (!moreData)
            {
                // end of stream
                if (position >= bufferEnd)
                    return -1;
                return buffer[position++];
            }
            // The boundary bytes are never returned as data; callers get -2 once, and the bytes
            // after the boundary follow.
            if (position == boundaryIndex)
            {
                position += boundary.Length; // skip past boundary
                SearchBoundary();
                boundaryFound = true;
                return -2; // BOUNDARY
            }
            if (position == searchLimit) // we've exhausted the buffer before the boundary, fill the buffer again and look for the boundary
            {
                FillBuffer();
                SearchBoundary();
                // Recursion is needed because after a refill the new position can already be at a
                // boundary.
                return ReadByte();
            }
            else
            {
                // return a normal byte
                return buffer[position++] & 0xff;
            }
        }
        /// <summary>
        /// pulls data from the current position of the buffer. When the end of the searched part
        /// of the buffer is reached, the buffer is refilled and searched for the boundary again.
        /// If a boundary is found in the middle of the block, then the bytes before it are returned
        /// and the next call returns a BOUNDARY value. The call after that starts returning bytes
        /// from beyond the boundary.
        /// </summary>
        public override int Read(byte[] destination, int offset, int count)
        {
            if (readError != null)
            {
                throw readError;
            }
            if (!moreData)
            {
                // Once the source is exhausted, only the bytes left in the buffer are returned,
                // and -1 follows when none remain.
                int available = count < bufferEnd - position ? count : bufferEnd - position;
                if (available == 0)
                    return -1;
                ArrayHelper.ArrayCopy(buffer, position, destination, offset, available);
                position += available;
                return available;
            }
            if (position == boundaryIndex)
            {
                position += boundary.Length; // skip past boundary
                SearchBoundary();
                boundaryFound = true;
                return -2; // BOUNDARY
            }
            else if (position + count >= boundaryIndex && boundaryIndex < bufferEnd) // boundary is in the middle of the block to read, so return the number of bytes before the boundary
            {
                int available = boundaryIndex - position;
                ArrayHelper.ArrayCopy(buffer, position, destination, offset, available);
                position = boundaryIndex; // tells it to search for the next boundary first thing
                return available;
            }
            else if (position + count + boundary.Length > bufferEnd) // are we in danger of searching outside the buffer?
            {
                GrowBuffer(count + boundary.Length);
                SearchBoundary();
                return Read(destination, offset, count);
            }
            else if (position + count > searchLimit) // fill buffer again, look for boundary again, and then try reading again
            {
                FillBuffer();
                SearchBoundary();
                return Read(destination, offset, count);
            }
            else
            {
                // return the requested number of bytes from the current position in the buffer.
                ArrayHelper.ArrayCopy(buffer, position, destination, offset, count);
                position += count;
                return count;
            }
        }
        public string ReadText(EncodingState encoding)
        {
            byte[] block = new byte[20000];
            BitWriter collected = new BitWriter();
            try
            {
                int count;
                // TA is assumed to return -2 at a boundary or -1 at end, so either negative value
                // ends the collection, and text stops at the next boundary.
                while ((count = TA(block)) >= 0)
                {
                    collected.WriteRange(block, 0, count);
                }
                return encoding.Decode(collected.GetBytes());
            }
            catch (System.IO.IOException exception)
            {
                throw new CryptoException(exception);
            }
        }
        public byte[] ReadAllBytes()
        {
            byte[] block = new byte[20000];
            BitWriter collected = new BitWriter();
            try
            {
                int count;
                while ((count = TA(block)) >= 0)
                    collected.WriteRange(block, 0, count);
                return collected.GetBytes();
            }
            catch (System.IO.IOException exception)
            {
                throw new CryptoException(exception);
            }
        }
        /// <summary>
        /// returns the the number of bytes that have been actually been removed from the input
        /// source and consumed, that is the bytes read from the source minus the bytes still
        /// waiting in the buffer.
        /// </summary>
        internal long GetPosition()
        {
            // For example, 50000 bytes read from the source with 1200 still unread in the buffer
            // gives 48800 bytes consumed.
            return totalBytesRead - (bufferEnd - position);
        }
        /// <summary>
        /// returns the the total number of bytes that have ever been read from the source into
        /// the buffer.
        /// </summary>
        internal long GetTotalBytesRead()
        {
            return totalBytesRead;
        }
        /// <summary>
        /// Reads and discards data until the boundary or the end of the stream is reached.
        /// Returns true if a boundary was reached.
        /// </summary>
        internal bool SkipToBoundary()
        {
            byte[] block = new byte[20000];
            // stop when we've hit the end or the boundary
            int len;
            try
            {
                // Reads only to discard data; the last return value tells whether the loop stopped
                // at a boundary (-2) or at the end (-1).
                while ((len = TA(block)) >= 0)
                {
                }
            }
            catch (System.IO.IOException)
            {
                // IOException is wrapped so that callers only have to handle CryptoException.
                throw new CryptoException(305, "Could not read file.");
            }
            return len == -2;
        }
        public override void Close()
        {
            // Close the underlying stream rather than this stream.  In a
            // multipart message, only the entire stream should be closed after
            // the last part has been read.
            source.Close();
        }
    }
}
