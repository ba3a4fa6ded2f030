/*
 * Tracks bytes in flight and a congestion window for one connection, growing the window on
 * acknowledgements and shrinking it on loss. OnPacketSent adds to bytesInFlight, and acks, losses
 * and discards subtract the sizes of in-flight packets. Acks and losses then move the window
 * through slow start, congestion avoidance and recovery. A recovery period starts at
 * recoveryStartTime, and a packet sent at or before that time neither grows the window nor causes
 * a second reduction. Loss handling also checks for persistent congestion, using RTT statistics
 * obtained from the owning connection, and can drop the window to its minimum.
 */
using System;

namespace CloudStorage2 {
    internal sealed partial class CongestionController2 {
        /// <summary>
        /// All window sizes derive from this value: the initial window is 10 × 1200 = 12000 bytes,
        /// the minimum is 2 × 1200 = 2400, and congestion avoidance adds 1200 per step.
        /// </summary>
        private int maxDatagramSize = 1200;
        private long bytesInFlight = 0;
        private long congestionWindow = 0;
        private long recoveryStartTime = 0;
        /// <summary>
        /// Starts at long.MaxValue, so the controller stays in slow start until the first
        /// congestion event halves the window.
        /// </summary>
        private long slowStartThreshold = long.MaxValue;
        /// <summary>
        /// Holds acked bytes between congestion-avoidance increments, carrying any excess over to
        /// the next step.
        /// </summary>
        private long bytesAcked = 0;
        private RttStats rttStats;
        private string state = "Slow Start";
        private AsyncQuicConnection connection;

        public CongestionController2(AsyncQuicConnection owner) {
            connection = null;
            rttStats = null;
            connection = owner;
            rttStats = connection.GetInboundBuffer();
            congestionWindow = GetInitialWindow();
        }

        public long GetAvailableWindow() {
            // The result is not clamped. After a reduction below the bytes already in flight it is
            // negative: a window of 12000 with 15000 in flight gives -3000.
            return congestionWindow - bytesInFlight;
        }

        public void OnPacketSent(int size) {
            // Logs whenever a packet is sent while nothing is in flight, not only on the first
            // send.
            if (bytesInFlight == 0) {
                LogCongestionEvent("on congestion controller initialized");
            }
            bytesInFlight += size;
        }

        public void OnPacketsAcked(ObjectList2 packets) {
            for (int i = 0; i < packets.Count; i++) {
                OnPacketAcked((SentPacket2) packets[i]);
            }
        }

        public void OnPacketAcked(SentPacket2 packet) {
            if (!packet.InFlight) return;
            bytesInFlight -= packet.Size;
            // When the connection reports SupportsConnectionMigration, acks still release
            // in-flight bytes but never change the window.
            if (connection.SupportsConnectionMigration()) {
                return;
            }
            if (InRecovery(packet.SendTime)) {
                return;
            }
            if (congestionWindow < slowStartThreshold) {
                state = "Slow Start";
                // Each acked byte grows the window, so a full window of acks roughly doubles it.
                congestionWindow += packet.Size;
            } else {
                state = "Congestion Avoidance";
                bytesAcked += packet.Size;
                // Example: with a window of 24000, once 24000 bytes are acked the window becomes
                // 25200 and any excess stays in bytesAcked. Growth is therefore about one datagram
                // per window's worth of acks.
                if (bytesAcked >= congestionWindow) {
                    bytesAcked = bytesAcked - congestionWindow;
                    congestionWindow += maxDatagramSize;
                }
            }
            LogCongestionEvent("On packet acked");
        }

        public void OnCongestionEvent(long sendTime) {
            // A loss of a packet sent before the current recovery began causes no further
            // reduction.
            if (InRecovery(sendTime)) return;
            state = "Recovery";
            recoveryStartTime = Clock.Now();
            slowStartThreshold = congestionWindow / 2;
            // Example: a window of 24000 gives a threshold and window of 12000. A window of 3000
            // gives a threshold of 1500, but the window is held at the 2400 minimum.
            congestionWindow = Math.Max(slowStartThreshold, GetMinimumWindow());
            connection.OnTimerTick();
            LogCongestionEvent("on congestion event");
        }

