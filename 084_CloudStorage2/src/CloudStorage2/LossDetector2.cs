/*
 * Tracks sent packets until they are acknowledged or declared lost, and passes RTT samples, loss
 * reports and acknowledgements back to the SendManager. OnPacketSent records each packet in
 * SentPackets. OnAckReceived matches an ACK's ranges against that queue, takes an RTT sample, runs
 * DetectLostPackets and only then hands the acknowledged packets on. A packet is lost when it is
 * older than an RTT-based time threshold or three or more numbers below LargestAcked. Packets that
 * survive set LossTime3 to the earliest time one of them would cross the time threshold.
 */
using System;

namespace CloudStorage2
{
	internal sealed class LossDetector2
	{
		public LossDetector2(SendManager manager)
		{
			this.sendManager = manager;
		}

		/// <summary>
		/// The packet is queued in every case, but only in-flight packets update
		/// LastAckElicitingTime and the congestion window.
		/// </summary>
		public void OnPacketSent(Packet packet)
		{
			long num = packet.GetPacketNumber();
			SentPacket2 sent = new SentPacket2(packet, Clock.MonotonicMilliseconds());
			this.SentPackets.InsertOrdered(num, sent);
			if (num > this.LargestSent)
			{
				this.LargestSent = num;
			}
			if (sent.InFlight)
			{
				if (sent.AckEliciting)
				{
					this.LastAckElicitingTime = sent.SendTime;
				}
				this.sendManager.hul.UpdateCongestionWindow(sent);
			}
		}

		public bool OnAckReceived(AckFrame2 ack, long receiveTime)
		{
			long largest = ack.GetLargestAcked();
			if (largest > this.LargestAcked)
			{
				this.LargestAcked = largest;
			}
			ObjectList2 acked = this.GetAckedPackets(ack);
			if (acked.Count == 0)
			{
				return false;
			}
			SentPacket2 last = (SentPacket2)acked[acked.Count - 1];
			// A sample is taken only when the highest packet acknowledged here is the ACK's
			// largest number and at least one acknowledged packet was ack-eliciting.
			if (last.PacketNumber == ack.GetLargestAcked() && this.ContainsAckEliciting(acked))
			{
				int ackDelay = 0;
				// The peer's encoded delay is decoded and capped at its MaxAckDelay only for
				// ShortHeaderPacket2 packets; otherwise zero is passed.
				if (last.IsProbe())
				{
					long decodedDelay = AckFrame2.DecodeAckDelay(ack.AckDelay, this.sendManager.hul.GetStreamCountLimit());
					ackDelay = (int)Math.Min(decodedDelay, (long)this.sendManager.hul.GetPeerTransportParams().MaxAckDelay);
				}
				this.sendManager.Rtt.UpdateRtt((int)(receiveTime - last.SendTime), ackDelay);
				if (this.sendManager.hul.IsRttLogEnabled())
				{
					this.sendManager.hul.LogDebug(this.sendManager.Rtt.ToString());
				}
			}
			// Loss detection runs after LargestAcked has been raised, so the packet threshold
			// counts from this ACK.
			ObjectList2 lost = this.DetectLostPackets();
			if (lost.Count > 0)
			{
				this.sendManager.hul.HandleLostPackets(lost);
			}
			this.sendManager.hul.ProcessAckPackets(acked);
			this.LogPackets("On receive ACK", acked, lost);
			return acked.Count > 0;
		}

		/// <summary>
		/// Removes and returns the first ack-eliciting packet from the head, skipping other packets
		/// without removing them; returns null when there is none.
		/// </summary>
		public SentPacket2 DequeueAckEliciting()
		{
			DoublyLinkedList.ListNode node = this.SentPackets.GetHead();
			while (node != null)
			{
				SentPacket2 sent = (SentPacket2)node.value;
				if (!sent.AckEliciting)
				{
					node = node.next;
				}
				else
				{
					this.SentPackets.RemoveNode(node);
					return sent;
				}
			}
			return null;
		}

		/// <summary>
		/// AckRanges holds start and end pairs, read from the last pair backward while the queue is
		/// walked from its head, so the pair at the end must cover the lowest numbers. Example:
		/// with packets 1 to 6 sent and ranges [5,6,1,2], packets 1 and 2 are acknowledged, 3 and 4
		/// are skipped, then 5 and 6 are taken. The returned list is a reused field that is cleared
		/// on every call.
		/// </summary>
		public ObjectList2 GetAckedPackets(AckFrame2 ack)
		{
			this.ackedPackets.Clear();
			DoublyLinkedList.ListNode node = this.SentPackets.GetHead();
			if (node == null)
			{
				return this.ackedPackets;
			}
			SentPacket2 sent = (SentPacket2)node.value;
			int num = ack.AckRanges.Length - 2;
			while (node != null && num >= 0)
			{
				long rangeStart = ack.AckRanges[num];
				long rangeEnd = ack.AckRanges[num + 1];
				if (sent.PacketNumber <= rangeEnd && sent.PacketNumber >= rangeStart)
				{
					DoublyLinkedList.ListNode first = node;
					DoublyLinkedList.ListNode lastNode = node;
					while (node != null && sent.PacketNumber <= rangeEnd)
					{
						this.ackedPackets.Add(sent);
						lastNode = node;
						node = node.next;
						if (node != null)
						{
							sent = (SentPacket2)node.value;
						}
					}
					this.SentPackets.ReplaceNode(first, lastNode);
					num -= 2;
				}
				else
				{
					// A packet above this range means the range is used up, so the next pair is
					// taken; a packet below it is skipped forward.
					if (sent.PacketNumber > rangeEnd)
					{
						num -= 2;
					}
					else
					{
						while (node != null && sent.PacketNumber < rangeStart)
						{
							node = node.next;
							if (node != null)
							{
								sent = (SentPacket2)node.value;
							}
						}
					}
				}
			}
			return this.ackedPackets;
		}

