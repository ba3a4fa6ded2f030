/*
 * Base class for HTTP/2 frames. It holds the fields of the 9-byte frame header and the raw
 * payload. Subclasses build their payload, set their type, and then call the base Serialize. On
 * receipt they call the base Deserialize and then parse the payload.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal class Http2Frame
	{
	private int payloadLength = 0;
	private int frameType = 0;
	private int flags = 0;
	private int streamId = 0;
	private byte[] payload = null;

	public int GetPayloadLength()
		{
		return this.payloadLength;
		}

	public int GetFrameType()
		{
		return this.frameType;
		}

	public int GetFlags()
		{
		return this.flags;
		}

	public int GetStreamId()
		{
		return this.streamId;
		}

	public byte[] GetPayload()
		{
		return this.payload;
		}

	public void SetFrameType(int value)
		{
		this.frameType = value;
		}

	public void SetFlags(int value)
		{
		this.flags = value;
		}

	public void SetStreamId(int value)
		{
		this.streamId = value;
		}

	public void SetPayload(byte[] value)
		{
		this.payload = value;
		}

	public virtual byte[] Serialize()
		{
		PacketBuffer packet;
		packet = new PacketBuffer();
		// Writes a 24-bit length placeholder that is patched once the payload size is known; a
		// missing payload counts as length 0.
		packet.WriteInt24(0);
		packet.WriteByte((byte)this.frameType);
		packet.WriteByte((byte)this.flags);
		// The stream id is written as a full 32-bit value, so the reserved top bit comes from the
		// value itself.
		packet.WriteInt32(this.streamId);
		if (this.payload != null)
			packet.WriteBytes(this.payload);
		packet.SetInt24(0, this.payload == null ? 0 : this.payload.Length);
		return packet.ToArray();
		}

	public virtual void Deserialize(byte[] data)
		{
		PacketBuffer packet;
		packet = new PacketBuffer(data);
		this.payloadLength = packet.ReadInt24();
		this.frameType = packet.ReadByte() & 255;
		this.flags = packet.ReadByte() & 255;
		this.streamId = packet.ReadInt32();
		// Exactly the declared number of payload bytes is read, so data must start at the frame
		// header.
		this.payload = packet.ReadBytes(this.payloadLength);
		}
	}
}
