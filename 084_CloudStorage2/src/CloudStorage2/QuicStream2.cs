/*
 * Holds one stream's send and receive state. Write copies application bytes into sendBuffer within
 * the credit from GetSendableBytes. GenerateStreamFrame later turns retransmit-queue entries or
 * buffered bytes into stream frames and records them in unackedFrames by offset. OnFrameAcked and
 * OnFrameLost settle those frames, with lost frames going back to retransmitQueue. Incoming frames
 * pass through a reassembler that orders data by offset. The low two bits of the stream ID,
 * together with the connection role, decide which side may write and which fin, reset or
 * stop-sending frames this side may send.
 */
using System;
using System.Collections;

namespace CloudStorage2 {
    internal sealed partial class QuicStream2: BaseStream {
        private long streamId = 0;
        private int streamType = 0;
        private bool writeClosed = false;
        private int lastWriteCount = 0;
        private bool hasActivity = false;
        private bool notifyWhenWritable = false;
        private StreamBuffer sendBuffer = new StreamBuffer();
        private ObjectList2 retransmitQueue = new ObjectList2();
        /// <summary>
        /// Frames sent but not yet acknowledged, keyed by their starting offset.
        /// </summary>
        private Hashtable unackedFrames = new Hashtable();
        /// <summary>
        /// Bytes accepted by Write and not yet acknowledged; GetSendableBytes keeps this under
        /// 1048576.
        /// </summary>
        private int unackedBytes = 0;
        /// <summary>
        /// Offset of the next new byte to frame; it also serves as the final size for fin and
        /// reset.
        /// </summary>
        private long sendOffset = 0;
        private bool stopSendingReceived = false;
        private bool finRequested = false;
        private CryptoReassembler receiveBuffer = new CryptoReassembler();
        private bool readClosed = false;
        private bool peerFinished = false;
        private long errorCode = 0;
        private AsyncQuicConnection connection;
        private StreamFlow flowController;

        public QuicStream2(AsyncQuicConnection owner, long id) {
            // The low two bits of the ID. Under StreamManager's numbering, 0 and 1 are
            // bidirectional and 2 and 3 unidirectional, with even values client-initiated.
            streamType = (int) (id & 3);
            streamId = id;
            this.connection = owner;
            TransportParameters2 peerParams = this.connection.GetTlsHandler().GetPeerTransportParams();
            long initialWindow = peerParams.InitialMaxStreamDataUni;
            if (streamType == 0 || streamType == 1) {
                // For a bidirectional stream this side opened (type 0 as client, type 1 as
                // server), the peer's bidi-remote limit applies; otherwise its bidi-local limit
                // applies. Unidirectional streams use the uni limit.
                initialWindow = (streamType == 0 && (connection.IsClientRole())) || (streamType == 1 && (!connection.IsClientRole())) ? peerParams.InitialMaxStreamDataBidiRemote : peerParams.InitialMaxStreamDataBidiLocal;
            }
            this.flowController = new StreamFlow(owner, streamId, this.connection.GetInitialStreamWindow(), this.connection.GetConnectionWindow(), initialWindow);
        }

        public QuicStream2() {
            flowController = null;
            connection = null;
        }

        public int Write(byte[] buffer, int offset, int count, bool fin) {
            CheckWritable();
            lastWriteCount = (int)Math.Min(count, GetSendableBytes());
            if (lastWriteCount > 0) {
                sendBuffer.WriteBytes(buffer, offset, lastWriteCount);
            }
            unackedBytes += lastWriteCount;
            // A partial write keeps and counts the bytes that fit and then throws code 135, so the
            // caller learns the accepted amount from GetLastWriteCount. Fin is recorded only when
            // the whole write fits. Example: 5000 bytes offered with 3000 sendable buffers 3000
            // and throws.
            if (lastWriteCount < count) {
                // Only a zero timeout requests a writable notification, which OnFrameAcked later
                // delivers.
                this.notifyWhenWritable = ((ITimeoutSettings) connection).GetTimeout() == 0;
                throw new CodecException(135, "Operation would block.");
            }
            hasActivity = true;
            finRequested = fin;
            return lastWriteCount;
        }

