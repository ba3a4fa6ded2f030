/*
 * Buffers received bytes in a circular array and cuts them into frames for the owning
 * SecureSocketClient. Bytes enter at writeEnd through OnDataReceived or WriteFromBuffer.
 * ProcessBuffer then repeatedly takes lines, delimiter-terminated chunks or size-limited blocks
 * starting at readStart and passes each one to DeliverFrame. While an IConnectionStream handler is
 * attached, raw input goes to the handler and outgoing data goes through its WriteAppData instead
 * of SendCore. The base versions of StartConnect, SendCore, NotifyReady, ClearHandlerState and
 * CanReadMore throw NotSupportedException, so a subclass must supply them. Shared state is mostly
 * changed under SyncRoot, and waiting threads are woken through ThreadWaiter.PulseAll.
 */
using System;

namespace CloudStorage2
{
    using System.Net.Sockets;
    using System.Threading;
    
    internal abstract class BufferedConnection : CryptoBase, IBufferStream {
        
        protected SecureSocketClient owner = null;
        
        protected Socket socket = null;
        
        protected Socket remoteSocket = null;
        
        /// <summary>
        /// A one-shot permission for non-blocking sends: SendInternal rejects a non-blocking send
        /// unless this is true, and clears it after every send that passes the check.
        /// </summary>
        protected bool wouldBlock = false;
        
        protected bool sendBlocking = true;
        
        /// <summary>
        /// 0 when SetConnection was asked to connect synchronously, 1 otherwise; CloseCleanup and
        /// FailWith wake waiters or store owner.Error only for 0.
        /// </summary>
        private int connectionFlow;
        
        protected int messageTag = 0;
        
        protected bool autoFlush = true;
        
        /// <summary>
        /// Circular receive buffer. One slot is always left empty, so readStart == writeEnd means
        /// empty rather than full.
        /// </summary>
        protected byte[] ringBuffer = null;
        
        protected byte[] directBuffer = null;
        
        /// <summary>
        /// Index of the first byte not yet delivered; advancing it is what consumes a frame.
        /// </summary>
        protected int readStart = 0;
        
        /// <summary>
        /// Scan position used by the frame readers; it can run ahead of readStart while a frame is
        /// still incomplete, so the next scan resumes there.
        /// </summary>
        protected int readCursor = 0;
        
        /// <summary>
        /// Index where the next received byte is stored; the buffered amount is
        /// AdvanceIndex(writeEnd, -readStart).
        /// </summary>
        protected int writeEnd = 0;
        
        /// <summary>
        /// 1 is what IsConnectedState treats as connected; OnDataReceived sets 2 when a receive
        /// reports no bytes, and ProcessBuffer then drains and disconnects.
        /// </summary>
        protected int state = 0;
        
        protected bool receivedData = false;
        
        protected bool closing = false;
        
        protected Thread ioThread = null;
        
        protected CryptoException lastError = null;
        
        protected bool closeRequested = false;
        
        protected bool closePending = false;
        
        protected bool keepAlive = false;
        
        protected bool enabled = true;
        
        private bool autoReconnect = false;
        
        private bool listening = false;
        
        private bool flowControlled = false;
        
        private int bufferSize = 2048;
        
        private int readLimit = 0;
        
        /// <summary>
        /// -1 when no line break is pending; otherwise the byte (10 or 13) that ended the last
        /// line, kept so a CR followed by LF counts as one break.
        /// </summary>
        private int lineTerminator = -1;
        
        protected long bytesThisWindow = 0L;
        
        protected long totalReceived = 0L;
        
        private long rateLimit = 0L;
        
        private long windowStart = 0L;
        
        protected long lastWindowReset = 0L;
        
        /// <summary>
        /// Reentrancy guard for ProcessBuffer; a nested or foreign-thread call only pulses waiters
        /// instead of parsing.
        /// </summary>
        private bool processing = false;

        private byte[] delimiter = CryptoBase.EmptyBytes;
        
        private bool keepOpen = false;
        
        private bool suppressEvents = false;
        
        protected bool useDirectBuffer = false;
        
        protected bool pendingCopy = false;
        
