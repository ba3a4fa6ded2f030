/*
 * Tracks which packet numbers have arrived in each of three packet-number spaces and decides when
 * an ACK frame is due. ReceiveManager picks one AckGenerator per packet from the packet's
 * encryption level. That generator records the number, updates its ACK flags and alarm, and later
 * builds an AckFrame2 when GenerateAck is called. When a sent ACK is itself acknowledged, its
 * ranges are removed from the received set, so later ACKs stop repeating them.
 */
using System;
using System.Text;

namespace CloudStorage2
{
    internal sealed class AckGenerator{
        /// <summary>
        /// Packet numbers received and not yet dropped. Ranges are removed once an ACK carrying
        /// them is acknowledged, or when they don't fit in a frame.
        /// </summary>
        internal RangeSet ReceivedRanges = new RangeSet();
        /// <summary>
        /// Added to the reference time to arm the ACK alarm. With the default of 0, the alarm is
        /// due at the reference time itself.
        /// </summary>
        internal long AckAlarmDelay = 0;
        /// <summary>
        /// Used as the ACK delay exponent: a value of 3 divides the delay in microseconds by 8.
        /// </summary>
        internal int AckFrequency = 3;

        internal long LargestReceivedPacket = 0;
        internal long LargestReceivedTime = 0;
        internal long MinimumPacketNumber = 0;
        /// <summary>
        /// Set only when a new number arrives in a packet with an ack-eliciting frame.
        /// GenerateAckFrame returns null while it is false.
        /// </summary>
        internal bool AckNeeded = false;
        /// <summary>
        /// True when an ACK should go out without waiting for the alarm.
        /// </summary>
        internal bool ShouldSendAck = false;
        internal int PacketsSinceLastAck = 0;
        /// <summary>
        /// Zero means no alarm is armed; otherwise it holds an absolute time from
        /// Clock.MonotonicMilliseconds.
        /// </summary>
        internal long AckAlarmTime = 0;
        /// <summary>
        /// Stays null until the first frame is built. IsImmediateAck and PktNumGapExist compare new
        /// arrivals against it.
        /// </summary>
        internal AckFrame2 LastAckFrame = null;

        ReceiveManager recvManager = null;

        public AckGenerator(ReceiveManager recvMan)
        {
            recvManager = recvMan;
        }

        public void OnPacketReceived(Packet pkt)
        {
            long pktNum = pkt.GetPacketNumber();
            if (pktNum < MinimumPacketNumber)
                return;

            bool imAck = IsImmediateAck(pktNum);
            // The comparison is >=, so a repeat of the largest number also refreshes
            // LargestReceivedTime.
            if (pktNum >= LargestReceivedPacket)
            {
                LargestReceivedPacket = pktNum;
                this.LargestReceivedTime = Clock.MonotonicMilliseconds();
            }

            // Add to the received packet numbers set.
            bool risen = ReceivedRanges.AddPacketNumber(pktNum);

            bool inclOrd = pkt.HasAckElicitingFrame();

            // AckNeeded is raised only when AddPacketNumber reports true and the packet carries an
            // ack-eliciting frame. A packet with only ACK or PADDING frames never makes an ACK due
            // on its own.
            if (risen && inclOrd) {
                AckNeeded = true;
            }
            if (inclOrd)
                UpdateAckState(LargestReceivedTime, imAck);
            return;
        }

        /// <summary>
        /// Called when a peer acknowledges an ACK frame this side sent. The frame's [low, high]
        /// pairs are removed from ReceivedRanges, and the returned list is logged two entries at a
        /// time as pairs.
        /// </summary>
        public void LogAckedRanges(long[] ackRngs) {
            ObjectList2 pktsAck = ReceivedRanges.RemoveRanges(AckSpace.ToAscendingPairs(ackRngs));

            if (recvManager.receiv.IsPacketLogEnabled())
            {
                StringBuilder sbCur = new StringBuilder();
                sbCur.Append("Acked Packets: ");
                for (int i = 0; i < pktsAck.Count; i += 2)
                {
                    sbCur.Append("[" + pktsAck[i] + ", " + pktsAck[i + 1] + "]");
                }
                DoReceive(sbCur.ToString());
            }
        }