        public void OnPacketsLost(ObjectList2 packets) {
            long latestSendTime = 0;
            for (int i = 0; i < packets.Count; i++) {
                SentPacket2 packet = (SentPacket2) packets[i];
                if (packet.InFlight) {
                    bytesInFlight -= packet.Size;
                    latestSendTime = Math.Max(latestSendTime, packet.SendTime);
                }
            }
            // A send time of 0 is treated as no in-flight loss.
            if (latestSendTime != 0) {
                OnCongestionEvent(latestSendTime);
            }
            if (rttStats.GetFirstSampleTime() == 0) {
                return;
            }
            // Only packets sent after the first RTT sample can count toward persistent congestion.
            ObjectList2 lostAfterFirstSample = new ObjectList2();
            for (int i = 0; i < packets.Count; i++) {
                SentPacket2 packet = (SentPacket2) packets[i];
                if (packet.SendTime > rttStats.GetFirstSampleTime()) {
                    lostAfterFirstSample.Add(packet);
                }
            }
            if (IsPersistentCongestion(lostAfterFirstSample)) {
                congestionWindow = GetMinimumWindow();
                // Resetting to 0 ends the recovery period, so later acks can grow the window
                // again; slowStartThreshold keeps its halved value.
                recoveryStartTime = 0;
                state = "Slow Start";
                LogCongestionEvent("on packet lost (Persistent congestion is detected)");
            }
        }

        /// <summary>
        /// Takes packets out of flight without treating them as lost, so the window is unchanged.
        /// </summary>
        public void OnPacketsDiscarded(ObjectList2 packets) {
            for (int i = 0; i < packets.Count; i++) {
                SentPacket2 packet = (SentPacket2) packets[i];
                if (packet.InFlight) {
                    bytesInFlight -= packet.Size;
                }
            }
        }

        private bool InRecovery(long sendTime) {
            return sendTime <= recoveryStartTime;
        }

        /// <summary>
        /// Walks backward from the last packet and requires each pair to have consecutive packet
        /// numbers, summing their send-time gaps; the first break in numbering returns false. It
        /// assumes the list is in ascending packet-number order. Example: with a duration of 675
        /// and packets 7, 8, 9 sent at 0, 400, 800, the pair 9−8 adds 400, then 8−7 brings the
        /// total to 800 &gt; 675, so the result is true.
        /// </summary>
        private bool IsPersistentCongestion(ObjectList2 lostPackets) {
            if (rttStats.GetFirstSampleTime() == 0) return false;
            if (lostPackets.Count < 2) return false;
            long duration = GetPersistentCongestionDuration();
            long lostPeriod = 0;
            SentPacket2 later = (SentPacket2) lostPackets[lostPackets.Count - 1];
            for (int i = lostPackets.Count - 2; i >= 0; i--) {
                SentPacket2 earlier = (SentPacket2) lostPackets[i];
                if (later.PacketNumber == earlier.PacketNumber + 1) {
                    lostPeriod += later.SendTime - earlier.SendTime;
                    if (lostPeriod > duration) return true;
                } else {
                    return false;
                }
                later = earlier;
            }
            return false;
        }

        private int GetInitialWindow() {
            return 10 * maxDatagramSize;
        }

        private int GetMinimumWindow() {
            return 2 * maxDatagramSize;
        }

        private long GetPersistentCongestionDuration() {
            // Three probe timeouts, in the same time units as Clock.Now and the RTT values.
            return rttStats.GetProbeTimeout(connection.GetPeerTransportParams().MaxAckDelay) * 3;
        }

        public void LogCongestionEvent(string message) {
            if (connection.IsCongestionLogEnabled()) {
                connection.LogDebug("[CONGESTION CONTROL] " + message + ", " + this.ToString());
            }
        }

        public override string ToString() {
            return "State(" + state + "), BytesInFlight(" + bytesInFlight.ToString() + "), CongestionWindow(" + congestionWindow.ToString() + "), SlowStartThresh(" + slowStartThreshold.ToString() + "), CongestionRecoveryStartTime(" + recoveryStartTime.ToString() + ")";
        }
    }
}
