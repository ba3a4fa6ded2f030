/*
 * Decodes a SEQUENCE made of an optional explicit [0] version, six required fields in fixed order,
 * and then three optional tagged elements [1] to [3]. Each optional part is looked for only once.
 * A flag records that its leading byte was checked, and the element's constructed flag records
 * whether it was present, so a call resumed with more data does not test again. Encode uses those
 * constructed flags to decide which optional parts to write.
 */
namespace CloudStorage2 {
internal sealed class SignedDataBody : Asn1Element
{
  internal ExplicitContent ExplicitVersion = new ExplicitContent(160); // Explicitly tagged [0]
  internal ContentOctets DigestAlgorithms = new ContentOctets();
  internal AlgorithmIdentifierSequence EncapContent = new AlgorithmIdentifierSequence();
  internal AttributeBlob CertificateSet = new AttributeBlob();
  internal IntegerPair Certificates = new IntegerPair();
  internal AttributeBlob CrlSet = new AttributeBlob();
  internal SubjectPublicKeyInfo4 SignerSet = new SubjectPublicKeyInfo4();
  internal Asn1Tagged CertsTagged = new Asn1Tagged();
  internal Asn1Tagged CrlsTagged = new Asn1Tagged();
  internal Asn1Tagged SignersTagged = new Asn1Tagged();

  private bool versionChecked = false;
  private bool certsChecked = false;
  private bool crlsChecked = false;
  private bool signersChecked = false;

  public SignedDataBody() 
  { 
    tagNumber = 48;
    CertsTagged.SetTagNumber(161);
    CrlsTagged.SetTagNumber(162);
    this.SignersTagged.SetTagNumber(163);
    // The three trailing tags start out absent and are switched on only by the Check methods or by
    // a caller.
    CertsTagged.SetConstructed(false);
    CrlsTagged.SetConstructed(false);
    this.SignersTagged.SetConstructed(false);
    
    // Gives the [0] wrapper a version integer to decode into, instead of the generic element
    // ExplicitContent would otherwise create.
    ExplicitVersion.Inner = new VersionInteger2();
  }
  
  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    if (ExplicitVersion.constructed) ExplicitVersion.Encode(codec);
    DigestAlgorithms.Encode(codec);
    EncapContent.Encode(codec);
    this.CertificateSet.Encode(codec);
    Certificates.Encode(codec);
    CrlSet.Encode(codec);
    SignerSet.Encode(codec);
    
    codec.SetOuterTag(tagNumber);

    if (CertsTagged.IsConstructed())
    {
      CertsTagged.SetTagNumber(161);
      CertsTagged.Encode(codec);
    }
    if (CrlsTagged.IsConstructed())
    {
      CrlsTagged.SetTagNumber(162);
      CrlsTagged.Encode(codec);
    }
    if (this.SignersTagged.IsConstructed())
    {
      this.SignersTagged.SetTagNumber(163);
      this.SignersTagged.Encode(codec);
    }

    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // The [0] check needs the first content byte; if there is none, nothing is consumed.
    if (!(offset < data.Length)) return offset; // Incomplete.

    if (!versionChecked)
    {
      // Any first byte other than 160 marks the [0] version absent, and versionChecked makes sure
      // this is decided only once across resumed calls.
      if (ReadByte(data, offset) != 160) ExplicitVersion.SetConstructed(false); // [0] absent
      versionChecked = true;
    }
    if (ExplicitVersion.constructed) // [0] present
      offset = ExplicitVersion.DecodeFrom(data, offset);
    
    offset = DigestAlgorithms.DecodeFrom(data, offset);
    if (!DigestAlgorithms.complete) return offset;
    
    offset = EncapContent.DecodeFrom(data, offset);
    if (!EncapContent.complete) return offset;
    
    offset = this.CertificateSet.DecodeFrom(data, offset);
    if (!this.CertificateSet.complete) return offset;
    
    offset = Certificates.DecodeFrom(data, offset);
    if (!Certificates.complete) return offset;
    
    offset = CrlSet.DecodeFrom(data, offset);
    if (!CrlSet.complete) return offset;
    
    offset = SignerSet.DecodeFrom(data, offset);
    if (!SignerSet.complete) return offset;
    
    // Each trailing tag is tested at the byte after the previous part, so [1] is checked before
    // [2] and [2] before [3]. If the byte is missing, the offset is returned and the check is
    // retried on the next call.
    if (!certsChecked)
    {
      if (!(offset < data.Length)) return offset; // Incomplete.
      CheckCertsTag(data, offset);
    }
    if (CertsTagged.IsConstructed()) offset = CertsTagged.DecodeFrom(data, offset);
    
    if (!crlsChecked)
    {
      if (!(offset < data.Length)) return offset; // Incomplete.
      CheckCrlsTag(data, offset);
    }
    if (CrlsTagged.IsConstructed()) offset = CrlsTagged.DecodeFrom(data, offset);

    if (!signersChecked)
    {
      if (!(offset < data.Length)) return offset; // Incomplete.
      CheckSignersTag(data, offset);
    }
    if (this.SignersTagged.IsConstructed()) offset = this.SignersTagged.DecodeFrom(data, offset);

    offset = ReadEndOfContents(data, offset);
    return offset;
  }
  
  private void CheckCertsTag(byte[] data, int offset)
  {
    // This only ever marks the tag present; an absent tag keeps the false set in the constructor.
    if (ReadByte(data, offset) == 161)        CertsTagged.SetConstructed(true);
    certsChecked = true;
  }
  
  private void CheckCrlsTag(byte[] data, int offset)
  {
    if (ReadByte(data, offset) == 162)        CrlsTagged.SetConstructed(true);
    crlsChecked = true;
  }
  
  private void CheckSignersTag(byte[] data, int offset)
  {
    if (ReadByte(data, offset) == 163)        this.SignersTagged.SetConstructed(true);
    signersChecked = true;
  }
}
}