        public byte[] ReceiveStreamData(StreamFrame2 frame) {
            hasActivity = true;
            // peerFinished takes the value of GetFrameType on the latest frame received.
            peerFinished = frame.GetFrameType();
            long offset = frame.HasOffset() ? frame.Offset : 0;
            // A result of -1 is logged as a duplicate and 1 as out of order; in every case the
            // currently assembled bytes are returned.
            int result = receiveBuffer.ReceiveCrypto(offset, frame.Data);
            switch (result) {
                case -1:
                    this.connection.LogDebug("Duplicated Stream Frame received: stream id: " + frame.StreamId
                    + ", offset: " + offset
                    + ", expected offset: " + receiveBuffer.GetNextOffset());
                    break;
                case 0:
                    break;
                case 1:
                    this.connection.LogDebug("Out of order Stream Frame received: stream id: " + frame.StreamId
                    + ", offset: " + offset
                    + ", expected offset: " + receiveBuffer.GetNextOffset());
                    break;
            }
            return receiveBuffer.GetAssembled();
        }

        public void HandleStopSending(StopSendingFrame2 frame) {
            // Drops all queued, lost and unacked data; CheckWritable then refuses further writes.
            sendBuffer = new StreamBuffer();
            retransmitQueue.Clear();
            unackedFrames.Clear();
            unackedBytes = 0;
            stopSendingReceived = true;
        }

        public void HandleResetStream(QuicResetStreamFrame frame) {
            receiveBuffer.Reset();
            readClosed = true;
        }

        public void AbortWrite(long code) {
            readClosed = true;
            stopSendingReceived = true;
            // Closing the write side makes GenerateStreamFrame return null, and a non-zero code
            // makes GetPendingControlFrames produce a reset instead of a fin.
            writeClosed = true;
            errorCode = code;
        }

        public StreamFrame2 GenerateStreamFrame(int maxLength) {
            if (IsWriteClosed() || (!HasPendingData())) return null;
            // Clamped to the stream's available send credit.
            if (maxLength > flowController.GetAvailableSendWindow())
                maxLength = (int)flowController.GetAvailableSendWindow();
            StreamFrame2 frame = null;
            if (retransmitQueue.Count > 0) {
                // The first lost frame that fits whole is resent. Frames are not split, so a
                // larger one waits for a bigger maxLength.
                for (int i = 0; i < retransmitQueue.Count; i++) {
                    StreamFrame2 lost = (StreamFrame2) retransmitQueue[i];
                    if (maxLength >= lost.Data.Length) {
                        retransmitQueue.RemoveAt(i);
                        frame = lost;
                        break;
                    }
                }
            }
            if (frame == null && sendBuffer.GetBufferedLength() > 0) {
                byte[] data = sendBuffer.ReadBytes(maxLength);
                // New data starts at sendOffset, which then advances by the data's length.
                frame = new StreamFrame2(streamId, sendOffset, data.Length, data, false);
                sendOffset += data.Length;
            }
            if (frame != null) {
                flowController.OnBytesSent(frame.Data.Length);
                // Credit is consumed and the frame tracked for both resent and new frames.
                NetHelpers.SyncSet(unackedFrames, frame.Offset, frame);
            }
            // Fin goes only on a frame that ends at sendOffset after the buffer has drained, so a
            // resent older frame does not carry it. Example: with sendOffset 1000, a frame at
            // offset 600 of 400 bytes gets fin.
            if (finRequested && sendBuffer.GetBufferedLength() == 0 && frame != null && frame.Offset + frame.Data.Length == sendOffset)
                frame.SetFinished(true);
            return frame;
        }

        public bool HasPendingData() {
            return (sendBuffer.GetBufferedLength() > 0 || retransmitQueue.Count > 0);
        }

        public int GetPendingBytes() {
            int pending = sendBuffer.GetBufferedLength();
            if (retransmitQueue.Count > 0) {
                for (int i = 0; i < retransmitQueue.Count; i++) {
                    StreamFrame2 lost = (StreamFrame2) retransmitQueue[i];
                    pending += lost.Data.Length;
                }
            }
            return pending;
        }