        protected IConnectionStream handler = null;
        
        protected byte[] handlerBuffer = null;
        
        /// <summary>
        /// Last SSL info table taken from the handler, kept so GetSavedTable still answers after
        /// the handler is dropped.
        /// </summary>
        private System.Collections.Hashtable savedTable = null;

        public BufferedConnection(SecureSocketClient owner, Socket remoteSocket, object context) : 
                base(context) {
            this.owner = owner;
            this.remoteSocket = remoteSocket;
            // 65536 usable bytes plus the one reserved slot.
            this.ringBuffer = new byte[65537];
        }

        public override void DisposeCore(bool disposing) {
            this.owner = null;
            this.remoteSocket = null;
            base.DisposeCore(disposing);
        }

        /// <summary>
        /// Disconnects first, while socket is still set, so that SetConnection(false, false)
        /// actually resets the handler and reports the disconnect. Only then are the sockets
        /// swapped.
        /// </summary>
        public void Attach(object target) {
            this.SetConnection(false, false);
            this.socket = null;
            this.remoteSocket = ((Socket)(target));
        }
        
        public object ThrowPendingErrors() {
            return this.socket;
        }

        /// <summary>
        /// Turning auto-flush on immediately parses whatever is already buffered; the setters below
        /// do the same when auto-flush is on, so buffered data is reframed under the new rule.
        /// </summary>
        public void SetAutoFlush(bool value) {
            lock(this.SyncRoot) {
                this.autoFlush = value;
                if (value) {
                    this.RequestProcessing();
                }
            }
        }
        
        public bool IsAutoReconnect() {
            return this.autoReconnect;
        }
        
        public bool GetSyncRoot() {
            return this.listening;
        }
        
        public void SetListening(bool value) {
            this.listening = value;
        }
        
        public bool IsFlowControlled() {
            return this.flowControlled;
        }
        
        public void SetFlowControlled(bool value) {
            lock(this.SyncRoot) {
                this.flowControlled = value;
                if (this.autoFlush) {
                    this.RequestProcessing();
                }
            }
        }
        
        public byte[] GetDelimiter() {
            lock(this.SyncRoot) {
                return this.delimiter;
            }
        }

        public void SetDelimiter(byte[] value) {
            lock(this.SyncRoot) {
                this.delimiter = value;
                if (this.autoFlush) {
                    this.RequestProcessing();
                }
            }
        }
        
        public int GetBufferSize() {
            lock(this.SyncRoot) {
                return this.bufferSize;
            }
        }
        
        /// <summary>
        /// Only grows the ring, to value + 1 bytes, so a full block of value bytes fits beside the
        /// reserved slot. Example: value 70000 replaces the 65537-byte ring with a 70001-byte one.
        /// </summary>
        public void SetBufferSize(int value) {
            lock(this.SyncRoot) {
                if ((value >= this.ringBuffer.Length)) {
                    this.ringBuffer = new byte[(value + 1)];
                }
                this.bufferSize = value;
                if (this.autoFlush) {
                    this.RequestProcessing();
                }
            }
        }
        
        public int GetCodePage() {
            lock(this.SyncRoot) {
                return this.readLimit;
            }
        }
        
        public void SetReadLimit(int value) {
            lock(this.SyncRoot) {
                this.readLimit = value;
                if (this.autoFlush) {
                    this.RequestProcessing();
                }
            }
        }
        
        /// <summary>
        /// Clears closePending. The deferred close in ProcessBuffer's finally block runs only when
        /// both flags are set and the buffer is empty.
        /// </summary>
        public void RequestClose(bool value) {
            this.closePending = false;
            this.closeRequested = value;
        }
        
        public bool IsKeepAlive() {
            return this.keepAlive;
        }
        
        public void SetKeepAlive(bool value) {
            this.keepAlive = value;
        }
        
        public int GetMessageTag() {
            return this.messageTag;
        }
        
        public long GetRateLimit() {
            return this.rateLimit;
        }
        
        public void SetRateLimit(long value) {
            this.rateLimit = value;
        }
        
        public bool IsEnabled() {
            return this.enabled;
        }
        