        /// <summary>
        /// Before any frame has been built, the first ack-eliciting packet queues an ACK at once.
        /// After that, an already-queued ACK short-circuits everything. Otherwise an out-of-order
        /// packet, a second packet since the last ACK, or a fresh gap queues one. A single packet
        /// only arms the alarm if none is set.
        /// </summary>
        private void UpdateAckState(long now, bool immediateAck)
        {
            if (LastAckFrame == null)
            {
                if (!ShouldSendAck)
                    recvManager.Log("Queueing ACK because the first packet should be acknowledged.");
                ShouldSendAck = true;
                return;
            }

            if (ShouldSendAck)
                return;

            PacketsSinceLastAck++;

            if (immediateAck)
                ShouldSendAck = true;

            if (PacketsSinceLastAck >= 2)
            {
                recvManager.Log("Queueing ACK because we have " + PacketsSinceLastAck + " received after the last ACK");
                ShouldSendAck = true;
            }
            else if (AckAlarmTime == 0)
            {
                AckAlarmTime = now + AckAlarmDelay;
                recvManager.Log("Set ACK Alarm to " + AckAlarmTime);
            }

            if (PktNumGapExist())
                ShouldSendAck = true;

            // A queued ACK makes the alarm redundant, so it is disarmed. GetNextAckTime then
            // ignores this space.
            if (ShouldSendAck)
                AckAlarmTime = 0;
        }

        /// <summary>
        /// With now set, a frame is built only if an ACK is queued or the alarm has expired. For
        /// example, with AckAlarmTime 500 and a clock of 480 it returns null; at 500 or later it
        /// sends. With now false, any pending AckNeeded produces a frame. Building a frame resets
        /// every trigger.
        /// </summary>
        public AckFrame2 GenerateAckFrame(bool now)
        {
            // No packet has been received.
            if (!AckNeeded)
                return null;

            long sendTime = Clock.MonotonicMilliseconds();
            if (now)
            {
                if (!ShouldSendAck && (AckAlarmTime == 0 || AckAlarmTime > sendTime))
                    return null;

                if (!ShouldSendAck && AckAlarmTime != 0)
                    recvManager.Log("Sending ACK because the ACK timer expired");
            }

            AckFrame2 frame = new AckFrame2();
            // The delay is measured from the largest packet's arrival. For example, 16 ms with
            // AckFrequency 3 gives 16*1000/8 = 2000.
            frame.AckDelay = (int)AckFrame2.EncodeAckDelay(sendTime - this.LargestReceivedTime, this.AckFrequency);
            frame.AckRanges = GetPacketNumRanges(frame.AckDelay);

            LastAckFrame = frame;
            AckAlarmTime = 0;
            ShouldSendAck = false;
            AckNeeded = false;
            PacketsSinceLastAck = 0;
            return frame;
        }

        /// <summary>
        /// True for a packet below the largest number of the last ACK that that ACK did not cover.
        /// For example, after an ACK of [5,10], packet 3 returns true and packet 7 returns false.
        /// </summary>
        private bool IsImmediateAck(long packetNumber)
        {
            if (LastAckFrame == null || packetNumber < MinimumPacketNumber)
                return false;

            // Is out-of-order packet?
            return (packetNumber < LastAckFrame.GetLargestAcked()) && !LastAckFrame.ContainsPacket(packetNumber);
        }

        /// <summary>
        /// For example, if the last ACK's largest was 10 and the newest range is [13,13] with
        /// Length() 1, packets 11 and 12 are missing and this returns true.
        /// </summary>
        private bool PktNumGapExist()
        {
            if (LastAckFrame == null)
                return false;
            PacketRange2 head = ReceivedRanges.GetLatestRange();

            return head != null && head.Start > LastAckFrame.GetLargestAcked() + 1 && head.Length() == 1;
        }

