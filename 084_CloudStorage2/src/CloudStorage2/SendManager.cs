/*
 * Tracks sent packets in three packet number spaces, each with its own LossDetector2: 0 for
 * initial, 1 for handshake and 2 for application data. One loss detection timer serves the
 * connection. Sends are recorded through ProcessReceivedPacket and acknowledgements through
 * OnAckReceived. After each change, SetLossDetectionTimer rearms the timer at the earliest
 * per-space loss time, or else at a probe deadline that doubles with PtoCount. On expiry,
 * OnLossDetectionTimeout either passes detected losses to the connection or asks it to probe at a
 * chosen level.
 */
namespace CloudStorage2
{
    internal sealed partial class SendManager
    {
        LossDetector2[] packetNumSpaces;

        public long BytesInFlight;
        public long PendingBytes;
        public long TotalBytesSent;

        /// <summary>
        /// Holds an absolute deadline copied from a loss time or a probe time, and 0 means no timer
        /// is armed.
        /// </summary>
        internal long LossDetectionTimer;
        AsyncQuicConnection quic;
        internal RttStats Rtt;
        /// <summary>
        /// Counts consecutive probe timeouts, and each one doubles the probe duration. It is
        /// cleared by qualifying acknowledgements and by discarding a space.
        /// </summary>
        internal int PtoCount;
        public SendManager(AsyncQuicConnection quic)
        {
            packetNumSpaces = new LossDetector2[3];
            this.BytesInFlight = 0;
            this.PendingBytes = 0;
            this.TotalBytesSent = 0;

            this.quic = quic;
            Rtt = this.quic.GetInboundBuffer();
            this.PtoCount = 0;
            LossDetectionTimer = 0;

            packetNumSpaces[0] = new LossDetector2(this);
            packetNumSpaces[1] = new LossDetector2(this);
            packetNumSpaces[2] = new LossDetector2(this);
        }

        public void ProcessReceivedPacket(Packet pkt)
        {
            // Despite its name, this records an outgoing packet. Packets with no ack-eliciting
            // frame or with a negative encryption level are ignored. The level is used as the
            // space index, so it must be 0 to 2.
            if (!pkt.HasAckElicitingFrame() || pkt.GetEncryptionLevel() < 0)
                return;

            packetNumSpaces[pkt.GetEncryptionLevel()].OnPacketSent(pkt);
            if (pkt.HasRetransmittableFrame())
            {
                SetLossDetectionTimer();
            }
            return;
        }

        public void OnAckReceived(int numSpace, AckFrame2 pkt, long now)
        {
            bool shouldSetTimer = packetNumSpaces[numSpace].OnAckReceived(pkt, now);

            if (!shouldSetTimer)
                return;

            // These steps run only when the space reports a change. The space's LargestAcked then
            // goes to the TLS handler, and PtoCount is cleared only if the connection can already
            // send data.
            quic.GetTlsHandler().SetPacketNumber(numSpace, true, packetNumSpaces[numSpace].LargestAcked);

            if (quic.CanSendData())
                PtoCount = 0;
            SetLossDetectionTimer();
        }

        public SentPacket2 GetSpace(int num)
        {
            // Dequeues an ack-eliciting packet from the given space rather than returning the
            // space itself.
            return packetNumSpaces[num].DequeueAckEliciting();
        }

        public void SetLossDetectionTimer()
        {
            long[] sentTime = GetSentTimeOfEarliestPacket();
            long earliestTime = sentTime[0];
            if (earliestTime != 0)
            {
                // Time threshold loss detection.
                LossDetectionTimer = earliestTime;
                if (quic.IsLossLogEnabled())
                    LogMessage("Update the LossDetectionTimer to " + LossDetectionTimer + "(Time Threshold Loss Detection)");
            }
            else if (!HasAckElicitingInFlight()
                && quic.CanSendData())
            {
                // This branch disarms the timer. It also keeps the final branch from reaching
                // GetPTOTimeAndSpace, which throws when nothing is in flight and data can be sent.
                LossDetectionTimer = 0;
            }
            else
            {  
                // Reached while packets are in flight, or when nothing is in flight but data
                // cannot be sent yet. In the second case the probe deadline is measured from now.
                long[] ptoTime= GetPTOTimeAndSpace();

                // PTO timer.
                LossDetectionTimer = ptoTime[0];
                if (quic.IsLossLogEnabled())
                    LogMessage("Update the LossDetectionTimer to " + LossDetectionTimer + "(PTO count(" + PtoCount + "))");
            }
        }

        public void OnLossDetectionTimeout()
        {
            long[] earliestLossTimeArray = GetSentTimeOfEarliestPacket();
            long earliestLossTime = earliestLossTimeArray[0];
            int pktNumSpace = (int)earliestLossTimeArray[1];
            // An expired loss time takes priority: losses are declared in that space, and the
            // method returns without counting a probe timeout.
            if (earliestLossTime != 0)
            {
                ObjectList2 lostPkts = packetNumSpaces[pktNumSpace].DetectLostPackets();
                // An armed loss time must yield at least one lost packet, so an empty list is
                // treated as an internal error.
                if (lostPkts.Count == 0)
                    throw new CodecException("BUG: lossPackets.size() == 0");
                quic.HandleLostPackets(lostPkts);
                if (quic.IsLossLogEnabled())
                    LogMessage("Packets lost detected, Reason: Time threshold exceed.");
                SetLossDetectionTimer();
                return;
            }

            if (!HasAckElicitingInFlight())
            {
                if (quic.CanSendData())
                    throw new CodecException("BUG: peerCompletedAddressValidation");
                // With nothing in flight before data can be sent, probes go to level 1 once
                // handshake keys exist in either direction, and to level 0 otherwise.
                if (initialPacketAckLost())
                    quic.SetPtoLevel(1, false);
                else
                    quic.SetPtoLevel(0, false);
            }
            else
            {
                if (quic.IsLossLogEnabled())
                    LogMessage("PTO timeout, Try to send one/two more packets");
                long[] timeout = GetPTOTimeAndSpace();
                quic.SetPtoLevel((int)timeout[1], true);
            }
            // Incremented before rearming, so the next probe deadline is twice as long.
            PtoCount++;
            SetLossDetectionTimer();
        }