        public void SetEnabled(bool value) {
            this.enabled = value;
        }
        
        /// <summary>
        /// Refreshes the saved table from a live handler; with no handler it returns the copy kept
        /// by ResetHandler or ReleaseHandler.
        /// </summary>
        public System.Collections.Hashtable GetSavedTable() {
            if ((this.handler != null)) {
                this.savedTable = this.handler.GetSslInfoTable();
            }
            return this.savedTable;
        }
        
        public void RequestProcessing() {
            this.ProcessBuffer(true);
        }
        
        /// <summary>
        /// connect=true: records sync or async, runs the subclass StartConnect, and for a
        /// synchronous connect waits until state becomes 1. It throws 1120 if socket turns null
        /// meanwhile. connect=false: does nothing without a socket; otherwise it resets the handler
        /// and reports the disconnect with lastError.
        /// </summary>
        public void SetConnection(bool connect, bool synchronous) {
            if (connect) {
                this.connectionFlow = (synchronous ? 0 : 1);
                this.wouldBlock = false;
                try {
                    this.StartConnect();
                    if ((this.connectionFlow == 0)) {
                        for (; !(this.IsConnectedState()); ) {
                            if ((this.socket == null)) {
                                throw new CryptoException(1120, "Connection dropped by remote host.");
                            }
                            this.owner.WaitRemaining();
                        }
                    }
                }
                catch (CryptoException ex) {
                    // Read before ResetHandler so a failed connect that left unread data after a
                    // remote close is still reported as a disconnect before the exception is
                    // rethrown.
                    bool hadPendingData = ((this.state == 2) 
                                && this.HasPendingData());
                    this.ResetHandler();
                    if (hadPendingData) {
                        this.ReportDisconnect(this.lastError);
                    }
                    throw ex;
                }
            }
            else {
                if ((this.socket == null)) {
                    return;
                }
                this.ResetHandler();
                this.ReportDisconnect(this.lastError);
            }
        }
        
        public void Send(byte[] data) {
            this.SendBuffer(data, 0, data.Length);
        }
        
        /// <summary>
        /// The connected check happens under the lock, but the send itself runs outside it, with
        /// flags 1 and the connection's sendBlocking setting.
        /// </summary>
        public void SendBuffer(byte[] data, int offset, int count) {
            lock(this.SyncRoot) {
                if ((this.socket == null)) {
                    throw new CryptoException(1117, "Action impossible while not connected.");
                }
            }
            this.SendInternal(data, offset, count, 1, this.sendBlocking);
        }
        
        public void SendQueued(byte[] data, int offset, int count, int flags) {
            this.SendInternal(data, offset, count, flags, true);
        }

        /// <summary>
        /// A non-blocking send raises error 135 after calling OnWouldBlock unless wouldBlock was
        /// set. Outgoing bytes are recorded through owner.RecordCommand(0, ...) before they go to
        /// the handler or to SendCore.
        /// </summary>
        public void SendInternal(byte[] data, int offset, int count, int flags, bool blocking) {
            lock(this.SyncRoot) {
                if (!this.wouldBlock && !blocking) {
                    this.OnWouldBlock();
                    throw new CryptoException(135, "Operation would block.");
                }
                this.wouldBlock = false;
            }
            this.owner.RecordCommand(0, data, offset, count);
            if (this.handler != null) {
                this.handler.WriteAppData(data, offset, count, flags);
            }
            else {
                this.SendCore(data, offset, count, flags, blocking);
            }
        }
        
        /// <summary>
        /// Copies count bytes starting at readStart into target at offset 0, in two pieces when the
        /// data wraps. Example: ring length 65537, readStart 65530, count 10 copies 7 bytes from
        /// the end and 3 from index 0. It does not move any index.
        /// </summary>
        protected void CopyFromRing(byte[] target, int count) {
            if ((this.writeEnd > this.readStart)) {
                Array.Copy(((Array)(this.ringBuffer)), this.readStart, ((Array)(target)), 0, count);
            }
            else {
                if (((this.readStart + count) 
                            <= this.ringBuffer.Length)) {
                    Array.Copy(((Array)(this.ringBuffer)), this.readStart, ((Array)(target)), 0, count);
                }
                else {
                    Array.Copy(((Array)(this.ringBuffer)), this.readStart, ((Array)(target)), 0, (this.ringBuffer.Length - this.readStart));
                    int remaining = (count - (this.ringBuffer.Length - this.readStart));
                    Array.Copy(((Array)(this.ringBuffer)), 0, ((Array)(target)), (this.ringBuffer.Length - this.readStart), remaining);
                }
            }
        }
        
