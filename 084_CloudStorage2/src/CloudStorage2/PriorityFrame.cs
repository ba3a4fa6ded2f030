/*
 * Represents an HTTP/2 PRIORITY frame (type 2). Its 5-byte payload is a 4-byte stream dependency
 * followed by a 1-byte weight.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class PriorityFrame : Http2Frame
	{
	int streamDependency = 0, weight = 0;

	public override byte[] Serialize()
		{
		PacketBuffer packet;
		packet = new PacketBuffer();
		packet.WriteInt32(this.streamDependency);
		packet.WriteByte((byte)this.weight);
		base.SetFrameType(2);
		base.SetPayload(packet.ToArray());
		return base.Serialize();
		}

	public override void Deserialize(byte[] data)
		{
		base.Deserialize(data);
		PacketBuffer packet;
		packet = new PacketBuffer(this.GetPayload());
		this.streamDependency = packet.ReadInt32();
		// The weight byte is masked to 0 to 255.
		this.weight = packet.ReadByte() & 255;
		}
	}
}
