/*
 * Reads and writes a SEQUENCE of an OID, an optional BOOLEAN and an octet string. Whether the
 * BOOLEAN is present is decided once, from the byte after the OID, and is recorded in Critical's
 * constructed flag, which Encode also uses to write or skip it.
 */
namespace CloudStorage2 {
internal sealed class Extension2 : Asn1Element
{
  internal Asn1ObjectIdentifier Identifier = new Asn1ObjectIdentifier();
  internal Asn1Element Critical = new Asn1Element();
  internal Asn1OctetString Value = new Asn1OctetString();

  private bool criticalChecked = false;
  
  public Extension2() 
  { 
    tagNumber = 48;
    Critical.SetTagNumber(1); // BOOLEAN
  }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    Identifier.Encode(codec);
    if (Critical.IsConstructed()) Critical.Encode(codec);
    this.Value.Encode(codec);
    
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    offset = Identifier.DecodeFrom(data, offset);
    if (!Identifier.complete) return offset;

    if (!criticalChecked)
    {
      // The presence test needs one byte past the OID. With none available, the offset is returned
      // and the test waits for a later call.
      if (!(offset < data.Length)) return offset; // Incomplete.
      CheckCriticalTag(data, offset);
    }
    
    if (Critical.IsConstructed()) offset = Critical.DecodeFrom(data, offset);
    
    offset = this.Value.DecodeFrom(data, offset);
    if (!this.Value.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
  
  private void CheckCriticalTag(byte[] data, int offset)
  {
    // Identifier byte 1 is the BOOLEAN tag. Any other byte means the octet string follows
    // directly.
    if (ReadByte(data, offset) == 1)
      Critical.SetConstructed(true);
    else
      Critical.SetConstructed(false);
    
    criticalChecked = true;
  }
}
}