        public ObjectList2 GetPendingControlFrames() {
            ObjectList2 controlFrames = new ObjectList2();
            if (CanSendFinOrReset()) {
                if (errorCode == 0) {
                    // A zero-length fin frame at the final offset when there is no error code;
                    // otherwise a reset carrying errorCode and sendOffset as the final size.
                    controlFrames.Add(new StreamFrame2(streamId, sendOffset, 0, CryptoProviderBase.emptyBytes, true));
                } else {
                    controlFrames.Add(new QuicResetStreamFrame(streamId, errorCode, sendOffset));
                }
            }
            if (CanSendStopSending()) {
                controlFrames.Add(new StopSendingFrame2(streamId, errorCode));
            }
            return controlFrames;
        }

        public void OnFrameAcked(StreamFrame2 frame) {
            unackedFrames.Remove(frame.Offset);
            unackedBytes -= frame.Data.Length;
            if (notifyWhenWritable) {
                notifyWhenWritable = false;
                // Notifies once after a write was refused, then clears the flag.
                connection.OnStreamCreated(streamId);
            }
        }

        public void OnFrameLost(StreamFrame2 frame) {
            unackedFrames.Remove(frame.Offset);
            retransmitQueue.Add(frame);
            // The negative count returns the frame's credit so the resend is not counted twice.
            // unackedBytes keeps the bytes because they are still unacknowledged.
            flowController.OnBytesSent(-1 * frame.Data.Length);
        }

        public StreamFlow GetFlowController() {
            return flowController;
        }

        private bool CanSendFinOrReset() {
            // No separate fin or reset is sent while a fin is still to go out on a data frame.
            if (finRequested && sendBuffer.GetBufferedLength() > 0) return false;
            if (streamType == 0 || streamType == 1) return true;
            // A unidirectional stream can be finished or reset only by the side that writes it:
            // type 2 by the client, type 3 by the server.
            if (streamType == 2) return (connection.IsClientRole());
            if (streamType == 3) return (!connection.IsClientRole());
            return false;
        }

        private bool CanSendStopSending() {
            if (streamType == 0 || streamType == 1) return true;
            // Stop sending belongs to the receiving side of a unidirectional stream, the reverse
            // of CanSendFinOrReset.
            if (streamType == 2) return (!connection.IsClientRole());
            if (streamType == 3) return (connection.IsClientRole());
            return false;
        }

        private void CheckWritable() {
            if (writeClosed) throw new CodecException(1003, "Cannot write to a closed stream");
            if (stopSendingReceived) throw new CodecException(1003, "Cannot write to a stop sending stream");
            switch (streamType) {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    if (!connection.IsClientRole()) throw new CodecException(1003, "Server cannot write to a Client-Initiated Unidirectional Stream");
                    break;
                case 3:
                    if (connection.IsClientRole()) throw new CodecException(1003, "Client cannot write to a Server-Initiated Unidirectional Stream");
                    break;
            }
        }

        public long GetSendableBytes() {
            long streamWindow = flowController.GetAvailableSendWindow();
            int pending = GetPendingBytes();
            // Example: stream credit 10000, connection credit 8000, pending 2000 and unacked
            // 1047576 give min(10000, 8000) − 2000 = 6000. Capping by 1048576 − 1047576 = 1000
            // yields 1000, and negative results become 0.
            int bufferSpace = 1048576 - unackedBytes;
            long sendable = connection.GetAvailableSendCredit();
            sendable = Math.Min(streamWindow, sendable);
            sendable -= pending;
            sendable = Math.Min(sendable, bufferSpace);
            return Math.Max(sendable, 0);
        }

        public long GetStreamId() {
            return streamId;
        }

        public int GetStreamType() {
            return streamType;
        }

        public int GetLastWriteCount() {
            return lastWriteCount;
        }

        public bool IsWriteClosed() {
            return writeClosed;
        }

        public bool IsWritable() {
            if (!connection.IsSendAllowed()) return false;
            return GetSendableBytes() > 0;
        }

        public bool HasActivity() {
            return hasActivity;
        }

        public bool HasUnackedData() {
            return (unackedBytes > 0);
        }

        public bool IsPeerFinished() {
            return peerFinished;
        }
    }
}
