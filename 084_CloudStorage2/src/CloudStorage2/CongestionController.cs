/*
 * Limits how many bytes may be outstanding by keeping a congestion window and a bytes-in-flight
 * count. The connection reports sends, acknowledgements, losses and discards; acks, losses and
 * discards subtract only retransmittable packets. Acks grow the window by whole packet sizes below
 * slowStartThreshold, and by one datagram per window of acked bytes above it. A loss halves the
 * window and opens a recovery period whose packets no longer grow it. A long run of consecutive
 * lost packets drops the window to its minimum.
 */
namespace CloudStorage2
{
	internal sealed partial class CongestionController
   {
		/// <summary>
		/// Also the unit for the initial window (10 × 1200 = 12000), the minimum window (2 × 1200 =
		/// 2400) and growth above slowStartThreshold.
		/// </summary>
		private int  maxDatagramSize         =          1200;
		private long bytesInFlight         =             0;
		private long congestionWindow       =             0;
		/// <summary>
		/// Packets sent at or before this time belong to the current recovery period. It is zero
		/// before any congestion event and after persistent congestion.
		/// </summary>
		private long recoveryStartTime        =             0;
        private long slowStartThreshold =        long.MaxValue;
        private long bytesAcked         =             0;
		private RttEstimator rtt      =          null;
		private string  state              =          "Slow Start";
		private QuicConnection quicConnection;

      public CongestionController(QuicConnection connection)
      {
         quicConnection = connection;
         rtt = quicConnection.RoundTripEstimator();
         congestionWindow  = GetInitialWindow();
      }

      public long GetAvailableCongestionWindow()
      {
         // Goes negative when a congestion event shrinks the window below the bytes already in
         // flight.
         return congestionWindow - bytesInFlight;
      }

      public void OnPacketSent(int bytes)
      {
         // Logs each time a send starts with nothing in flight, not only the first time.
         if (bytesInFlight == 0)
         {
            LogCongestion("on congestion controller initialized");
         }
         bytesInFlight += bytes;
      }

      public void OnPacketsAcked(ObjectList packets)
      {
         for (int i = 0; i < packets.Count; i++)
         {
            this.OnPacketAcked( (SentPacket) packets[i] );
         }
      }

      public void OnPacketAcked(SentPacket packet)
      {
         if (!packet.Retransmittable)
         {
            return;
         }

         // Removed from flight before the early returns, so zero-RTT and recovery stop only window
         // growth, not the accounting.
         bytesInFlight -= packet.PacketSize;

         if (quicConnection.ZeroRttAccepted())
         {
            return;
         }

         if (IsInRecovery(packet.SendTime))
         {
            return;
         }

         // Example: a 12000-byte window grows to 13200 after a 1200-byte packet is acked.
         if (congestionWindow < slowStartThreshold)
         {
            state  = "Slow Start";
            congestionWindow  += packet.PacketSize;
         }
         else
         {
            state        = "Congestion Avoidance";
            bytesAcked  += packet.PacketSize;
            // Example: with a 24000-byte window and 1200-byte packets, the twentieth ack brings
            // bytesAcked to 24000. It then resets to 0 and the window grows to 25200.
            if (!(bytesAcked < congestionWindow))
            {
               bytesAcked  -= congestionWindow;
               congestionWindow  += maxDatagramSize;
            }
         }

         LogCongestion("On packet acked");
      }

      public void OnCongestionEvent(long sentTime)
      {
         // Losing a packet sent before the current recovery began does not cut the window again,
         // so one burst of losses halves it once.
         if (IsInRecovery(sentTime))
         {
            return;
         }

         state         = "Recovery";
         recoveryStartTime        = ArrayHelper.NowMillis();
         // Example: a 12000-byte window becomes threshold 6000 and window 6000. A 4000-byte window
         // becomes threshold 2000 but window 2400, the minimum.
         slowStartThreshold        = congestionWindow/2;
         congestionWindow        = System.Math.Max(slowStartThreshold, GetMinimumWindow());

         quicConnection.RefreshState();

         LogCongestion("on congestion event");
      }

