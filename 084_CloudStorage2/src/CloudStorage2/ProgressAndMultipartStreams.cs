/*
 * Two read-only stream wrappers. ProgressStream2 forwards reads to an inner stream and turns the
 * running byte count into status percentages for a MimeDocument. MultipartStream keeps a sliding
 * window of the inner stream's bytes and searches it for a boundary byte sequence. It returns data
 * up to the boundary, then -2 for the boundary itself, and -1 once the input has ended. A caller
 * switches boundaries with SetBoundary and consumes one part at a time with ReadString, ReadBytes
 * or SkipToBoundary. I/O errors during a refill are stored and rethrown by the next Read,
 * ReadAsync or ReadByte call.
 */
namespace CloudStorage2
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Forwards every read to inner and maps the accumulated byte count linearly onto the
    /// startPercent..endPercent range reported to owner.
    /// </summary>
    internal sealed class ProgressStream2 : ContentStream
    {
        private ContentStream inner;
        private long totalLength;
        private int startPercent;
        private int endPercent;
        private long reportInterval;
        private object syncRoot;
        private MimeDocument owner;
        /// <summary>
        /// bytesRead counts every byte passed through; lastReported holds that count as of the last
        /// notification check.
        /// </summary>
        private long bytesRead = 0x0L;
        private long lastReported = 0x0L;

        internal ProgressStream2(ContentStream inner, long totalLength, int startPercent, int endPercent, MimeDocument owner, object syncRoot)
        {
            this.inner = inner;
            this.totalLength = totalLength;
            this.startPercent = startPercent;
            this.endPercent = endPercent;
            this.owner = owner;
            this.syncRoot = syncRoot;
            // Bytes per percentage point, so a report fires about once per point; e.g. totalLength
            // 5000 over 10..60 gives 100. An empty or reversed span falls back to 1,000,000, and a
            // totalLength smaller than the span gives 0 by integer division, so every positive
            // read reports.
            this.reportInterval = (endPercent > startPercent) ? (this.totalLength / (endPercent - startPercent)) : 1000000L;
        }

        private void ReportProgress(int count)
        {
            this.bytesRead += count;
            // The threshold test runs outside the lock. Only the notification and the reset of
            // lastReported are serialized, on the lock object supplied by the caller.
            if ((this.bytesRead - this.lastReported) > this.reportInterval)
            {
                lock (this.syncRoot)
                {
                    if (this.totalLength != 0)
                    {
                        // Example: 250 of 5000 bytes read over 10..60 reports 10 + 250*50/5000 =
                        // 12. The product is formed in long before the cast, and the totalLength
                        // test avoids a division by zero.
                        this.owner.NotifyStatus(this.startPercent + ((int) ((this.bytesRead * (this.endPercent - this.startPercent)) / this.totalLength)));
                    }
                    // Reset even when no notification was sent, so the interval is measured again
                    // from the current count.
                    this.lastReported = this.bytesRead;
                }
            }
        }

        public override async Task<int> ReadChunkAsync(byte[] buffer)
        {
            int num = await this.inner.ReadChunkAsync(buffer);
            this.ReportProgress(num);
            return num;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int num = this.inner.Read(buffer, offset, count);
            this.ReportProgress(num);
            return num;
        }

        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int num = await this.inner.ReadAsync(buffer, offset, count, cancellationToken);
            this.ReportProgress(num);
            return num;
        }

        public override int ReadByte()
        {
            int num = this.inner.ReadByte();
            // Counts one byte whatever value inner returned.
            this.ReportProgress(1);
            return num;
        }

        public override int ReadChunk(byte[] buffer)
        {
            int num = this.inner.ReadChunk(buffer);
            this.ReportProgress(num);
            return num;
        }

        public override long Seek(long count)
        {
            long num = base.Seek(count);
            // Advances the counter by the requested count without notifying; those bytes show up
            // in the next report that crosses the interval.
            this.bytesRead += count;
            return num;
        }

        public override void Flush()
        {
            this.inner.Flush();
        }
    }

    /// <summary>
    /// Splits the inner stream at occurrences of boundary. data[position..dataLength) is the unread
    /// window, boundaryIndex marks the next accepted match in it, and refillLimit marks where a
    /// match could be cut off by the window's end.
    /// </summary>
    internal sealed class MultipartStream : ContentStream
    {
        private ContentStream inner;
        private byte[] boundary;
        /// <summary>
        /// Cleared once inner returns -1; after that the remaining window is handed out with no
        /// boundary search.
        /// </summary>
        private bool sourceOpen = true;
        /// <summary>
        /// Capacity for refills; GrowBuffer replaces it with whatever size it is given.
        /// </summary>
        private int bufferSize = 20000;
        /// <summary>
        /// Total bytes taken from inner, the base for GetPosition.
        /// </summary>
        private int totalRead = 0;
        private int position = 0;
        /// <summary>
        /// Start of the next accepted boundary in data, or dataLength + 1 when none is buffered, a
        /// value position cannot equal. The initial value lies past the empty starting window.
        /// </summary>
        private int boundaryIndex = 20001;
        /// <summary>
        /// dataLength - boundary.Length + 1: from here on the window cannot hold a whole boundary.
        /// Starting at 0 makes the first ReadByte trigger a fill.
        /// </summary>
        private int refillLimit = 0;
        private int dataLength = 0;
        private byte[] data = new byte[0x4e20];
        /// <summary>
        /// Filled by the refill methods instead of throwing; ReadByte, Read and ReadAsync rethrow
        /// it before anything else.
        /// </summary>
        internal IOException PendingException = null;
        /// <summary>
        /// Set when a boundary is stepped over, cleared by SetBoundary.
        /// </summary>
        private bool boundaryFound = false;
        private bool requireDelimiter = false;

        internal MultipartStream(ContentStream inner, byte[] boundary)
        {
            this.inner = inner;
            this.boundary = boundary;
        }

        /// <summary>
        /// Searches the window from position for the next acceptable boundary and recomputes
        /// refillLimit. Every method that moves or refills the window calls it afterwards, since
        /// boundaryIndex is not shifted anywhere else.
        /// </summary>
        private void FindBoundary()
        {
            this.refillLimit = (this.dataLength - this.boundary.Length) + 1;
            int index = this.position;
            while (true)
            {
                index = ByteBuffer3.IndexOf(this.data, this.boundary, index, this.dataLength);
                // Accept the result when delimiters are not required, when there is no match, or
                // when the match ends at the array's end so no following byte can be checked.
                if ((!this.requireDelimiter || (index == -1)) || (this.data.Length <= (index + this.boundary.Length)))
                {
                    break;
                }
                byte next = this.data[index + this.boundary.Length];
                // With requireDelimiter, a match counts only if followed by tab, CR, LF, space or
                // hyphen. Example: boundary "--abc" in "--abcd\r\n--abc\r\n" is rejected at 0
                // (followed by 'd') and accepted at 8.
                if ((next == 9) || (next == 13) || (next == 10) || (next == 0x20) || (next == 0x2d))
                {
                    break;
                }
                // Skip the rejected match and search again after it.
                index += this.boundary.Length;
            }
            // A -1 result becomes dataLength + 1, so neither the equality tests in the readers nor
            // the boundaryIndex < dataLength test can match it.
            this.boundaryIndex = (index != -1) ? index : (this.dataLength + 1);
        }

        public void SetRequireDelimiter(bool value)
        {
            this.requireDelimiter = value;
        }

        /// <summary>
        /// Switches to a new boundary for the reads that follow. If fewer than value.Length bytes
        /// remain unread, the window is compacted and refilled first so a boundary sitting right at
        /// position can be matched. The search then restarts from position.
        /// </summary>
        public void SetBoundary(byte[] value)
        {
            this.boundaryFound = false;
            this.boundary = value;
            if ((this.position + value.Length) > this.dataLength)
            {
                this.CompactAndFill();
            }
            this.FindBoundary();
        }

        public async Task SetBoundaryAsync(byte[] value)
        {
            this.boundaryFound = false;
            this.boundary = value;
            if ((this.position + value.Length) > this.dataLength)
            {
                await this.CompactAndFillAsync();
            }
            this.FindBoundary();
        }

        /// <summary>
        /// Slides the unread bytes to the front of data and reads new bytes into the free space up
        /// to bufferSize.
        /// </summary>
        private void CompactAndFill()
        {
            int length = this.dataLength - this.position;
            Array.Copy(this.data, this.position, this.data, 0, length);
            this.refillLimit -= this.position;
            this.position = 0;
            try
            {
                int num = this.inner.Read(this.data, length, this.bufferSize - length);
                // inner marks the end with -1, which counts as zero new bytes and closes the
                // source.
                if (!(this.sourceOpen = num != -1))
                {
                    num = 0;
                }
                this.dataLength = length + num;
                this.totalRead += num;
            }
            catch (IOException exception)
            {
                // Kept for the next read call to throw.
                this.PendingException = exception;
            }
        }

        /// <summary>
        /// Same steps as CompactAndFill, reading through inner.ReadAsync.
        /// </summary>
        private async Task CompactAndFillAsync()
        {
            int length = this.dataLength - this.position;
            Array.Copy(this.data, this.position, this.data, 0, length);
            this.refillLimit -= this.position;
            this.position = 0;
            try
            {
                int num = await this.inner.ReadAsync(this.data, length, this.bufferSize - length);
                if (!(this.sourceOpen = num != -1))
                {
                    num = 0;
                }
                this.dataLength = length + num;
                this.totalRead += num;
            }
            catch (IOException exception)
            {
                this.PendingException = exception;
            }
        }

        /// <summary>
        /// Replaces data with a new array of exactly size bytes and records that as bufferSize. It
        /// copies the unread window to the front and reads to fill the rest, so the capacity
        /// follows the last request size.
        /// </summary>
        private void GrowBuffer(int size)
        {
            int length = this.dataLength - this.position;
            byte[] old = this.data;
            this.data = new byte[this.bufferSize = size];
            Array.Copy(old, this.position, this.data, 0, length);
            this.position = 0;
            try
            {
                int num = this.inner.Read(this.data, length, size - length);
                if (!(this.sourceOpen = num != -1))
                {
                    num = 0;
                }
                this.dataLength = length + num;
                this.totalRead += num;
            }
            catch (IOException exception)
            {
                this.PendingException = exception;
            }
        }

        private async Task GrowBufferAsync(int size)
        {
            int length = this.dataLength - this.position;
            byte[] old = this.data;
            this.data = new byte[this.bufferSize = size];
            Array.Copy(old, this.position, this.data, 0, length);
            this.position = 0;
            try
            {
                int num = await this.inner.ReadAsync(this.data, length, size - length);
                if (!(this.sourceOpen = num != -1))
                {
                    num = 0;
                }
                this.dataLength = length + num;
                this.totalRead += num;
            }
            catch (IOException exception)
            {
                this.PendingException = exception;
            }
        }

        /// <summary>
        /// Returns a byte 0-255, or -2 after stepping over a boundary found at position. Once the
        /// source has ended and the window is empty, it returns -1.
        /// </summary>
        public override int ReadByte()
        {
            if (this.PendingException != null)
            {
                throw this.PendingException;
            }
            if (this.sourceOpen)
            {
                if (this.position == this.boundaryIndex)
                {
                    this.position += this.boundary.Length;
                    this.FindBoundary();
                    this.boundaryFound = true;
                    return -2;
                }
                // The window end is reached, where a boundary could be split across a refill:
                // compact, refill, search again and retry.
                if (this.position == this.refillLimit)
                {
                    this.CompactAndFill();
                    this.FindBoundary();
                    return this.ReadByte();
                }
                return (this.data[this.position++] & 0xff);
            }
            // Source ended: remaining buffered bytes are returned with no boundary check.
            return ((this.position >= this.dataLength) ? -1 : this.data[this.position++]);
        }

        /// <summary>
        /// Returns up to count bytes before the next boundary, -2 for the boundary, or -1 at the
        /// end. A read that reaches a boundary stops short of it, so data and boundary always
        /// arrive as separate results.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.PendingException != null)
            {
                throw this.PendingException;
            }
            if (!this.sourceOpen)
            {
                int available = (count < (this.dataLength - this.position)) ? count : (this.dataLength - this.position);
                // The end is signalled with -1 rather than 0, the same convention inner uses.
                if (available == 0)
                {
                    return -1;
                }
                Array.Copy(this.data, this.position, buffer, offset, available);
                this.position += available;
                return available;
            }
            // The boundary bytes are consumed and the search moves on before -2 is returned.
            if (this.position == this.boundaryIndex)
            {
                this.position += this.boundary.Length;
                this.FindBoundary();
                this.boundaryFound = true;
                return -2;
            }
            // Example: position 100, boundaryIndex 130, count 50 copies 30 bytes and leaves
            // position on the boundary. Since boundaryIndex is at least position and not equal to
            // it, at least one byte is copied.
            if (((this.position + count) >= this.boundaryIndex) && (this.boundaryIndex < this.dataLength))
            {
                int length = this.boundaryIndex - this.position;
                Array.Copy(this.data, this.position, buffer, offset, length);
                this.position = this.boundaryIndex;
                return length;
            }
            // Keeps boundary.Length bytes of lookahead past the request, so a boundary starting in
            // the copied range is fully buffered and found before its bytes could be returned as
            // data. The recursive call proceeds, rethrows a stored exception, or takes the
            // ended-source path.
            if ((this.position + count + this.boundary.Length) > this.dataLength)
            {
                this.GrowBuffer(count + this.boundary.Length);
                this.FindBoundary();
                return this.Read(buffer, offset, count);
            }
            if ((this.position + count) > this.refillLimit)
            {
                this.CompactAndFill();
                this.FindBoundary();
                return this.Read(buffer, offset, count);
            }
            // The request lies wholly inside the window and before any boundary.
            Array.Copy(this.data, this.position, buffer, offset, count);
            this.position += count;
            return count;
        }

        /// <summary>
        /// Same order of checks as Read. The token is only handed to the recursive call.
        /// </summary>
        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            if (this.PendingException != null)
            {
                throw this.PendingException;
            }
            if (!this.sourceOpen)
            {
                int available = (count < (this.dataLength - this.position)) ? count : (this.dataLength - this.position);
                if (available == 0)
                {
                    return -1;
                }
                Array.Copy(this.data, this.position, buffer, offset, available);
                this.position += available;
                return available;
            }
            if (this.position == this.boundaryIndex)
            {
                this.position += this.boundary.Length;
                this.FindBoundary();
                this.boundaryFound = true;
                return -2;
            }
            if (((this.position + count) >= this.boundaryIndex) && (this.boundaryIndex < this.dataLength))
            {
                int length = this.boundaryIndex - this.position;
                Array.Copy(this.data, this.position, buffer, offset, length);
                this.position = this.boundaryIndex;
                return length;
            }
            if ((this.position + count + this.boundary.Length) > this.dataLength)
            {
                await this.GrowBufferAsync(count + this.boundary.Length);
                this.FindBoundary();
                return await this.ReadAsync(buffer, offset, count, cancellationToken);
            }
            if ((this.position + count) > this.refillLimit)
            {
                await this.CompactAndFillAsync();
                this.FindBoundary();
                return await this.ReadAsync(buffer, offset, count, cancellationToken);
            }
            Array.Copy(this.data, this.position, buffer, offset, count);
            this.position += count;
            return count;
        }

        /// <summary>
        /// Collects the current part until the first negative chunk result, a boundary or the end,
        /// and decodes it with codec. An IOException is wrapped in CodecException.
        /// </summary>
        public string ReadString(MailHeaderCodec codec)
        {
            byte[] buffer = new byte[0x4e20];
            ByteBuffer3 output = new ByteBuffer3();
            try
            {
                int num;
                while ((num = this.ReadChunk(buffer)) >= 0)
                {
                    output.Append(buffer, 0, num);
                }
                return codec.ToText(output.ToArray());
            }
            catch (IOException exception)
            {
                throw new CodecException(exception);
            }
        }

        public async Task<string> ReadStringAsync(MailHeaderCodec codec)
        {
            byte[] buffer = new byte[0x4e20];
            ByteBuffer3 output = new ByteBuffer3();
            try
            {
                int num;
                while ((num = await this.ReadChunkAsync(buffer)) >= 0)
                {
                    output.Append(buffer, 0, num);
                }
                return codec.ToText(output.ToArray());
            }
            catch (IOException exception)
            {
                throw new CodecException(exception);
            }
        }

        /// <summary>
        /// Same collection loop as ReadString, returning the raw bytes.
        /// </summary>
        public byte[] ReadBytes()
        {
            byte[] buffer = new byte[0x4e20];
            ByteBuffer3 output = new ByteBuffer3();
            try
            {
                int num;
                while ((num = this.ReadChunk(buffer)) >= 0)
                {
                    output.Append(buffer, 0, num);
                }
                return output.ToArray();
            }
            catch (IOException exception)
            {
                throw new CodecException(exception);
            }
        }

        public async Task<byte[]> ReadBytesAsync()
        {
            byte[] buffer = new byte[0x4e20];
            ByteBuffer3 output = new ByteBuffer3();
            try
            {
                int num;
                while ((num = await this.ReadChunkAsync(buffer)) >= 0)
                {
                    output.Append(buffer, 0, num);
                }
                return output.ToArray();
            }
            catch (IOException exception)
            {
                throw new CodecException(exception);
            }
        }

        /// <summary>
        /// Bytes consumed from inner so far: all bytes read minus the unread window. E.g. totalRead
        /// 50000, dataLength 20000, position 5000 gives 35000. Skipped boundary bytes count as
        /// consumed.
        /// </summary>
        internal long GetPosition() =>
            (this.totalRead - (this.dataLength - this.position));

        internal long GetTotalRead() =>
            this.totalRead;

        /// <summary>
        /// Discards the rest of the current part. Returns true if it stopped on a boundary (-2) and
        /// false if the input ended.
        /// </summary>
        internal bool SkipToBoundary()
        {
            byte[] buffer = new byte[0x4e20];
            int readResult;
            try
            {
                while ((readResult = this.ReadChunk(buffer)) >= 0)
                {
                }
            }
            catch (IOException)
            {
                throw new CodecException(0x131, "Could not read file.");
            }
            return (readResult == -2);
        }

        internal async Task<bool> SkipToBoundaryAsync()
        {
            byte[] buffer = new byte[0x4e20];
            int readResult;
            try
            {
                while ((readResult = await this.ReadChunkAsync(buffer)) >= 0)
                {
                }
            }
            catch (IOException)
            {
                throw new CodecException(0x131, "Could not read file.");
            }
            return (readResult == -2);
        }

        /// <summary>
        /// Forwards Flush only; the buffered window is left as it is.
        /// </summary>
        public override void Flush()
        {
            this.inner.Flush();
        }
    }
}
