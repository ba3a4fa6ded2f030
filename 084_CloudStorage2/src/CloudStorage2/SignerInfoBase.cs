/*
 * Defines an octet-string type for the signature, and SignerInfo3, which decodes a SEQUENCE whose
 * signer identifier depends on the version. Version 1 reads an issuer-and-serial sequence, version
 * 3 reads a [0] key identifier, and any other version throws code 446. Optional signed [0] and
 * unsigned [1] attributes are detected once from their leading byte. After a full decode, their
 * encoded bytes are kept in AttributeGroup objects, which Encode writes back as they are when the
 * tagged elements are not marked constructed.
 */
namespace CloudStorage2 {
using System;

internal sealed class SignerInfoBase : Asn1OctetString // OCTET_STRING
{
  public SignerInfoBase() {}
}

internal sealed class SignerInfo3 : Asn1Element
{
  internal VersionInteger2 Version = new VersionInteger2();
  internal MacDataSequence IssuerAndSerial = new MacDataSequence();
  internal ContainerTag SidKeyId = new ContainerTag();
  internal DigestAlgorithmIdentifier2 DigestAlgorithm = new DigestAlgorithmIdentifier2();
  internal SetOfAttributeValues SignedAttrs = new SetOfAttributeValues();
  /// <summary>
  /// Declared as the base type but created as a digest identifier, so it decodes with the same
  /// class as DigestAlgorithm.
  /// </summary>
  internal AlgorithmIdentifierSequence SignatureAlgorithm = new DigestAlgorithmIdentifier2();
  internal SignerInfoBase Signature = new SignerInfoBase();
  internal Asn1Tagged UnsignedAttrs = new Asn1Tagged();
  
  /// <summary>
  /// Filled once from the decoded signed attributes. Encode uses it only while SignedAttrs is not
  /// marked constructed.
  /// </summary>
  public AttributeGroup signedAttrsRaw = null;
  public AttributeGroup unsignedAttrsRaw = null;
  
  private bool signedAttrsChecked = false;
  private bool unsignedAttrsChecked = false;
  
  public SignerInfo3()
  {
    tagNumber = 48;

    // Both attribute sets start out absent until the decoder sees their tag byte.
    SignedAttrs.SetConstructed(false);
    UnsignedAttrs.SetConstructed(false);
    
    SignedAttrs.tagNumber = 160;
    UnsignedAttrs.tagNumber = 161;
  }
  
  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    Version.Encode(codec);
    // Versions other than 1 and 3 write no signer identifier at all.
    if (Version.Number == 1)
    {
      this.IssuerAndSerial.Encode(codec);
    }
    else if (Version.Number == 3)
    {
      SidKeyId.tagNumber = 128; // [0] subjectKeyIdentifier
      SidKeyId.Encode(codec);
    }
    
    DigestAlgorithm.Encode(codec);

    // For example, after a decode that found signed attributes the element stays constructed, so
    // it is encoded again and signedAttrsRaw is not used.
    if (SignedAttrs.IsConstructed())
    {
      SignedAttrs.SetTagNumber(160);
      SignedAttrs.Encode(codec);
    }
    else if (signedAttrsRaw != null)
    {
      codec.WriteRaw(signedAttrsRaw.ToBytes());
    }
    
    SignatureAlgorithm.Encode(codec);
    Signature.Encode(codec);
    
    if (UnsignedAttrs.IsConstructed())
    {
      UnsignedAttrs.SetTagNumber(161);
      UnsignedAttrs.Encode(codec);
    }
    else if (unsignedAttrsRaw != null)
    {
      codec.WriteRaw(unsignedAttrsRaw.ToBytes());
    }

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    if (!Version.complete)
    {
      offset = Version.DecodeFrom(data, offset);
      if (!Version.complete) return offset;
    }
    
    // The version must be complete before this branch, because its number selects which identifier
    // to read.
    if (Version.Number == 1)
    {
      if (!this.IssuerAndSerial.complete)
      {
        offset = this.IssuerAndSerial.DecodeFrom(data, offset);
        if (!this.IssuerAndSerial.complete) return offset;
      }
    }
    else if (Version.Number == 3)
    {
      if (!SidKeyId.complete)
      {
        offset = SidKeyId.DecodeFrom(data, offset);
        if (!SidKeyId.complete) return offset;
      }
    }
    else
    {
      throw new CodecException(446, "not supported version number");
    }
    
    if (!DigestAlgorithm.complete)
    {
      offset = DigestAlgorithm.DecodeFrom(data, offset);
      if (!DigestAlgorithm.complete) return offset;
    }

    if (!signedAttrsChecked)
    {
      // Needs the byte after the digest algorithm to tell [0] signed attributes apart from the
      // signature algorithm.
      if (!(offset < data.Length)) return offset; // Incomplete.
      ReadSignedAttrsTag(data, offset);
    }

    if (SignedAttrs.IsConstructed()) // optional field
    {
      if (!SignedAttrs.complete)
      {
        offset = SignedAttrs.DecodeFrom(data, offset);
        if (!SignedAttrs.complete) return offset;
      }
    }
    
    if (!SignatureAlgorithm.complete)
    {
      offset = SignatureAlgorithm.DecodeFrom(data, offset);
      if (!SignatureAlgorithm.complete) return offset;
    }
    
    if (!Signature.complete)
    {
      offset = Signature.DecodeFrom(data, offset);
      if (!Signature.complete) return offset;
    }

    // Unsigned attributes are looked for only when a byte of this element is left. If the buffer
    // ends before the element does, more data is awaited before deciding.
    if (!unsignedAttrsChecked && (indefinite || HasMoreContent(data, offset)))
    {
      if (!(offset < data.Length)) return offset; // Incomplete.
      ReadUnsignedAttrsTag(data, offset);
    }

    if (UnsignedAttrs.IsConstructed())
    {
      
      if (!UnsignedAttrs.complete)
      {
        offset = UnsignedAttrs.DecodeFrom(data, offset);
        if (!UnsignedAttrs.complete) return offset;
      }
    }
    
    offset = ReadEndOfContents(data, offset);

    // Keep the parsed attributes so that they can be written back as they were.
    if (SignedAttrs.IsConstructed() && SignedAttrs.complete && signedAttrsRaw == null)
    {
      // The signedAttrsRaw == null test keeps the first copy if this code runs again.
      signedAttrsRaw = new AttributeGroup(160);
      signedAttrsRaw.ReadAll(new AsnParser(SignedAttrs.GetEncodedBytes()));
    }
    if (UnsignedAttrs.IsConstructed() && UnsignedAttrs.complete && unsignedAttrsRaw == null)
    {
      unsignedAttrsRaw = new AttributeGroup(161);
      unsignedAttrsRaw.ReadAll(new AsnParser(UnsignedAttrs.GetEncodedBytes()));
    }
    
    return offset;
  }
  
  protected internal void ReadSignedAttrsTag(byte[] data, int offset)
  {
    // Only the exact value 160 counts as signed attributes. The flag is set either way, so the
    // test is not repeated.
    if (ReadByte(data, offset) == 160) SignedAttrs.SetConstructed(true);
    else SignedAttrs.SetConstructed(false);
    
    signedAttrsChecked = true;    
  }
  
  protected internal void ReadUnsignedAttrsTag(byte[] data, int offset)
  {
    if ((ReadByte(data, offset) & 160) == 160) UnsignedAttrs.SetConstructed(true); // Mask away the tag number.
    else UnsignedAttrs.SetConstructed(false);
    
    unsignedAttrsChecked = true;
  }
}
}