      public void OnPacketsLost(ObjectList packets)
      {
         long largestLostSendTime = 0;

         for (int i = 0; i < packets.Count; i++)
         {
            SentPacket packet = (SentPacket) packets[i];
            if (packet.Retransmittable)
            {
               bytesInFlight -= packet.PacketSize;

               // The newest send time among the lost packets decides whether this loss opens a new
               // recovery period.
               largestLostSendTime = System.Math.Max(largestLostSendTime, packet.SendTime);
            }
         }

         if (largestLostSendTime != 0)
         {
            OnCongestionEvent(largestLostSendTime);
         }

         // Without an RTT sample, persistent congestion is not judged.
         if (rtt.GetSampleTime() == 0)
         {
            return;
         }

         ObjectList lostAfterSample = new ObjectList();

         for (int i = 0; i < packets.Count; i++)
         {
            SentPacket packet = (SentPacket) packets[i];

            // Only packets sent after the first RTT sample count toward persistent congestion,
            // kept in their incoming order.
            if (packet.SendTime > rtt.GetSampleTime())
            {
               lostAfterSample.Add( packet );
            }
         }

         if (IsPersistentCongestion(lostAfterSample))
         {
            congestionWindow        = GetMinimumWindow();
            recoveryStartTime        = 0;
            state        = "Slow Start";

            LogCongestion("on packet lost (Persistent congestion is detected)");
         }
      }

      public void OnPacketsDiscarded(ObjectList packets)
		{
			for (int i = 0; i < packets.Count; i++)
			{
				SentPacket packet = (SentPacket) packets[i];

				if (packet.Retransmittable)
            {
               bytesInFlight -= packet.PacketSize;
            }
			}
		}

      private bool IsInRecovery(long sentTime)
      {
         return sentTime <= recoveryStartTime;
      }

      /// <summary>
      /// Walks back from the last packet while packet numbers stay consecutive, summing send-time
      /// gaps, so the list must be in packet-number order. Any break returns false. Example:
      /// threshold 3000 and consecutive packets sent at 0, 1000, 2500 and 4000 sum to 1500, then
      /// 3000, then 4000, which exceeds 3000.
      /// </summary>
      private bool IsPersistentCongestion(ObjectList packets)
      {
         if (rtt.GetSampleTime() == 0)
         {
            return false;
         }
         if (packets.Count < 2)
         {
            return false;
         }

         long threshold = GetPersistentCongestionDuration();
         long duration = 0;
         SentPacket later = (SentPacket) packets[packets.Count-1];
         for (int i = packets.Count - 2; !(i < 0); i--)
         {
            SentPacket earlier = (SentPacket) packets[i];

            if (later.PacketNumber == earlier.PacketNumber+1)
            {
               duration += later.SendTime - earlier.SendTime;
               if (duration > threshold)
               return true;
            }
            else
            {
               return false;
            }
            later = earlier;
         }
         return false;
      }

      private int GetInitialWindow()
      {
         return 10 * maxDatagramSize;
      }

      private int GetMinimumWindow()
      {
         return 2 * maxDatagramSize;
      }

      private long GetPersistentCongestionDuration()
      {
         // Three probe timeouts that include the peer's MaxAckDelay.
         return rtt.GetPtoDuration( quicConnection.PeerParameters().MaxAckDelay ) * 3;
      }

      public void LogCongestion(string message)
      {
         // Logs only when IsUseCustomAWTEventQueue returns true.
         if (quicConnection.IsUseCustomAWTEventQueue())
         {
            quicConnection.DebugLog("[CONGESTION CONTROL] " + message + ", " + ToString() );
         }
      }

      public override string ToString()
      {
         return "State("+state+"), BytesInFlight("+bytesInFlight+"), CongestionWindow("+congestionWindow+"), SlowStartThresh("+slowStartThreshold+"), CongestionRecoveryStartTime("+recoveryStartTime+")";
      }
   } // CongestionController
}
