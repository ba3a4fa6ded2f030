namespace CloudStorage2 {
using System;
    
/// <summary>
/// A CHOICE chosen from its first byte: 0x30 for a certificate, [0] for an extended certificate,
/// [1] for a tagged alternative.
/// </summary>
internal sealed class ExtendedCertificateOrCertificate: Asn1Null 
{
  internal SignedContentInfo Certificate = null;
  internal EnvelopedDataBody Extended = null;
  internal Asn1Tagged Choice = null;
  internal ByteBuffer3 Buffer = new ByteBuffer3(0);
  
  /// <summary>
  /// Once set, later calls go on with the chosen alternative rather than looking at a new first
  /// byte.
  /// </summary>
  private bool choiceMade = false; // indicates that inspection for the choice has been made

  public ExtendedCertificateOrCertificate() {}

  public override void Encode(AsnCodec output)
  {
    if (this.Certificate == null && Extended == null && this.Choice == null)
      throw new CodecException(226, "None of the choices were specified in ExtendedCertificateOrCertificate.");

    if (this.Certificate != null)
      this.Certificate.Encode(output);
    else if (Extended != null)
      Extended.Encode(output);
    else if (this.Choice != null)
      this.Choice.Encode(output);
  }
  
  // Chooses the alternative from its first byte and tracks the bytes consumed.
  public override int DecodeFrom(byte[] data, int offset)
  {
    if (complete) return offset; // This object is parsed.
    
    int start = offset;
    
    // If a choice has been made
    if (this.Certificate != null && this.Certificate.complete)
      this.Certificate = null;
    if (Extended != null && Extended.complete)
      Extended = null;
    
    if (!choiceMade)
    {
      // The first byte tells us which object is the one in question.
      if (!(offset < data.Length))
      {
        // The buffer tracks the bytes consumed from start, so the exact input can be given back.
        this.Buffer.Write(data, start, offset); // consumed data tracked

        return offset; // incomplete.
      }
      if (ReadByte(data, offset) == 0x30) // SEQUENCE: certificate
      {
        this.Certificate = new SignedContentInfo();
        choiceMade = true; // A choice has been made and will not be undone.
      }
      else if (ReadByte(data, offset) == 0xa0) // [0]: extended certificate
      {
        Extended = new EnvelopedDataBody();
        choiceMade = true; // A choice has been made and will not be undone.
      }
      else if (ReadByte(data, offset) == 0xa1) // [1]
      {
        this.Choice = new Asn1Tagged();
        choiceMade = true; // A choice has been made and will not be undone.
      }
      else
        throw new CodecException(222, "Unrecognized ASN type found in ExtendedCertificateOrCertificate.");
    }
    
    // choice between object processing
    if (Extended != null)
    {
      offset = Extended.DecodeFrom(data, offset);
      headerLength = Extended.headerLength;
      this.length = Extended.length;
      // Header length, length and completion are copied from the chosen alternative, because the
      // CHOICE has no header of its own.
      complete = Extended.complete;
    }
    else if (this.Certificate != null)
    {
      offset = this.Certificate.DecodeFrom(data, offset);
      headerLength = this.Certificate.headerLength;
      this.length = this.Certificate.length;
      complete = this.Certificate.complete;
    }
    else if (this.Choice != null)
    {
      offset = this.Choice.DecodeFrom(data, offset);
      headerLength = this.Choice.headerLength;
      this.length = this.Choice.length;
      complete = this.Choice.complete;
    }
    
    this.Buffer.Write(data, start, offset); // consumed data tracked

    return offset;
  }

  /// <summary>
  /// The bytes are returned as they were read when available, so a re-encode does not change the
  /// certificate.
  /// </summary>
  public byte[] GetEncodedBytes2() { if (complete && this.Buffer.Size() > 0) return this.Buffer.ToBytes(); else return base.GetEncodedBytes(); }
}
}
