/*
 * Decodes and encodes a SEQUENCE of a version, a digest algorithm set, the encapsulated content,
 * an optional [0] certificate set, an optional [1] CRL element and the signer infos. Each required
 * part is skipped once it is complete, so a call resumed with more data carries on where the last
 * one stopped. The two optional parts are detected once from their leading byte, and their
 * constructed flags drive both decoding and encoding.
 */
namespace CloudStorage2 {
using System;

internal sealed class SignedDataContent3 : Asn1Element
{
  internal VersionInteger2 Version = new VersionInteger2();
  internal DigestAlgorithmIdentifiers DigestAlgorithms = new DigestAlgorithmIdentifiers();
  internal EncapsulatedContentInfo Content = new EncapsulatedContentInfo();
  internal ExtendedCertificatesAndCertificates Certificates = new ExtendedCertificatesAndCertificates();
  internal Asn1Tagged Crls = new Asn1Tagged();
  internal SignerInfos Signers = new SignerInfos();

  private bool certificatesChecked = false; // certificates
  private bool crlsChecked = false; // crls
  
  public SignedDataContent3()
  {
    tagNumber = 48;

    // The certificate set uses a SET class but is carried under context tag 160 here.
    Certificates.tagNumber = 160;
    this.Crls.SetConstructed(false);
  }

  public SignedDataContent3(IAsyncWriter writer)
  {
    // Passes the writer on so the encapsulated content can stream through it.
    Content = new EncapsulatedContentInfo(writer);

    tagNumber = 48;
    Certificates.tagNumber = 160;
    this.Crls.SetConstructed(false);
  }
  
  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    // Encode always writes version 1 and replaces any decoded version number.
    Version.Number = 1;
    Version.Encode(codec);
    this.DigestAlgorithms.Encode(codec);
    Content.Encode(codec);
    
    if (Certificates.IsConstructed())
    {
      Certificates.SetTagNumber(160);
      Certificates.Encode(codec);
    }
    if (this.Crls.IsConstructed())
    {
      this.Crls.SetTagNumber(161);
      this.Crls.Encode(codec);
    }

    Signers.Encode(codec);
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
    if (!this.DigestAlgorithms.complete)
    {
      offset = this.DigestAlgorithms.DecodeFrom(data, offset);
      if (!this.DigestAlgorithms.complete) return offset;
    }
    if (!Content.complete)
    {
      offset = Content.DecodeFrom(data, offset);
      if (!Content.complete) return offset;
    }
    
    if (!this.certificatesChecked)
    {
      // Detecting the optional [0] needs one byte past the content. Without it, the offset is
      // returned and the check waits.
      if (!(offset < data.Length)) return offset; // Incomplete.
      CheckCertificatesTag(data, offset);
    }

    if (Certificates.IsConstructed()) // optional field
    {
      if (!Certificates.complete)
      {
        offset = Certificates.DecodeFrom(data, offset);
        if (!Certificates.complete) return offset;
      }
    }

    if (!crlsChecked)
    {
      if (!(offset < data.Length)) return offset; // Incomplete.
      CheckCrlsTag(data, offset);
    }
    if (this.Crls.IsConstructed())
    {
      if (!this.Crls.complete)
      {
        offset = this.Crls.DecodeFrom(data, offset);
        if (!this.Crls.complete) return offset;
      }
    }
    
    if (!Signers.complete)
    {
      offset = Signers.DecodeFrom(data, offset);
      if (!Signers.complete) return offset;
    }
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
  
  private void CheckCertificatesTag(byte[] data, int offset)
  {
    // A byte of 160 means the certificate set is present. Any other byte leaves it absent, and the
    // same byte is then tested for [1].
    if (ReadByte(data, offset) == 160)      Certificates.SetConstructed(true);
    else Certificates.SetConstructed(false);

    this.certificatesChecked = true;
  }
  
  private void CheckCrlsTag(byte[] data, int offset)
  {
    // A byte of 161 marks the CRL element present. Otherwise the same byte is left for the signer
    // infos to read.
    if (ReadByte(data, offset) == 161)      this.Crls.SetConstructed(true);
    else this.Crls.SetConstructed(false);
    
    crlsChecked = true;
  }
}
}
