/*
 * Records a packet's number, send time, length and its in-flight and ack-eliciting flags at send
 * time, and keeps the packet for later frame inspection.
 */
namespace CloudStorage2
{
	internal sealed class SentPacket2
	{
		public SentPacket2(Packet packet, long sendTime)
		{
			this.packet = packet;
			this.PacketNumber = packet.GetPacketNumber();
			this.SendTime = sendTime;
			this.Size = packet.GetLength();
			this.InFlight = packet.HasRetransmittableFrame();
			this.AckEliciting = packet.HasAckElicitingFrame();
		}

		/// <summary>
		/// True only for ShortHeaderPacket2 instances.
		/// </summary>
		public bool IsProbe()
		{
			return this.packet is ShortHeaderPacket2;
		}

		public Packet GetPacket()
		{
			return this.packet;
		}

		private Packet packet;

		internal long PacketNumber;

		internal long SendTime;

		internal int Size;

		internal bool AckEliciting;

		internal bool InFlight;
	}
}