        /// <summary>
        /// Scans from readCursor for terminator, requiring terminator.Length bytes from each
        /// candidate to writeEnd. The first pass re-checks readCursor itself (step 0), later passes
        /// step by one. If the frame reaches the limit (bufferSize, or readLimit when smaller and
        /// positive) first, it returns that many bytes with found left false. Null means "wait for
        /// more data", with readCursor left where scanning stopped.
        /// </summary>
        protected byte[] ReadToTerminator(byte[] terminator, ref bool found) {
            int next = this.readCursor;
            int step = 0;
            int length = terminator.Length;
            byte[] result = null;
            int limit = this.GetBufferSize();
            if ((this.GetCodePage() > 0)) {
                limit = Math.Min(this.GetCodePage(), limit);
            }
            for (; ((next = this.FindIndexWithin(this.readCursor, step, length)) != -1); step = 1) {
                this.readCursor = next;
                if (((limit > 0) 
                            && (this.AdvanceIndex(this.readCursor, -this.readStart) == limit))) {
                    if ((this.directBuffer != null)) {
                        result = this.directBuffer;
                        this.owner.memoryChunkSize = limit;
                    }
                    else {
                        result = new byte[limit];
                    }
                    this.CopyFromRing(result, limit);
                    break;
                }
                int position = this.readCursor;
                int matched = 0;
                for (; ((matched < length) 
                            && (this.ringBuffer[position] == terminator[matched])); ) {
                    position = this.AdvanceIndex(position, 1);
                    matched = (matched + 1);
                }
                // The frame excludes the terminator, but readCursor moves past it so it is
                // consumed too. Example: readStart 0, buffer "ab\r\n", terminator CRLF: the match
                // starts at 2, position becomes 4, size = 4 - 2 = 2, result "ab", readCursor 4.
                if ((matched == length)) {
                    int size = (this.AdvanceIndex(position, -this.readStart) - length);
                    if ((this.directBuffer != null)) {
                        result = this.directBuffer;
                        this.owner.memoryChunkSize = size;
                    }
                    else {
                        result = new byte[size];
                    }
                    this.CopyFromRing(result, size);
                    this.readCursor = position;
                    found = true;
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Returns index + offset (wrapped) when at least required bytes lie between it and
        /// writeEnd, else -1. With required 0 it always returns the advanced index.
        /// </summary>
        protected int FindIndexWithin(int index, int offset, int required) {
            int next = this.AdvanceIndex(index, offset);
            if ((this.AdvanceIndex(this.writeEnd, -next) >= required)) {
                return next;
            }
            else {
                return -1;
            }
        }
        
        /// <summary>
        /// Wraps by a single ring length, so offsets must lie within one length of the index.
        /// Example with length 65537: 65530 + 10 gives 3, and 2 - 5 gives 65534.
        /// </summary>
        protected int AdvanceIndex(int index, int offset) {
            int result = (index + offset);
            if ((result < 0)) {
                result = (result + this.ringBuffer.Length);
            }
            else if ((result >= this.ringBuffer.Length)) {
                result = (result - this.ringBuffer.Length);
            }
            return result;
        }
        
        /// <summary>
        /// Scans for byte 10 or 13. The returned line excludes that byte, readCursor is left just
        /// past it, and lineTerminator remembers which byte it was. Returns null when no break is
        /// buffered yet.
        /// </summary>
        protected byte[] ReadLine() {
            int next = this.readCursor;
            int step = 0;
            byte[] result = null;
            for (; ((next = this.FindIndexWithin(this.readCursor, step, 1)) != -1); step = 1) {
                this.readCursor = next;
                int ch = this.ringBuffer[this.readCursor];
                if (((ch == 10) 
                            || (ch == 13))) {
                    this.readCursor = this.AdvanceIndex(this.readCursor, 1);
                    // readCursor now points past the break, so subtracting 1 drops it. Example:
                    // readStart 0, "hi\n": readCursor 3, size 2.
                    int size = (this.AdvanceIndex(this.readCursor, -this.readStart) - 1);
                    if ((this.directBuffer != null)) {
                        result = this.directBuffer;
                        this.owner.memoryChunkSize = size;
                    }
                    else {
                        result = new byte[size];
                    }
                    this.CopyFromRing(result, size);
                    this.lineTerminator = ch;
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Returns limit bytes once that many are buffered. With no delimiter set, it returns
        /// everything buffered, even a partial amount. With a delimiter set, it returns null so the
        /// bytes wait for the terminator.
        /// </summary>
        protected byte[] ReadBlock() {
            byte[] result;
            int limit = this.GetBufferSize();
            if ((this.GetCodePage() > 0)) {
                limit = Math.Min(this.GetCodePage(), limit);
            }
            if ((this.AdvanceIndex(this.writeEnd, -this.readStart) >= limit)) {
                if ((this.directBuffer != null)) {
                    result = this.directBuffer;
                    this.owner.memoryChunkSize = limit;
                }
                else {
                    result = new byte[limit];
                }
                this.CopyFromRing(result, limit);
                this.readCursor = this.AdvanceIndex(this.readStart, limit);
                return result;
            }
            else if ((this.delimiter.Length == 0)) {
                int available = this.AdvanceIndex(this.writeEnd, -this.readStart);
                if ((this.directBuffer != null)) {
                    result = this.directBuffer;
                    this.owner.memoryChunkSize = available;
                }
                else {
                    result = new byte[available];
                }
                this.CopyFromRing(result, available);
                this.readCursor = this.writeEnd;
                return result;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Reports only the contiguous free run starting at writeEnd, not space that would wrap.
        /// The extra -1 cases keep writeEnd from landing on readStart. Example: length 65537,
        /// readStart 0, writeEnd 0 gives 65536; readStart 10, writeEnd 4 gives 5.
        /// </summary>
        protected int GetFreeSpace() {
            int free;
            if ((this.writeEnd < this.readStart)) {
                free = ((this.readStart - this.writeEnd) 
                            - 1);
            }
            else {
                free = (this.ringBuffer.Length - this.writeEnd);
                if ((this.readStart == 0)) {
                    free = (free - 1);
                }
            }
            return free;
        }
        
        protected bool HasPendingData() {
            return (this.readStart != this.writeEnd);
        }
        
        protected bool IsConnectedState() {
            lock(this.SyncRoot) {
                return (this.state == 1);
            }
        }
        
        /// <summary>
        /// Shuts the handler's engine down only while state is neither 0 nor 2. It keeps the SSL
        /// info table, drops the handler, and always lets the subclass clear its own state.
        /// </summary>
        protected void ResetHandler() {
            lock(this.SyncRoot) {
                if ((this.handler != null)) {
                    if (((this.state != 0) 
                                && (this.state != 2))) {
                        this.handler.ShutdownEngine();
                    }
                    this.savedTable = this.handler.GetSslInfoTable();
                    this.handler = null;
                    this.handlerBuffer = null;
                    this.pendingCopy = (this.useDirectBuffer = false);
                }
                this.ClearHandlerState();
            }
        }
        
        /// <summary>
        /// A synchronous connect wakes waiting threads. The owner is told that nothing more was
        /// consumed and that no error occurred, and Activate runs only if a socket is still
        /// present.
        /// </summary>
        protected void CloseCleanup() {
            if ((this.connectionFlow == 0)) {
                ThreadWaiter.PulseAll(this.SyncRoot);
            }
            this.owner.Refresh(0);
            this.ReportError2(null);
            if ((this.socket != null)) {
                this.Activate();
            }
        }

        /// <summary>
        /// In a synchronous connect only the first error is stored on owner.Error, so a later
        /// failure does not overwrite it.
        /// </summary>
        protected void FailWith(CryptoException error) {
            if (((this.connectionFlow == 0) 
                        && (this.owner.Error == null))) {
                this.owner.Error = error;
            }
            this.ReportError2(error);
            ThreadWaiter.PulseAll(this.SyncRoot);
        }
        
        /// <summary>
        /// Returns immediately when no rate limit is set (GetCurrentRate gives -1). Otherwise it
        /// waits through owner.WaitRemaining until the measured rate no longer exceeds rateLimit.
        /// </summary>
        protected void ThrottleRead() {
            long rate = this.GetCurrentRate();
            if ((rate < 0L)) {
                return;
            }
            for (; (rate > this.rateLimit); rate = this.GetCurrentRate()) {
                this.owner.WaitRemaining();
            }
        }
        
        /// <summary>
        /// Called after count bytes were received into the ring at writeEnd or into handlerBuffer.
        /// Any exception inside is swallowed, so it never reaches the caller that delivered the
        /// bytes.
        /// </summary>
        protected void OnDataReceived(int count) {
            try {
                if ((count > 0)) {
                    this.totalReceived = (this.totalReceived + ((long)(count)));
                    // Bytes consumed by the handler are not added to the ring here, so count is
                    // zeroed before writeEnd is advanced. useDirectBuffer applies only to the
                    // first read after AttachHandler.
                    if ((this.handler != null)) {
                        if (this.useDirectBuffer) {
                            this.handler.ProcessIncomingBytes(this.ringBuffer, this.readStart, count);
                            this.useDirectBuffer = false;
                        }
                        else {
                            this.handler.ProcessIncomingBytes(this.handlerBuffer, 0, count);
                        }
                        count = 0;
                    }
                    // Set by ReleaseHandler: leftover bytes in handlerBuffer move into the ring
                    // chunk by chunk. Each chunk is limited by GetFreeSpace, so a wrap takes two
                    // chunks, and copying stops once the ring is full. Then handler state is
                    // cleared.
                    if (this.pendingCopy) {
                        if ((this.handlerBuffer != null)) {
                            int copied = 0;
                            int chunk;
                            for (; ((copied < count) 
                                        && ((chunk = Math.Min((count - copied), this.GetFreeSpace())) > 0)); ) {
                                Array.Copy(((Array)(this.handlerBuffer)), copied, ((Array)(this.ringBuffer)), this.writeEnd, chunk);
                                this.writeEnd = this.AdvanceIndex(this.writeEnd, chunk);
                                copied = (copied + chunk);
                            }
                            this.owner.RecordCommand(1, this.handlerBuffer, 0, copied);
                        }
                        count = 0;
                        this.pendingCopy = false;
                        this.savedTable = null;
                        this.handler = null;
                        this.handlerBuffer = null;
                    }
                    if ((this.handler == null)) {
                        this.owner.RecordCommand(1, this.ringBuffer, this.writeEnd, count);
                    }
                    this.writeEnd = this.AdvanceIndex(this.writeEnd, count);
                    this.receivedData = true;
                }
                else if ((this.state != 0)) {
                    this.state = 2;
                }
                this.RequestProcessing();
            }
            catch {
            }
        }
        
        /// <summary>
        /// Runs only on the thread the owner designates, if any, and never reentrantly. Other
        /// callers just pulse waiters. Frames are taken in order of priority: lines when
        /// flow-controlled, then delimiter frames, then blocks. Each frame is consumed by moving
        /// readStart to readCursor before it is delivered. The loop stops as soon as socket
        /// changes.
        /// </summary>
        private void ProcessBuffer(bool flush) {
            if ((flush && (this.state == 0))) {
            }
            else if ((this.processing 
                        || ((this.owner.CurrentThread != null) 
                        && !(Thread.CurrentThread == this.owner.CurrentThread)))) {
                ThreadWaiter.PulseAll(this.SyncRoot);
            }
            else {
                this.processing = true;
                try {
                    object current = this.socket;
                    for (; (current == this.socket); ) {
                        byte[] data;
                        // A CR that ended the previous line followed by an LF means the LF is
                        // skipped. The check is deferred until at least one more byte has arrived.
                        if ((this.lineTerminator != -1)) {
                            if (!(this.HasPendingData())) {
                                break;
                            }
                            if (((this.lineTerminator == 13) 
                                        && (this.ringBuffer[this.readCursor] == 10))) {
                                int index;
                                this.readCursor = index = this.FindIndexWithin(this.readCursor, 1, 0);
                                this.readStart = index;
                            }
                            this.lineTerminator = -1;
                        }
                        if (!(this.autoFlush)) {
                            break;
                        }
                        if (this.HasPendingData()) {
                            if (this.IsFlowControlled()) {
                                data = this.ReadLine();
                                if ((data != null)) {
                                    this.readStart = this.readCursor;
                                    this.owner.Refresh(((data == this.directBuffer) 
                                                    ? this.owner.memoryChunkSize
                                                    : data.Length));
                                    this.DeliverFrame(data, true);
                                    continue;
                                }
                            }
                            if ((this.delimiter.Length != 0)) {
                                bool found = false;
                                data = this.ReadToTerminator(this.delimiter, ref found);
                                if ((data != null)) {
                                    this.readStart = this.readCursor;
                                    this.owner.Refresh(((data == this.directBuffer) 
                                                    ? this.owner.memoryChunkSize
                                                    : data.Length));
                                    this.DeliverFrame(data, found);
                                    continue;
                                }
                            }
                            data = this.ReadBlock();
                            if ((data != null)) {
                                this.readStart = this.readCursor;
                                this.owner.Refresh(((data == this.directBuffer) 
                                                ? this.owner.memoryChunkSize
                                                : data.Length));
                                this.DeliverFrame(data, false);
                                continue;
                            }
                        }
                        // After a remote close, bytes that no rule can frame are discarded, which
                        // lets the disconnect below run.
                        if ((flush 
                                    && (this.state == 2))) {
                            int end;
                            this.readCursor = end = this.writeEnd;
                            this.readStart = end;
                        }
                        break;
                    }
                }
                finally {
                    this.processing = false;
                    // A requested close waits until every buffered byte has been delivered.
                    if ((this.closeRequested 
                                && (this.closePending && !(this.HasPendingData())))) {
                        this.closePending = false;
                        this.SetConnection(false, false);
                    }
                }
                if ((flush 
                            && ((this.state == 2) 
                            && !(this.HasPendingData())))) {
                    this.ResetHandler();
                    this.ReportDisconnect(this.lastError);
                    this.lastError = null;
                }
                if ((flush 
                            && (this.state == 1))) {
                    this.NotifyReady();
                }
            }
        }
        
        /// <summary>
        /// Uses a one-minute window: after more than 60000 ms the window and byte count restart.
        /// Returns bytes per second, e.g. 30000 bytes over 15000 ms gives 30000 / 15.0 = 2000.
        /// Returns -1 when rateLimit is not positive, and 0 when no time has passed.
        /// </summary>
        private long GetCurrentRate() {
            lock(this.SyncRoot) {
                long now = ArrayHelper.NowMillis();
                if (((now - this.lastWindowReset) 
                            > 60000L)) {
                    this.lastWindowReset = (this.windowStart = now);
                    this.bytesThisWindow = 0L;
                }
                if ((this.rateLimit <= 0L)) {
                    return -1L;
                }
                if (((now - this.windowStart) <= 0L)) {
                    return 0L;
                }
                if ((this.bytesThisWindow < 0L)) {
                    this.bytesThisWindow = 0L;
                }
                return ((long)((this.bytesThisWindow / ((now - this.windowStart) / 1000D))));
            }
        }
        
        protected virtual bool CanReadMore() {
            throw new System.NotSupportedException();
        }

        protected virtual void StartConnect() {
            throw new System.NotSupportedException();
        }

        protected virtual void ClearHandlerState() {
            throw new System.NotSupportedException();
        }

        public virtual void NotifyReady() {
            throw new System.NotSupportedException();
        }

        public virtual void SendCore(byte[] data, int offset, int count, int flags, bool blocking) {
            throw new System.NotSupportedException();
        }
        
        public virtual void ReportError2(CryptoException error) {
            this.owner.HandleRemoteDisconnect(error);
        }
        
        public virtual void ReportDisconnect(CryptoException error) {
            if ((this.owner != null)) {
                this.owner.FailConnect(error);
            }
        }
        
        public virtual void DeliverFrame(byte[] data, bool complete) {
            this.owner.ReceiveData(data, complete);
        }
        
        public virtual void ReportError(CryptoException error) {
            this.owner.HandleSocketError(error);
        }
        
        public virtual void Activate() {
            this.owner.CheckPendingSsl();
        }
        
        public virtual void OnWouldBlock() {
            this.owner.ClearConnectionPending();
        }
        
        public virtual void SendMessage(int tag, byte[] data) {
            this.owner.ProcessReceived(tag, data);
        }
        
        /// <summary>
        /// Accepts only as many bytes as fit contiguously and returns that number, so the caller
        /// must resend the rest. Example: length 65537, writeEnd 65530, readStart 100, 10 bytes
        /// offered: 7 are taken and writeEnd wraps to 0.
        /// </summary>
        public int WriteFromBuffer(byte[] data, int offset, int count) {
            int written = Math.Min(count, this.GetFreeSpace());
            Array.Copy(((Array)(data)), offset, ((Array)(this.ringBuffer)), this.writeEnd, written);
            this.owner.RecordCommand(1, data, offset, written);
            this.writeEnd = this.AdvanceIndex(this.writeEnd, written);
            this.RequestProcessing();
            return written;
        }
        
        /// <summary>
        /// The tag is stored only after SendCore returns, so SendTagged uses it only after a send
        /// that did not throw.
        /// </summary>
        public void SendWithTag(byte[] data, int offset, int count, int flags, int tag) {
            this.SendCore(data, offset, count, flags, true);
            this.messageTag = tag;
        }
        
        public void SendTagged(byte[] data) {
            this.SendMessage(this.messageTag, data);
        }
        
        public void OnError(CryptoException error) {
        }
        
        public void OnIdle() {
        }

        /// <summary>
        /// pendingCopy makes the next OnDataReceived move handlerBuffer's leftover bytes into the
        /// ring. With close and keepOpen both set, the connection is also marked as remotely
        /// closed.
        /// </summary>
        public void ReleaseHandler(bool close) {
            lock(this.SyncRoot) {
                this.pendingCopy = true;
                this.useDirectBuffer = false;
                if ((this.handler != null)) {
                    this.savedTable = this.handler.GetSslInfoTable();
                    this.handler = null;
                }
                ThreadWaiter.PulseAll(this.SyncRoot);
            }
            if ((close 
                        && this.keepOpen)) {
                this.state = 2;
            }
        }
        
        public void RequestPoll() {
            this.owner.WaitRemaining();
        }
        
        public IConnectionStream GetHandler() {
            return this.handler;
        }
        
        public void SetKeepOpen(bool value) {
            this.keepOpen = value;
        }
        
        public bool IsKeepOpen() {
            return this.keepOpen;
        }

        public void SetSuppressEvents(bool value) {
            this.suppressEvents = value;
        }
        
        public bool IsSuppressEvents() {
            return this.suppressEvents;
        }

        /// <summary>
        /// The handler is stored before StartHandshake because the handshake receives this
        /// connection. Reading straight from the ring is used only if nothing has been received
        /// yet; otherwise the processing flag is cleared and the subclass is told it can continue.
        /// </summary>
        public void AttachHandler(IConnectionStream stream) {
            this.socket.Blocking = true;
            this.handlerBuffer = new byte[20480];
            this.useDirectBuffer = !(this.receivedData);
            this.pendingCopy = false;
            this.handler = stream;
            this.handler.StartHandshake(this);
            if (this.receivedData) {
                this.processing = false;
                this.NotifyReady();
            }
        }
        
        public void SetReceivedData(bool value) {
            this.receivedData = value;
        }
    }
}