        /// <summary>
        /// The list is walked from its last entry so the frame's first pair is the one
        /// AckFrame2.Write treats as the largest range. Each pair is written low then high.
        /// </summary>
        private long[] GetPacketNumRanges(long ackDelay)
        {
            if (ReceivedRanges.IsEmpty())
                return new long[] { };

            ObjectList2 pktNumRngs = ReceivedRanges.ToList();
            long[] numbers = new long[pktNumRngs.Count * 2];
            int index = 0;
            for (int i = pktNumRngs.Count - 1; i >= 0; i--)
            {
                PacketRange2 item = (PacketRange2)pktNumRngs[i];
                numbers[index++] = item.Start; // Low
                numbers[index++] = item.End; // High
            }

            // Calculates the number of ranges that could be fit in 1200 bytes.
            int numOfRanges = AckFrame2.CountRangesThatFit(numbers, ackDelay);
            // CountRangesThatFit counts the first pair, so at least one pair is always kept.
            if (numOfRanges * 2 == numbers.Length)
                return numbers; // All packets numbers would be returned.

            long[] ret = new long[numOfRanges * 2];
            long[] remaining = new long[numbers.Length - 2 * numOfRanges];
            System.Array.Copy(numbers, 0, ret, 0, numOfRanges * 2);
            System.Array.Copy(numbers, numOfRanges * 2, remaining, 0, numbers.Length - numOfRanges * 2);
            // The pairs that don't fit are removed from ReceivedRanges, so they are never reported
            // again.
            ReceivedRanges.RemoveRanges(AckSpace.ToAscendingPairs(remaining));

            // remaining[1] is the high end of the first dropped pair.
            recvManager.Log("The number of Ack ranges are too large, drop the Ack ranges below " + remaining[1]);

            return ret;
        }

        private void DoReceive(string str)
        {
            if (!recvManager.receiv.IsPacketLogEnabled())
                return;
            StringBuilder sb = new StringBuilder();
            if (str.Length > 0)
                sb.Append(str + ", ");
            sb.Append("LargestPacketNum: " + LargestReceivedPacket + ", ");
            sb.Append("LargestPacketRecvTime: " + LargestReceivedTime + ", ");
            sb.Append("Packet Num Ranges: ");
            ObjectList2 ranges = ReceivedRanges.ToList();

            for (int i = 0; i < ranges.Count; i++)
            {
                PacketRange2 range = (PacketRange2)ranges[i];
                sb.Append("[" + range.Start + ", " + range.End + "]");
            }
            sb.Append(",");
            recvManager.Log(sb.ToString());
        }
    }

    /// <summary>
    /// Owns three AckGenerators indexed by encryption level 0, 1 and 2, and is the logging channel
    /// they share.
    /// </summary>
    internal sealed class ReceiveManager
    {
        AckGenerator[] rNumSpc;
        internal AsyncQuicConnection receiv;
        public ReceiveManager(AsyncQuicConnection recv)
        {
            this.rNumSpc = new AckGenerator[3];
            this.receiv = null;
            this.receiv = recv;

            rNumSpc[0] = new AckGenerator(this);
            rNumSpc[1] = new AckGenerator(this);
            rNumSpc[2] = new AckGenerator(this);
        }

        public void OnPacketReceived(Packet pkt)
        {
            // Negative levels are ignored. Any other level is used directly as an index, so it
            // must be 0 to 2.
            if (pkt.GetEncryptionLevel() < 0)
                return;
            rNumSpc[pkt.GetEncryptionLevel()].OnPacketReceived(pkt);

            // After each packet, the TLS handler receives the largest number seen at that level.
            this.receiv.GetTlsHandler().SetPacketNumber(pkt.GetEncryptionLevel(), false, rNumSpc[pkt.GetEncryptionLevel()].LargestReceivedPacket);
        }

        /// <summary>
        /// type is the same 0 to 2 index used in OnPacketReceived.
        /// </summary>
        public AckFrame2 GenerateAck(int type, bool now)
        {
            AckFrame2 frame = null;
            frame = rNumSpc[type].GenerateAckFrame(now);
            return frame;
        }

        /// <summary>
        /// Returns the earliest armed alarm across the three spaces, or 0 if none is armed. For
        /// example, alarms of 0, 150 and 120 give 120.
        /// </summary>
        public long GetNextAckTime()
        {
            long initial = rNumSpc[0].AckAlarmTime;
            long handshake = rNumSpc[1].AckAlarmTime;
            long appdata = rNumSpc[2].AckAlarmTime;

            long next = long.MaxValue;
            if (initial > 0 && initial < next)
                next = initial;
            if (handshake > 0 && handshake < next)
                next = handshake;
            if (appdata > 0 && appdata < next)
                next = appdata;

            return next == long.MaxValue ? 0 : next;
        }

        public void OnAckFrameAcknowledged(int index, AckFrame2 pkt)
        {
            rNumSpc[index].LogAckedRanges(pkt.AckRanges);
        }

        public void Log(string str)
        {
            this.receiv.LogDebug("[Receive Manager] " + str);
        }
    }
}