		public ObjectList2 DetectLostPackets()
		{
			this.lostPackets.Clear();
			this.LossTime3 = 0L;
			// Example: latest RTT 80 and smoothed RTT 60 give 1.125 × 80 = 90 ms, so at time 1000
			// any packet sent at or before 910 is lost. The floor of 1 keeps a zero RTT from
			// declaring just-sent packets lost.
			long num = (long)(LossDetector2.TimeThreshold * Math.Max(this.sendManager.Rtt.GetLatestRtt(), this.sendManager.Rtt.GetSmoothedRtt()));
			num = Math.Max(num, 1L);
			long num2 = Clock.MonotonicMilliseconds() - num;
			DoublyLinkedList.ListNode node = this.SentPackets.GetHead();
			while (node != null)
			{
				DoublyLinkedList.ListNode current = node;
				SentPacket2 sent = (SentPacket2)current.value;
				node = node.next;
				// The walk stops at the first packet above LargestAcked; while LargestAcked is -1,
				// no packet with a non-negative number is judged.
				if (sent.PacketNumber > this.LargestAcked)
				{
					break;
				}
				// A packet is lost when its send time reached the cutoff or when at least three
				// higher numbers have been acknowledged; for example, LargestAcked 7 declares
				// packet 4 lost but not packet 5.
				if (sent.SendTime <= num2 || this.LargestAcked >= sent.PacketNumber + 3L)
				{
					this.SentPackets.RemoveNode(current);
					this.lostPackets.Add(sent);
					if (sent.SendTime <= num2)
					{
						if (this.sendManager.hul.IsLossLogEnabled())
						{
							this.sendManager.LogMessage("Packet lost detected: PktNum(" + sent.PacketNumber.ToString() + "), Reason: Time threshold exceed. SendTime(" + sent.SendTime.ToString() + "), LossTime(" + num2.ToString() + ")");
						}
					}
					else
					{
						if (this.sendManager.hul.IsLossLogEnabled())
						{
							this.sendManager.LogMessage("Packet lost detected: PktNum(" + sent.PacketNumber.ToString() + "), Reason: Packet threshold exceed. CurrentAckedPacketNum(" + this.LargestAcked.ToString() + ")");
						}
					}
				}
				else
				{
					// Surviving packets record when they would cross the time threshold, so
					// LossTime3 ends as the earliest such time, or 0 when none survive.
					if (this.LossTime3 == 0L)
					{
						this.LossTime3 = sent.SendTime + num;
					}
					else
					{
						this.LossTime3 = Math.Min(this.LossTime3, sent.SendTime + num);
					}
				}
			}
			return this.lostPackets;
		}

		public bool HasUnackedPackets()
		{
			return this.SentPackets.GetHead() != null;
		}

		/// <summary>
		/// Removes every queued packet that carries a StreamFrame2 for the given stream; next is
		/// read before removal so the walk can continue.
		/// </summary>
		public ObjectList2 RemoveStreamPackets(long streamId)
		{
			ObjectList2 removed = new ObjectList2();
			DoublyLinkedList.ListNode node = this.SentPackets.GetHead();
			while (node != null)
			{
				DoublyLinkedList.ListNode current = node;
				node = node.next;
				SentPacket2 sent = (SentPacket2)current.value;
				ObjectList2 frames = sent.GetPacket().GetFrames();
				for (int i = 0; i < frames.Count; i++)
				{
					Frame frame = (Frame)frames[i];
					if (frame is StreamFrame2)
					{
						StreamFrame2 streamFrame = (StreamFrame2)frame;
						if (streamFrame.StreamId == streamId)
						{
							removed.Add(sent);
							this.SentPackets.RemoveNode(current);
							break;
						}
					}
				}
			}
			return removed;
		}

		private bool ContainsAckEliciting(ObjectList2 packets)
		{
			for (int i = 0; i < packets.Count; i++)
			{
				SentPacket2 sent = (SentPacket2)packets[i];
				if (sent.AckEliciting)
				{
					return true;
				}
			}
			return false;
		}

		private void LogPackets(string title, ObjectList2 acked, ObjectList2 lost)
		{
			if (!this.sendManager.hul.IsLossLogEnabled())
			{
				return;
			}
			string text = title;
			text = text + ", Acked Packets: [" + this.FormatPacketNumbers(acked) + "]";
			text = text + ", Loss Packets: [" + this.FormatPacketNumbers(lost) + "]";
			text = text + ", UnAcked Packets: [" + this.FormatPacketNumbers(this.SentPackets.ToList()) + "]";
			this.sendManager.LogMessage(text);
		}

		private string FormatPacketNumbers(ObjectList2 packets)
		{
			if (packets == null || packets.Count == 0)
			{
				return "EMPTY";
			}
			string text = "";
			for (int i = 0; i < packets.Count; i++)
			{
				SentPacket2 sent = (SentPacket2)packets[i];
				if (i > 0)
				{
					text += ",";
				}
				text += sent.PacketNumber.ToString();
			}
			return text;
		}

		/// <summary>
		/// Static, so changing it affects every instance.
		/// </summary>
		public static double TimeThreshold = 1.125;

		internal OrderedNodeQueue SentPackets = new OrderedNodeQueue();

		internal long LargestAcked = -1L;

		internal long LargestSent = -1L;

		internal long LossTime3 = 0L;

		internal long LastAckElicitingTime = 0L;

		private SendManager sendManager = null;

		private ObjectList2 ackedPackets = new ObjectList2();

		private ObjectList2 lostPackets = new ObjectList2();
	}
}
