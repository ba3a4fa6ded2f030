/*
 * Keeps flow-control credit for both directions as absolute byte offsets. On the send side,
 * UpdateSendWindow raises the peer's limit, OnBytesSent consumes it, and ShouldSendBlocked reports
 * exhaustion once per limit. On the receive side, OnBytesRead advances consumption, and
 * GetReceiveWindowUpdate issues a new limit once less than a quarter of the window is left. Before
 * issuing it, AutoTuneWindow may double the window size when data is being read quickly relative
 * to the smoothed RTT.
 */
using System;

namespace CloudStorage2 {
    internal partial class FlowControllerBase {
        protected internal long bytesSent;
        protected internal long sendWindow;
        /// <summary>
        /// The sendWindow value at which blocking was last reported, so ShouldSendBlocked does not
        /// repeat for the same limit.
        /// </summary>
        protected internal long blockedOffset;
        protected internal long bytesRead;
        protected internal long pendingWindowUpdate;
        protected internal long receiveWindow;
        protected internal long receiveWindowSize;
        protected internal long maxReceiveWindowSize;
        protected internal long lastTuneTime;
        protected internal long bytesReadAtLastTune;
        protected internal RttStats rttStats;

        public FlowControllerBase(AsyncQuicConnection owner) {
            bytesSent = 0;
            sendWindow = 0;
            blockedOffset = 0;
            bytesRead = 0;
            pendingWindowUpdate = 0;
            receiveWindow = 0;
            receiveWindowSize = 0;
            maxReceiveWindowSize = 0;
            lastTuneTime = 0;
            bytesReadAtLastTune = 0;
            connection = null;
            rttStats = null;
            connection = owner;
            rttStats = connection.GetInboundBuffer();
        }

        public long GetBlockedOffset() {
            return blockedOffset;
        }

        public bool ShouldSendBlocked() {
            // Example: a sendWindow of 1000 fully used returns true and sets blockedOffset to
            // 1000; further calls return false until the window is raised and used up again. While
            // both are still 0 it returns false.
            if (GetAvailableSendWindow() != 0 || sendWindow == blockedOffset) {
                return false;
            } else {
                blockedOffset = sendWindow;
                return true;
            }
        }

        public virtual long GetAvailableSendWindow() {
            if (bytesSent > sendWindow)
                return 0;
            return sendWindow - bytesSent;
        }

        public void UpdateSendWindow(long maxData) {
            // Smaller or equal limits, such as reordered updates, are ignored, so the window only
            // grows.
            if (maxData > sendWindow) {
                sendWindow = maxData;
                LogFlowControl("On update send window");
            }
        }

        public virtual void OnBytesSent(long count) {
            bytesSent += count;
        }

        public virtual void OnBytesRead(long count) {
            // The first read starts the first tuning interval.
            if (bytesRead == 0) {
                RecordTuning(Clock.Now());
            }

            bytesRead += count;
        }

        public virtual long GetReceiveWindowUpdate() {
            if (!ShouldUpdateWindow())
                return 0;
            AutoTuneWindow();
            // Example: with a window size of 1000, bytesRead 800 and an old limit of 1000, the 200
            // bytes left are within 250, so the new limit is 1800.
            receiveWindow = bytesRead + receiveWindowSize;
            return receiveWindow;
        }

        protected internal virtual bool ShouldUpdateWindow() {
            long remainingWindow = receiveWindow - bytesRead;
            return remainingWindow <= receiveWindowSize * 0.25;
        }

        protected internal void AutoTuneWindow() {
            long bytesSinceTune = bytesRead - bytesReadAtLastTune;
            // Tunes only after more than half the current window size has been read since the last
            // tune.
            if (bytesSinceTune <= receiveWindowSize / 2) return;
            int smoothedRtt = rttStats.GetSmoothedRtt();
            if (smoothedRtt == 0)
                return;
            float windowFraction = (float) bytesSinceTune / receiveWindowSize;
            long now = Clock.Now();
            // Doubles the size, capped at maxReceiveWindowSize, when that data arrived in under 4
            // × fraction × smoothed RTT. Example: size 1000, 600 bytes read, RTT 100 gives a limit
            // of 240, so 200 elapsed doubles the size to 2000.
            if (now - lastTuneTime < 4 * windowFraction * smoothedRtt) {
                receiveWindowSize = Math.Min(2 * receiveWindowSize, maxReceiveWindowSize);
            }
            // The interval restarts whether or not the window grew.
            RecordTuning(now);
        }

        protected internal void RecordTuning(long time) {
            lastTuneTime = time;
            bytesReadAtLastTune = bytesRead;
        }

        public void LogFlowControl(string message) {
            if (connection.IsFlowLogEnabled()) {
                connection.LogDebug("[FLOW CONTROL] " + message + ", " + this.ToString());
            }
        }

        public override string ToString() {
            return "BytesSent(" + bytesSent.ToString() + "), SendWindow(" + sendWindow.ToString() + "), BlockedOffset(" + blockedOffset.ToString() + "), BytesRead(" + bytesRead.ToString() + "), ReceiveWindow(" + receiveWindow.ToString() + "), ReceiveWindowSize(" + receiveWindowSize.ToString() + ")";
        }
    }
}
