/*
 * Represents an HTTP/2 RST_STREAM frame (type 3), whose 4-byte payload is an error code.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class ResetStreamFrame : Http2Frame
	{
	private int errorCode = 0;

	/// <summary>
	/// Stores the value as the error code and hides the base setter; Serialize still sets type 3
	/// through base.SetFrameType.
	/// </summary>
	public void SetFrameType(int value)
		{
		this.errorCode = value;
		}

	public int GetErrorCode()
		{
		return this.errorCode;
		}

	public override byte[] Serialize()
		{
		PacketBuffer packet;
		packet = new PacketBuffer();
		packet.WriteInt32(this.errorCode);
		base.SetFrameType(3);
		base.SetPayload(packet.ToArray());
		return base.Serialize();
		}

	public override void Deserialize(byte[] data)
		{
		base.Deserialize(data);
		PacketBuffer packet;
		packet = new PacketBuffer(this.GetPayload());
		this.errorCode = packet.ReadInt32();
		}
	}
}
