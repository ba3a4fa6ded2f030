/*
 * Represents an HTTP/2 DATA frame (type 0) on top of Http2Frame. When a pad length is set, it adds
 * the pad-length byte, the PADDED flag and zero padding. When reading, it strips the padding and
 * keeps only the data bytes.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class DataFrame : Http2Frame
	{
	private int padLength = 0;
	private byte[] data = null;

	/// <summary>
	/// The bytes are copied, so later changes to the caller's buffer do not affect the frame.
	/// </summary>
	public void SetData(byte[] buffer, int offset, int length)
		{
		this.data = new byte[length];
		if (length > 0)
			{
			Array.Copy(buffer, offset, this.data, 0, length);
			}
		}

	/// <summary>
	/// This hides the base GetFlags and returns the pad length, while the code below reads the real
	/// flags through base.GetFlags.
	/// </summary>
	new public int GetFlags()
		{
		return this.padLength;
		}

	public byte[] GetData()
		{
		return this.data;
		}

	public bool IsEndStream()
		{
		// Flag bit 0x1 is END_STREAM.
		return (base.GetFlags() & 1) == 1;
		}

	public void SetEndStream()
		{
		base.SetFlags(base.GetFlags() | 1);
		}

	public override byte[] Serialize()
		{
		PacketBuffer packet;
		packet = new PacketBuffer();
		if (this.padLength > 0)
			{
			packet.WriteByte((byte)this.padLength);
			// Flag 0x8 (PADDED) tells the receiver that the first payload byte is the pad length.
			base.SetFlags(base.GetFlags() | 8);
			}
		packet.WriteBytes(this.data);
		if (this.padLength > 0)
			packet.WriteBytes(new byte[this.padLength]);
		base.SetFrameType(0);
		base.SetPayload(packet.ToArray());
		return base.Serialize();
		}

	public override void Deserialize(byte[] bytes)
		{
		base.Deserialize(bytes);
		PacketBuffer packet;
		packet = new PacketBuffer(this.GetPayload());
		int dataLength = base.GetPayloadLength();
		if ((base.GetFlags() & 8) == 8)
			{
			this.padLength = packet.ReadByte() & 255;
			// The pad-length byte and the padding are both subtracted: a 20-byte payload with pad
			// length 5 leaves 14 data bytes.
			dataLength = dataLength - 1 - this.padLength;
			if (!(this.GetFlags() < (base.GetPayloadLength())))
				{
				throw new CodecException(1, "PROTOCOL_ERROR: Receive Data Frame with PadLength " + this.GetFlags() + " more than dataLen " + dataLength + ".");
				}
			}
		this.data = packet.ReadBytes(dataLength);
		}
	}
}
