/*
 * Holds per-entry state as public mutable fields and can produce a shallow copy of itself.
 */
using System;
namespace CloudStorage2 {
internal sealed class ArchiveState : BaseStream
{
	public override object Clone()
	{
		// MemberwiseClone copies references, so a clone shares its byte arrays and ObjectList2
		// instances with the original, and changes to their contents show in both.
		return MemberwiseClone();	
	}
	public string Name = "";
	public string Path = "";
	public int Flags = 0;
	public byte[] HeaderBytes = PlatformInfo.EmptyBytes;
	public long Offset = 0;
	public long Length = 0;
	public long Position = 0;
	public long Size = 0;
	public ObjectList2 Encoder = new ObjectList2();
	public ObjectList2 Decoder = new ObjectList2();
	public bool IsDirty = false;
	public int Retries = 0;
	public byte[] ExtraData = PlatformInfo.EmptyBytes;
	public byte[] Buffer = PlatformInfo.EmptyBytes;
}
}