        public ObjectList2 DiscardSpace(int index)
        {
            if (index == 2)
                throw new CodecException("BUG: discard APP Packet Number Space");

            LossDetector2 pkt = packetNumSpaces[index];
            // The queue is copied to a list before it is replaced, so the caller gets every packet
            // the discarded space was still tracking.
            ObjectList2 clearedPkts = pkt.SentPackets.ToList();

            pkt.SentPackets = new OrderedNodeQueue();
            pkt.LastAckElicitingTime = 0;
            pkt.LossTime3 = 0;

            PtoCount = 0;
            SetLossDetectionTimer();

            return clearedPkts;
        }

        private long[] GetSentTimeOfEarliestPacket()
        {
            int numSpace = 0;
            long sentTime = packetNumSpaces[0].LossTime3;


            // Picks the smallest nonzero LossTime3, with earlier spaces winning ties. For times
            // {0, 500, 300} it moves to space 1 (500), then to space 2 (300), and returns {300,
            // 2}. If all three are zero it returns {0, 2}.
            if (sentTime == 0 ||
                (packetNumSpaces[1].LossTime3 != 0 && packetNumSpaces[1].LossTime3 < sentTime))
            {

                numSpace = 1;
                sentTime = packetNumSpaces[1].LossTime3;
            }

            if (sentTime == 0 ||
                (packetNumSpaces[2].LossTime3 != 0 && packetNumSpaces[2].LossTime3 < sentTime))
            {
                numSpace = 2;
                sentTime = packetNumSpaces[2].LossTime3;
            }
            return new long[2] { sentTime, numSpace };
        }

        private long[] GetPTOTimeAndSpace()
        {
            LossDetector2 initial = packetNumSpaces[0];
            LossDetector2 handShake = packetNumSpaces[1];
            LossDetector2 appData = packetNumSpaces[2];

            // Example: a probe timeout of 100 with PtoCount 2 gives 100 * 4 = 400.
            long duration = Rtt.GetProbeTimeout(0) * (1 << PtoCount);
            if (!HasAckElicitingInFlight())
            {
                if (quic.CanSendData())
                    throw new CodecException("BUG: peerCompletedAddressValidation");
                else
                {
                    if(initialPacketAckLost())
                    {
                        return new long[2] { Clock.MonotonicMilliseconds() + duration, 1 };
                    }
                    else{
                        return new long[2] { Clock.MonotonicMilliseconds() + duration, 0 };
                    }
                }
            }
            else
            {
                long ptoTime = 0;
                int spaceNum = 0;

                // Each space's deadline is its last ack-eliciting send time plus duration, and the
                // earliest positive deadline wins.
                if (initial.HasUnackedPackets())
                {
                    long t1 = initial.LastAckElicitingTime + duration;
                    if (ptoTime == 0 || (t1 > 0 && t1 < ptoTime))
                    {
                        ptoTime = t1;
                        spaceNum = 0;
                    }
                }
                if (handShake.HasUnackedPackets())
                {
                    long t2 = handShake.LastAckElicitingTime + duration;
                    if (ptoTime == 0 || (t2 > 0 && t2 < ptoTime))
                    {
                        ptoTime = t2;
                        spaceNum = 1;
                    }
                }

                // Application data competes only after the handshake is done, and its deadline
                // adds the peer's L scaled by the same backoff. If no space qualifies, {0, 0} is
                // returned.
                if (quic.IsHandshakeDone() &&
                    appData.HasUnackedPackets())
                {
                    long t3 = appData.LastAckElicitingTime
                            + duration
                            + quic.GetPeerTransportParams().L * (1 << PtoCount);
                    if (ptoTime == 0 || (t3 > 0 && t3 < ptoTime))
                    {
                        ptoTime = t3;
                        spaceNum = 2;
                    }
                }
                return new long[2] { ptoTime, spaceNum };
            }
        }

        private bool initialPacketAckLost()
        {
            // Returns true as soon as either handshake key is present.
            return (quic.GetTlsHandler().HandshakeClientKeys() != null || quic.GetTlsHandler().HandshakeServerKeys() != null);
        }

        public bool HasAckElicitingInFlight()
        {
            return packetNumSpaces[0].HasUnackedPackets()
                    || packetNumSpaces[1].HasUnackedPackets()
                    || packetNumSpaces[2].HasUnackedPackets();
        }
        public ObjectList2 GetSentPacketsFrom(long streamId) {
            // Searches only the application data space and removes the matching packets from it.
            return packetNumSpaces[2].RemoveStreamPackets(streamId);
        }

        public void LogMessage(string str)
        {
            quic.LogDebug("[Send Manager] " + str);
        }
    }
}
