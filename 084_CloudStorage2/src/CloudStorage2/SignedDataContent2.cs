/*
 * Defines ASN.1 node classes for signed-data and certificate structures: signed content, signer
 * infos, certificate choices, extensions, general names and certificate requests. Most classes
 * encode by writing their fields in order into a scratch Asn1Builder, wrapping that builder with
 * their own tag, and appending the result to the caller's builder. Reading goes through
 * ReadContent, which walks the same fields in order and moves the offset d forward; many readers
 * return the current offset as soon as a child reports IsComplete false, so parsing stops on
 * partial input. Optional fields are found by peeking at the next tag byte, and private "checked"
 * flags record that this decision has been made.
 */
using System;
using System.Security 
.Cryptography;
using System.Text;

namespace CloudStorage2 {
#region Auxiliary classes

/// <summary>
/// A SEQUENCE (tag 48) made of an optional explicit [0] header, six fixed fields, and up to three
/// optional context-tagged sets [1], [2] and [3] whose presence is found while reading.
/// </summary>
internal sealed class SignedDataContent2 : Asn1Node {
  /// <summary>
  /// Explicit [0] wrapper around a VersionInteger, which the constructor places in it; Encode
  /// writes it only while its Decoded flag is set.
  /// </summary>
  internal ExplicitWrapper Header = new ExplicitWrapper(0xa0);
  internal OctetStringValue Version = new OctetStringValue();
  internal AlgorithmIdentifier DigestAlgorithms = new AlgorithmIdentifier();
  internal OctetStringBuilder Certificates = new OctetStringBuilder();
  internal SequencePair Crls = new SequencePair();
  internal OctetStringBuilder SignerInfos = new OctetStringBuilder();
  internal PublicKeyInfo2 Trailer = new PublicKeyInfo2();

  internal Asn1SetOfNode FirstTagged = new Asn1SetOfNode(); // [1] OPTIONAL
  internal Asn1SetOfNode SecondTagged = new Asn1SetOfNode(); // [2] OPTIONAL
  internal Asn1SetOfNode ThirdTagged = new Asn1SetOfNode(); // [3] OPTIONAL

  /// <summary>
  /// These flags record that the presence of each tagged set has been decided, so later passes
  /// through ReadContent do not peek at the tag byte again.
  /// </summary>
  private bool firstTaggedChecked = false;
  private bool secondTaggedChecked = false;
  private bool thirdTaggedChecked = false;

  /// <summary>
  /// The three tagged sets get their context tags here and start as not decoded, so a freshly built
  /// object encodes none of them until a read finds them or a caller marks them decoded.
  /// </summary>
  public SignedDataContent2() {
    this.Tag = 48;
    this.FirstTagged.SetTag(161);
    this.SecondTagged.SetTag(162);
    this.ThirdTagged.SetTag(163);
    this.FirstTagged.SetDecoded(false);
    this.SecondTagged.SetDecoded(false);
    this.ThirdTagged.SetDecoded(false);
    this.Header.wrappedValue = new VersionInteger();
  }

  public override void
  Encode(Asn1Builder c) {
    // Children are written into a scratch builder so that the finished length is known before the
    // outer tag is added.
    Asn1Builder d = new Asn1Builder();
    // The header is skipped whenever ReadContent cleared its Decoded flag because the first byte
    // was not 160.
    if (this.Header.Decoded)
      this.Header.Encode(d);
    this.Version.Encode(d);
    this.DigestAlgorithms.Encode(d);
    this.Certificates.Encode(d);
    this.Crls.Encode(d);
    this.SignerInfos.Encode(d);
    this.Trailer.Encode(d);
    // The tagged sets are appended to d after this wrap, so in the output they follow the wrapped
    // SEQUENCE rather than sit inside it.
    d.WrapWithTag(this.Tag);
    if (this.FirstTagged.IsDecoded()) {
      // The tag is set again before encoding, so each set is written with its context tag (161,
      // 162 or 163) whatever tag it held before.
      this.FirstTagged.SetTag(161);
      this.FirstTagged.Encode(d);
    }
    if (this.SecondTagged.IsDecoded()) {
      this.SecondTagged.SetTag(162);
      this.SecondTagged.Encode(d);
    }
    if (this.ThirdTagged.IsDecoded()) {
      this.ThirdTagged.SetTag(163);
      this.ThirdTagged.Encode(d);
    }
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // Empty input, or an offset already at the end of the buffer, returns d unchanged and reads
    // nothing.
    if (! (d < c.Length))
      return d;
    // A first byte of 160 means the explicit header is present. Otherwise, unless the header was
    // already completed, its Decoded flag is cleared so Encode will leave it out.
    if (this.ReadByte(c, d) == 160)
      d = this.Header.ReadFrom(c, d);
    else if (! Header.IsComplete)
      this.Header.SetDecoded(false);
    // The mandatory fields are read in a fixed order. If any one reports IsComplete false, the
    // offset reached so far is returned and the later fields are not touched.
    d = this.Version.ReadFrom(c, d);
    if (! this.Version.IsComplete)
      return d;
    d = this.DigestAlgorithms.ReadFrom(c, d);
    if (! this.DigestAlgorithms.IsComplete)
      return d;
    d = this.Certificates.ReadFrom(c, d);
    if (! this.Certificates.IsComplete)
      return d;
    d = this.Crls.ReadFrom(c, d);
    if (! this.Crls.IsComplete)
      return d;
    d = this.SignerInfos.ReadFrom(c, d);
    if (! this.SignerInfos.IsComplete)
      return d;
    d = this.Trailer.ReadFrom(c, d);
    if (! this.Trailer.IsComplete)
      return d;
    // Presence can only be decided when a byte is available. If the buffer ends here, the method
    // returns with the flag still false, and a later call peeks again.
    if (! this.firstTaggedChecked) {
      if (! (d < c.Length))
        return d;
      this.CheckFirstTagged(c, d);
    }
    if (this.FirstTagged.IsDecoded())
      d = this.FirstTagged.ReadFrom(c, d);
    if (! this.secondTaggedChecked) {
      if (! (d < c.Length))
        return d;
      this.CheckSecondTagged(c, d);
    }
    if (this.SecondTagged.IsDecoded())
      d = this.SecondTagged.ReadFrom(c, d);
    if (! this.thirdTaggedChecked) {
      if (! (d < c.Length))
        return d;
      this.CheckThirdTagged(c, d);
    }
    if (this.ThirdTagged.IsDecoded())
      d = this.ThirdTagged.ReadFrom(c, d);
    // ReadEndOfContents runs only after all optional sets have been handled.
    d = this.ReadEndOfContents(c, d);
    return d;
  }

  /// <summary>
  /// Sets Decoded only when the byte matches and never clears it, so a non-matching byte leaves the
  /// constructor's false in place; either way the check is marked as done.
  /// </summary>
  private void
  CheckFirstTagged(byte[] c, int d) {
    if (this.ReadByte(c, d) == 161)
      this.FirstTagged.SetDecoded(true);
    this.firstTaggedChecked = true;
  }

  private void
  CheckSecondTagged(byte[] c, int d) {
    if (this.ReadByte(c, d) == 162)
      this.SecondTagged.SetDecoded(true);
    this.secondTaggedChecked = true;
  }

  private void
  CheckThirdTagged(byte[] c, int d) {
    if (this.ReadByte(c, d) == 163)
      this.ThirdTagged.SetDecoded(true);
    this.thirdTaggedChecked = true;
  }
}

/// <summary>
/// A SEQUENCE of the signed content, an algorithm identifier and a bit string, read and written in
/// that order.
/// </summary>
internal sealed class SignedDataWrapper : Asn1Node {
  internal SignedDataContent2 SignedContent = new SignedDataContent2();
  internal AlgorithmIdentifier Signers = new AlgorithmIdentifier();
  internal Asn1BitString2 Attributes = new Asn1BitString2();
  /// <summary>
  /// When this is non-null, Encode writes these bytes verbatim and ignores all three fields.
  /// </summary>
  internal byte[] EncodedOverride = null;

  public SignedDataWrapper() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    // AppendRaw is used here, not the Append-of-wrapped-builder path, so the override bytes are
    // expected to already carry their own tag and length.
    if (this.EncodedOverride != null)
      c.AppendRaw(this.EncodedOverride);
    else {
      Asn1Builder f = new Asn1Builder();
      this.SignedContent.Encode(f);
      this.Signers.Encode(f);
      this.Attributes.Encode(f);
      f.WrapWithTag(this.Tag);
      c.Append(f.ToArray());
    }
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // Each field is read only after the one before it completed; if one is incomplete, the offset
    // reached so far is returned.
    d = this.SignedContent.ReadFrom(c, d);
    if (! this.SignedContent.IsComplete)
      return d;
    d = this.Signers.ReadFrom(c, d);
    if (! this.Signers.IsComplete)
      return d;
    d = this.Attributes.ReadFrom(c, d);
    if (! this.Attributes.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// Adds nothing to AlgorithmIdentifier and behaves exactly like it.
/// </summary>
internal sealed class DataSequence : AlgorithmIdentifier {
  public DataSequence() { }
}

/// <summary>
/// The constructor fills in a fixed algorithm OID and places a nested DigestAlgorithmId as the
/// parameters. That digest defaults to the SHA-1 OID with its own parameters marked absent.
/// </summary>
internal sealed class MaskGenAlgorithm : AlgorithmIdentifier {
  internal DigestAlgorithmId DigestAlgorithm = new DigestAlgorithmId(); // digestAlgorithm

  public MaskGenAlgorithm() {
    this.algorithmOid.Oid = "1.2.840.113549.1.1.8";
    this.parameters = this.DigestAlgorithm;
    this.DigestAlgorithm.parameters.SetDecoded(false);
    this.DigestAlgorithm.algorithmOid.Oid = "1.3.14.3.2.26"; // unspecified sha1
  }
}

/// <summary>
/// RSA-PSS parameter SEQUENCE whose four fields are all optional on input; any field missing from
/// the input keeps the constructor default of SHA-1 digest, salt length 20 and trailer field 1.
/// </summary>
internal sealed class RsaPssParameters : Asn1Node {
  internal DigestAlgorithmId KeyAlgorithm = new DigestAlgorithmId();
  internal MaskGenAlgorithm MaskAlgorithm = new MaskGenAlgorithm();
  internal Asn1Integer2 SaltLength = new Asn1Integer2();
  internal Asn1Integer2 TrailerField = new Asn1Integer2();

  public RsaPssParameters() {
    this.KeyAlgorithm.algorithmOid.Oid = "1.3.14.3.2.26"; // SHA-1
    this.KeyAlgorithm.parameters.SetDecoded(false);
    this.SaltLength.Value = 20;
    this.TrailerField.Value = 1;
    this.Tag = 48;
  }

  /// <summary>
  /// Each optional field is wrapped in an explicit context tag [0]–[3]. The tag is matched on a
  /// temporary node, and that node's content is decoded into the real field. Fields must appear in
  /// tag order: for example, input holding only [2] with value 32 sets SaltLength to 32 and leaves
  /// the digest as SHA-1.
  /// </summary>
  protected internal override int
  ReadContent(byte[] c, int f) {
    if (this.HasMoreContent(c, f) && (this.ReadByte(c, f) == 160)) {
      Asn1Node h = new Asn1Node();
      h.SetTag(160);
      // The temporary node consumes the whole tagged element, so f moves past the wrapper and the
      // inner value together.
      f = h.ReadFrom(c, f);
      this.KeyAlgorithm.ReadAll(h.Content);
    }
    if (this.HasMoreContent(c, f) && (this.ReadByte(c, f) == 161)) {
      Asn1Node q = new Asn1Node();
      q.SetTag(161);
      f = q.ReadFrom(c, f);
      this.MaskAlgorithm.ReadAll(q.Content);
    }
    if (this.HasMoreContent(c, f) && (this.ReadByte(c, f) == 162)) {
      Asn1Node u = new Asn1Node();
      u.SetTag(162);
      f = u.ReadFrom(c, f);
      this.SaltLength.ReadAll(u.Content);
    }
    if (this.HasMoreContent(c, f) && (this.ReadByte(c, f) == 163)) {
      Asn1Node x = new Asn1Node();
      x.SetTag(163);
      f = x.ReadFrom(c, f);
      this.TrailerField.ReadAll(x.Content);
    }
    // Completion is set unconditionally, so input that is missing any or all of the fields still
    // counts as fully read.
    this.IsComplete = true;
    return f;
  }

  /// <summary>
  /// Encoding leaves out the hash and mask-generation fields when they hold the SHA-1 default, but
  /// always writes the salt length and trailer field, even when they equal 20 and 1.
  /// </summary>
  public override void
  Encode(Asn1Builder c) {
    Asn1Builder f = new Asn1Builder();
    Asn1Builder h;
    // Only a non-SHA-1 digest OID causes the [0] field to be written.
    if ((this.KeyAlgorithm != null) && ! this.KeyAlgorithm.algorithmOid.Oid.Equals("1.3.14.3.2.26")) {
      h = new Asn1Builder();
      this.KeyAlgorithm.Encode(h);
      h.WrapWithTag(160);
      f.Append(h.ToArray());
    }
    Asn1Builder q;
    // The mask algorithm is written only when its inner digest is something other than SHA-1; the
    // mask algorithm's own OID is not checked.
    if ((this.MaskAlgorithm != null) && (this.MaskAlgorithm.DigestAlgorithm != null) && ! this.MaskAlgorithm.DigestAlgorithm.algorithmOid.Oid.Equals("1.3.14.3.2.26")) {
      q = new Asn1Builder();
      this.MaskAlgorithm.Encode(q);
      q.WrapWithTag(161);
      f.Append(q.ToArray());
    }
    Asn1Builder s = new Asn1Builder();
    this.SaltLength.Encode(s);
    s.WrapWithTag(162);
    f.Append(s.ToArray());
    Asn1Builder u = new Asn1Builder();
    this.TrailerField.Encode(u);
    u.WrapWithTag(163);
    f.Append(u.ToArray());
    f.WrapWithTag(this.Tag);
    c.Append(f.ToArray());
  }
}

/// <summary>
/// A SEQUENCE of a content-type integer node, a SignedDataWrapper and a set, read and written in
/// that fixed order.
/// </summary>
internal sealed class EncapContentInfo : Asn1Node {
  internal VersionInteger ContentType = new VersionInteger();
  internal SignedDataWrapper EncapContent = new SignedDataWrapper();
  internal Asn1SetOfNode OptionalAttributes = new Asn1SetOfNode();

  public EncapContentInfo() {
      this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.ContentType.Encode(d);
    this.EncapContent.Encode(d);
    this.OptionalAttributes.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // Stops at the first incomplete child and returns the offset reached so far.
    d = this.ContentType.ReadFrom(c, d);
    if (! this.ContentType.IsComplete)
      return d;
    d = this.EncapContent.ReadFrom(c, d);
    if (! this.EncapContent.IsComplete)
      return d;
    d = this.OptionalAttributes.ReadFrom(c, d);
    if (! this.OptionalAttributes.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A SEQUENCE of an EncapContentInfo, a DataSequence and a bit string, read and written in that
/// order.
/// </summary>
internal sealed class RecipientSet : Asn1Node {
  internal EncapContentInfo EncapsulatedContent = new EncapContentInfo();
  internal DataSequence SignerCertificates = new DataSequence();
  internal Asn1BitString2 Revocations = new Asn1BitString2();

  public RecipientSet() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.EncapsulatedContent.Encode(d);
    this.SignerCertificates.Encode(d);
    this.Revocations.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.EncapsulatedContent.ReadFrom(c, d);
    if (! this.EncapsulatedContent.IsComplete)
      return d;
    d = this.SignerCertificates.ReadFrom(c, d);
    if (! this.SignerCertificates.IsComplete)
      return d;
    d = this.Revocations.ReadFrom(c, d);
    if (! this.Revocations.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A choice between three forms, picked by the first tag byte read. Only one option field is
/// non-null once reading has begun, and the raw input bytes are kept so the exact original encoding
/// can be returned.
/// </summary>
internal sealed class CertificateChoice2 : Asn1SequenceNode { // ExtendedCertificateOrCertificate
  internal SignedDataWrapper SignedOption = null;
  internal RecipientSet EnvelopeOption = null;
  internal Asn1SetOfNode TaggedOption = null;
  /// <summary>
  /// Collects the exact input bytes consumed across ReadFrom calls, for GetEncoded2.
  /// </summary>
  internal BitWriter EncodingBuffer = new BitWriter(0); // raw save
  private bool choiceMade = false;

  public CertificateChoice2() {
  }

  public override void
  Encode(Asn1Builder c) {
    // Encoding with no option set throws error 222's sibling code 226 rather than writing an empty
    // element.
    if ((this.SignedOption == null) && (this.EnvelopeOption == null) && (this.TaggedOption == null))
        throw new CryptoException(226, "None of the choices were specified in ExtendedCertificateOrCertificate.");
    // The checks run in the order signed, envelope, tagged, so if more than one option were set,
    // only the first non-null one would be written.
    if (SignedOption != null)
      SignedOption.Encode(c);
    else if (EnvelopeOption != null)
      EnvelopeOption.Encode(c);
    else if (TaggedOption != null)
      TaggedOption.Encode(c);
  }

  public override int
  ReadFrom(byte[] c, int d) {
    // A completed choice is not read again, and the offset is returned unchanged.
    if (this.IsComplete)
      return d;
    // f remembers where this call started, so the bytes from f to the new d can be added to
    // EncodingBuffer.
    int f = d;
    if (SignedOption != null)
      if (SignedOption.IsComplete)
        SignedOption = null;
    if (EnvelopeOption != null)
      if (EnvelopeOption.IsComplete)
        EnvelopeOption = null;
    // The option is chosen only once. If no byte is available yet, the choice is left open for a
    // later call.
    if (! this.choiceMade) {
      if (! (d < c.Length)) {
        EncodingBuffer.Append(c, f, d);
        return d;
      }

      // 160 selects the RecipientSet form, 48 the SignedDataWrapper form and 161 the tagged-set
      // form; any other first byte throws error 222.
      if (this.ReadByte(c, d) == 160) {
        this.EnvelopeOption = new RecipientSet();
        this.choiceMade = true;
      } else if (this.ReadByte(c, d) == 48) { // sequence for Certificates
        this.SignedOption = new SignedDataWrapper();
        this.choiceMade = true;
      } else if (this.ReadByte(c, d) == 161) {
        this.TaggedOption = new Asn1SetOfNode();
        this.choiceMade = true;
      } else
        throw new CryptoException(222, "Unrecognized ASN type found in ExtendedCertificateOrCertificate.");
    }

    // Header length, content length and completion are copied from the chosen option, so callers
    // see this node as if it were that option.
    if (EnvelopeOption != null) {
      d = this.EnvelopeOption.ReadFrom(c, d);
      this.HeaderLength = EnvelopeOption.HeaderLength;
      this.Length = EnvelopeOption.Length;
      this.IsComplete = this.EnvelopeOption.IsComplete;
    } else if (this.SignedOption != null) {
      d = this.SignedOption.ReadFrom(c, d);
      this.HeaderLength = SignedOption.HeaderLength;
      this.Length = SignedOption.Length;
      this.IsComplete = this.SignedOption.IsComplete;
    } else if (this.TaggedOption != null) {
      d = this.TaggedOption.ReadFrom(c, d);
      this.HeaderLength = this.TaggedOption.HeaderLength;
      this.Length = this.TaggedOption.Length;
      this.IsComplete = this.TaggedOption.IsComplete;
    }
    EncodingBuffer.Append(c, f, d);
    return d;
  }

  /// <summary>
  /// Returns the captured input bytes once reading completed and something was captured; otherwise
  /// the node is re-encoded through GetEncoded.
  /// </summary>
  public byte[]
  GetEncoded2() {
    if ((this.IsComplete) && (this.EncodingBuffer.Count() > 0))
      return this.EncodingBuffer.ToArray();
    else
      return this.GetEncoded();
  }
}

/// <summary>
/// A SET (tag 49) of CertificateChoice2 elements; SignedData gives it the implicit [0] tag.
/// </summary>
internal sealed class CertificateSet : Asn1ConstructedNode { // ExtendedCertificates, ExtendedCertificatesAndCertificates
  public CertificateSet() {
    this.Tag = 49;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder f = new Asn1Builder();
    // Each child is checked and then encoded in list order into the scratch builder before the SET
    // tag is added.
    for (int g = 0; g < this.children.Count; g++) {
      if (! (this.children[g] is Asn1Node))
        throw new CryptoException(222, "Type validation error in ExtendedCertificatesAndCertificates.");
      ((CertificateChoice2)this.children[g]).Encode(f);
    }
    f.WrapWithTag(this.Tag);
    c.Append(f.ToArray());
  }

  protected internal override Asn1Node
  CreateChild() {
    // Supplies a fresh CertificateChoice2 whenever an element node is needed.
    return new CertificateChoice2();
  }
}

/// <summary>
/// Adds nothing to AlgorithmIdentifier; it is the element type of DigestAlgorithmSet2 and is also
/// used for single digest fields.
/// </summary>
internal sealed class DigestAlgorithmId : AlgorithmIdentifier { // DigestAlgorithmIdentifier
  public DigestAlgorithmId() { }
}

/// <summary>
/// A SET (tag 49) of DigestAlgorithmId elements; encoding throws error 222 if any child has another
/// type.
/// </summary>
internal sealed class DigestAlgorithmSet2 : Asn1ConstructedNode {
  public DigestAlgorithmSet2() {
    this.Tag = 49;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder f = new Asn1Builder();
    for (int g = 0; g < this.children.Count; g++) {
      if (! (this.children[g] is DigestAlgorithmId))
        throw new CryptoException(222, "Type validation error in DigestAlgorithmIdentifiers.");
      ((DigestAlgorithmId)this.children[g]).Encode(f);
    }
    f.WrapWithTag(this.Tag);
    c.Append(f.ToArray());
  }

  protected internal override Asn1Node
  CreateChild() {
    return new DigestAlgorithmId();
  }
}

/// <summary>
/// Adds nothing to Asn1OctetString3; SignerInfo uses it to hold the signature bytes.
/// </summary>
internal sealed class AlgorithmNull : Asn1OctetString3 {
  public AlgorithmNull() { }
}

/// <summary>
/// One signer entry. Its Version selects how the signer is identified: 1 means issuer and serial, 3
/// means a [0] subject key identifier. Signed attributes [0] and unsigned attributes [1] are
/// optional and, once read, are also parsed into AttributeSet2 objects.
/// </summary>
internal sealed class SignerInfo : Asn1Node {
  internal VersionInteger Version = new VersionInteger();
  internal EncapsulatedContent2 IssuerAndSerial = new EncapsulatedContent2(); // issuerAndSerialNumber
  /// <summary>
  /// Written with tag 128, the primitive context [0], when Version is 3.
  /// </summary>
  internal ContextTaggedInteger SubjectKeyId = new ContextTaggedInteger();
  internal DigestAlgorithmId DigestAlgorithm = new DigestAlgorithmId();
  internal RawAttributeSet SignedAttributes = new RawAttributeSet(); // authenticatedAttributes OPTIONAL
  internal AlgorithmIdentifier SignatureAlgorithm = new DigestAlgorithmId(); // digestEncryptionAlgorithm
  internal AlgorithmNull Signature = new AlgorithmNull(); // encryptedDigest
  internal Asn1SetOfNode UnsignedAttributes = new Asn1SetOfNode(); // unauthenticatedAttributes OPTIONAL
  /// <summary>
  /// A parsed view of the signed attributes, built after reading. Encode also falls back to it when
  /// the raw node is not marked decoded.
  /// </summary>
  public AttributeSet2 SignedAttrsSet = null; // signedAttrs
  public AttributeSet2 UnsignedAttrsSet = null; // unSignedAttrs

  /// <summary>
  /// These flags record that attribute presence was decided, so a resumed read does not peek again.
  /// </summary>
  private bool signedAttrsChecked = false;
  private bool unsignedAttrsChecked = false;

  /// <summary>
  /// Both attribute sets start as not decoded and tagged 160 and 161, so a new SignerInfo encodes
  /// neither until read input or a caller supplies them.
  /// </summary>
  public SignerInfo() {
    this.Tag = 48;
    this.SignedAttributes.SetDecoded(false);
    this.UnsignedAttributes.SetDecoded(false);
    this.SignedAttributes.Tag = 160;
    this.UnsignedAttributes.Tag = 161;
  }

  public override void
  Encode(Asn1Builder c) {
      Asn1Builder d = new Asn1Builder();
    this.Version.Encode(d);
    // A version other than 1 or 3 writes neither identifier form here, while ReadContent throws
    // for such versions.
    if (this.Version.Value == 1)
      this.IssuerAndSerial.Encode(d);
    else if (this.Version.Value == 3) {
      this.SubjectKeyId.Tag = 128;
      this.SubjectKeyId.Encode(d);
    }
    this.DigestAlgorithm.Encode(d);
    // The raw node wins over SignedAttrsSet. SignedAttrsSet bytes are appended as they are, so
    // they must already carry their own tag.
    if (this.SignedAttributes.IsDecoded()) {
      this.SignedAttributes.SetTag(160);
      this.SignedAttributes.Encode(d);
    } else if (this.SignedAttrsSet != null)
      d.AppendRaw(this.SignedAttrsSet.ToBytes());
    this.SignatureAlgorithm.Encode(d);
    this.Signature.Encode(d);
    if (this.UnsignedAttributes.IsDecoded()) {
      this.UnsignedAttributes.SetTag(161);
      this.UnsignedAttributes.Encode(d);
    } else if (this.UnsignedAttrsSet != null)
      d.AppendRaw(this.UnsignedAttrsSet.ToBytes());
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // Each field is guarded by its own IsComplete, so calling ReadContent again on more data skips
    // the fields already finished and continues where it stopped.
    if (! this.Version.IsComplete) {
      d = this.Version.ReadFrom(c, d);
      if (! this.Version.IsComplete)
        return d;
    }
    // The version must be known before the identifier form can be chosen, which is why it is read
    // first and required to be complete.
    if (this.Version.Value == 1) {
      if (! this.IssuerAndSerial.IsComplete) {
        d = this.IssuerAndSerial.ReadFrom(c, d);
        if (! this.IssuerAndSerial.IsComplete)
          return d;
      }
    } else if (this.Version.Value == 3) {
      if (! this.SubjectKeyId.IsComplete) {
        d = this.SubjectKeyId.ReadFrom(c, d);
        if (! this.SubjectKeyId.IsComplete)
          return d;
      }
    } else
      throw new CryptoException(446, "not supported version number");
    if (! this.DigestAlgorithm.IsComplete) {
      d = this.DigestAlgorithm.ReadFrom(c, d);
      if (! this.DigestAlgorithm.IsComplete)
        return d;
    }
    // Presence of signed attributes is judged from one peeked byte. If the buffer ends here, the
    // method returns and the decision is made on a later call.
    if (! this.signedAttrsChecked) {
      if (! (d < c.Length))
        return d;
      this.MarkSignedAttrs(c, d);
    }
    if (this.SignedAttributes.IsDecoded()) {
      if (! this.SignedAttributes.IsComplete) {
        d = this.SignedAttributes.ReadFrom(c, d);
        if (! this.SignedAttributes.IsComplete)
          return d;
      }
    }
    if (! this.SignatureAlgorithm.IsComplete) {
      d = this.SignatureAlgorithm.ReadFrom(c, d);
      if (! this.SignatureAlgorithm.IsComplete)
        return d;
    }
    if (! this.Signature.IsComplete) {
      d = this.Signature.ReadFrom(c, d);
      if (! this.Signature.IsComplete)
        return d;
    }
    // Unsigned attributes are looked for only if bytes of this element remain after the signature;
    // if the buffer ends first, more data is awaited.
    if (this.IsIndefinite || this.HasMoreContent(c, d)) {
      // Beyond the element's own bounds check, at least one byte must be in the buffer before the
      // tag can be peeked.
      if (! (d < c.Length))
        return d;
      if (! this.unsignedAttrsChecked)
        this.MarkUnsignedAttrs(c, d);
      if (this.UnsignedAttributes.IsDecoded()) {
        if (! this.UnsignedAttributes.IsComplete) {
          d = this.UnsignedAttributes.ReadFrom(c, d);
          if (! this.UnsignedAttributes.IsComplete)
            return d;
        }
      }
    }
    // Attribute views are built only after the end of contents has been consumed and only once,
    // because of the null check; they are decoded from the re-encoded raw node, not from the input
    // slice.
    d = this.ReadEndOfContents(c, d);
    if (this.SignedAttributes.IsDecoded())
      if (this.SignedAttributes.IsComplete)
        if (this.SignedAttrsSet == null) {
          this.SignedAttrsSet = new AttributeSet2(160);
          this.SignedAttrsSet.Decode(new AsnReader(this.SignedAttributes.GetEncoded()));
        }
    if (this.UnsignedAttributes.IsDecoded())
      if (this.UnsignedAttributes.IsComplete)
        if (this.UnsignedAttrsSet == null) {
          this.UnsignedAttrsSet = new AttributeSet2(161);
          this.UnsignedAttrsSet.Decode(new AsnReader(this.UnsignedAttributes.GetEncoded()));
        }
    return d;
  }

  /// <summary>
  /// Any byte other than 160 marks the signed attributes absent, and the flag stops the byte from
  /// being examined again.
  /// </summary>
  protected internal void
  MarkSignedAttrs(byte[] c, int d) {
    if (this.ReadByte(c, d) == 160)
      this.SignedAttributes.SetDecoded(true);
    else
      this.SignedAttributes.SetDecoded(false);
    this.signedAttrsChecked = true;
  }

  /// <summary>
  /// The test is a bit mask, so any tag byte with both the 0x80 and 0x20 bits set counts as
  /// present: 161 matches, and so do 160 and 163.
  /// </summary>
  protected internal void
  MarkUnsignedAttrs(byte[] c, int d) {
    if ((this.ReadByte(c, d) & 160) == 160)
      this.UnsignedAttributes.SetDecoded(true);
    else
      this.UnsignedAttributes.SetDecoded(false);
    this.unsignedAttrsChecked = true;
  }
}

/// <summary>
/// A SET (tag 49) of SignerInfo elements; encoding throws error 222 if a child has any other type.
/// </summary>
internal sealed class SignerInfoSet2 : Asn1ConstructedNode { // Signers
  public SignerInfoSet2() {
    this.Tag = 49;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder f = new Asn1Builder();
    for (int g = 0; g < this.children.Count; g++) {
      if (! (this.children[g] is SignerInfo))
        throw new CryptoException(222, "Type validation error in SignerInfos.");
      ((SignerInfo)this.children[g]).Encode(f);
    }
    f.WrapWithTag(this.Tag);
    c.Append(f.ToArray());
  }

  protected internal override Asn1Node
  CreateChild() {
    return new SignerInfo();
  }
}

/// <summary>
/// Signed-data SEQUENCE: version, digest algorithms, content info, optional implicit [0]
/// certificates, optional [1] CRLs, then signer infos. The reader can resume after partial input,
/// because it skips completed fields and remembers optional-field decisions.
/// </summary>
internal sealed class SignedData : Asn1Node {
  internal VersionInteger Version = new VersionInteger(); // version
  internal DigestAlgorithmSet2 DigestAlgorithms = new DigestAlgorithmSet2(); // digestAlgorithms, DigestAlgorithmIdentifiers
  internal ContentInfoSequence2 Content3 = new ContentInfoSequence2(); // contentInfo
  internal CertificateSet Certificates = new CertificateSet(); // extendedCertsAndCerts, implicit, optional
  internal Asn1SetOfNode Crls = new Asn1SetOfNode(); // crls, implicit, optional
  internal SignerInfoSet2 SignerInfos = new SignerInfoSet2(); // sinfs, signers

  private bool certificatesChecked = false;
  private bool crlsChecked = false;

  public SignedData() {
    this.Tag = 48;
    this.Certificates.Tag = 160;
    this.Crls.SetDecoded(false);
  }

  /// <summary>
  /// Same as the default constructor except that the content info is built with the supplied sink,
  /// which is passed on to ContentInfoSequence2.
  /// </summary>
  public SignedData(IBlockWriterSink c) {
    this.Content3 = new ContentInfoSequence2(c);
    this.Tag = 48;
    this.Certificates.Tag = 160;
    this.Crls.SetDecoded(false);
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    // Encoding always writes version 1, whatever value was read or assigned before.
    this.Version.Value = 1;
    this.Version.Encode(d);
    this.DigestAlgorithms.Encode(d);
    this.Content3.Encode(d);
    // The certificates and CRLs are written only when marked decoded, with their tags set again to
    // [0] and [1] just before encoding.
    if (this.Certificates.IsDecoded()) {
      this.Certificates.SetTag(160);
      this.Certificates.Encode(d);
    }
    if (this.Crls.IsDecoded()) {
      this.Crls.SetTag(161);
      this.Crls.Encode(d);
    }
    this.SignerInfos.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // Every field is guarded by IsComplete, so a second call with a longer buffer continues after
    // the last completed field.
    if (! this.Version.IsComplete) {
      d = this.Version.ReadFrom(c, d);
      if (! this.Version.IsComplete)
        return d;
    }
    if (! this.DigestAlgorithms.IsComplete) {
      d = this.DigestAlgorithms.ReadFrom(c, d);
      if (! this.DigestAlgorithms.IsComplete)
        return d;
    }
    if (! this.Content3.IsComplete) {
      d = this.Content3.ReadFrom(c, d);
      if(! this.Content3.IsComplete)
        return d;
    }
    // An optional field's presence needs one byte to peek at. When the buffer ends, this returns
    // without setting the flag, so the check repeats later.
    if (! this.certificatesChecked) {
      if (! (d < c.Length))
        return d;
      this.CheckCertificates(c, d);
    }
    if (this.Certificates.IsDecoded()) {
      if (! this.Certificates.IsComplete) {
        d = this.Certificates.ReadFrom(c, d);
        if (! this.Certificates.IsComplete)
          return d;
      }
    }
    if (! this.crlsChecked) {
      if (! (d < c.Length))
        return d;
      this.CheckCrls(c, d);
    }
    if (this.Crls.IsDecoded()) {
      if (! this.Crls.IsComplete) {
        d = this.Crls.ReadFrom(c, d);
        if (! this.Crls.IsComplete)
          return d;
      }
    }
    if (! this.SignerInfos.IsComplete) {
      d = this.SignerInfos.ReadFrom(c, d);
      if (! this.SignerInfos.IsComplete)
        return d;
    }
    d = this.ReadEndOfContents(c, d);
    return d;
  }

  private void
  CheckCertificates(byte[] c, int d) {
    // Sets or clears Decoded on every check, so the result always reflects the byte that was
    // peeked.
    if (this.ReadByte(c, d) == 160)
      this.Certificates.SetDecoded(true);
    else
      this.Certificates.SetDecoded(false);
    this.certificatesChecked = true;
  }

  private void
  CheckCrls(byte[] c, int d) {
    if (this.ReadByte(c, d) == 161)
      this.Crls.SetDecoded(true);
    else
      this.Crls.SetDecoded(false);
    this.crlsChecked = true;
  }
}

/// <summary>
/// Adds nothing to Asn1OctetString3; it serves as the Parameters type of AlgorithmIdentifier2.
/// </summary>
internal sealed class NullMarker : Asn1OctetString3 {
  public NullMarker() { }
}

/// <summary>
/// A SEQUENCE of a digest algorithm followed by a NullMarker parameter, read and written in that
/// order.
/// </summary>
internal sealed class AlgorithmIdentifier2 : Asn1Node {
  internal DigestAlgorithmId Algorithm = new DigestAlgorithmId(); // MDAlgorithmIdentifier
  internal NullMarker Parameters = new NullMarker();

  public AlgorithmIdentifier2() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.Algorithm.Encode(d);
    this.Parameters.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.Algorithm.ReadFrom(c, d);
    if (! this.Algorithm.IsComplete)
      return d;
    d = this.Parameters.ReadFrom(c, d);
    if (! this.Parameters.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

internal sealed class OptionalParameters : AlgorithmIdentifier {
  public OptionalParameters() { }
}

/// <summary>
/// A SEQUENCE of a content type, an OptionalParameters field and a ContentInfoSequence2 payload.
/// The sink constructor passes its sink on to the payload.
/// </summary>
internal sealed class ContentInfo : Asn1Node {
  internal VersionInteger ContentType = new VersionInteger();
  internal OptionalParameters ContentEmpty = new OptionalParameters();

  internal ContentInfoSequence2 Payload = new ContentInfoSequence2();

  public ContentInfo() {
    this.Tag = 48;
  }

  public ContentInfo(IBlockWriterSink c) {
    this.Tag = 48;
    this.Payload = new ContentInfoSequence2(c);
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.ContentType.Encode(d);
    this.ContentEmpty.Encode(d);
    this.Payload.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.ContentType.ReadFrom(c, d);
    if (! this.ContentType.IsComplete)
      return d;
    d = this.ContentEmpty.ReadFrom(c, d);
    if (! this.ContentEmpty.IsComplete)
      return d;
    d = this.Payload.ReadFrom(c, d);
    if (! this.Payload.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A node with tag 4 whose content is skipped, not parsed: reading marks it complete and moves the
/// offset forward by Length. For example, d = 10 with Length 5 returns 15.
/// </summary>
internal sealed class FixedLengthBlock : Asn1Node {
  public FixedLengthBlock() {
    this.Tag = 4;
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    this.IsComplete = true;
    return d + this.Length;
  }
}

/// <summary>
/// A SEQUENCE of a VersionInteger followed by a ContentInfoBody, read and written in that order.
/// </summary>
internal sealed class IssuerSerial : Asn1Node {
    internal VersionInteger Issuer = new VersionInteger();
    internal ContentInfoBody SerialNumber = new ContentInfoBody();

    public IssuerSerial() {
      this.Tag = 48;
    }

    public override void
    Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.Issuer.Encode(d);
    this.SerialNumber.Encode(d);
      d.WrapWithTag(this.Tag);
      c.Append(d.ToArray());
    }

    protected internal override int
    ReadContent(byte[] c, int d) {
    d = this.Issuer.ReadFrom(c, d);
    if (! this.Issuer.IsComplete)
      return d;
    d = this.SerialNumber.ReadFrom(c, d);
    if (! this.SerialNumber.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
    }
}

/// <summary>
/// A SEQUENCE of a ContentMarker identifier followed by an octet string, read and written in that
/// order.
/// </summary>
internal class RecipientInfo : Asn1Node {
  internal ContentMarker Identifier = new ContentMarker();
  internal Asn1OctetString3 EncryptedKey = new Asn1OctetString3();

  public RecipientInfo() {
      this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
      Asn1Builder d = new Asn1Builder();
      this.Identifier.Encode(d);
      this.EncryptedKey.Encode(d);
      d.WrapWithTag(this.Tag);
      c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
      d = this.Identifier.ReadFrom(c, d);
      if (! this.Identifier.IsComplete)
        return d;
      d = this.EncryptedKey.ReadFrom(c, d);
      if (! this.EncryptedKey.IsComplete)
        return d;
    d = this.ReadEndOfContents(c, d);
    return d;
    }
}

/// <summary>
/// Adds nothing to AlgorithmIdentifier; it is the Identifier type of RecipientInfo.
/// </summary>
internal sealed class ContentMarker : AlgorithmIdentifier {
  public ContentMarker() { }
}

/// <summary>
/// An extension SEQUENCE: an identifier OID, an optional BOOLEAN (tag 1) critical flag, and an
/// octet string value.
/// </summary>
internal sealed class Extension : Asn1Node {
  internal Asn1ObjectIdentifier2 ExtnId = new Asn1ObjectIdentifier2(); // extnID
  internal Asn1Node Critical = new Asn1Node(); // critical, boolean
  internal Asn1OctetString3 ExtnValue = new Asn1OctetString3(); // extnValue, octet string

  private bool criticalChecked = false;

  public Extension() {
    this.Tag = 48;
    this.Critical.SetTag(1);
  }

  public override void
  Encode(Asn1Builder c) {
      Asn1Builder d = new Asn1Builder();
      this.ExtnId.Encode(d);
    if (this.Critical.IsDecoded())
      this.Critical.Encode(d);
      this.ExtnValue.Encode(d);
      d.WrapWithTag(this.Tag);
      c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.ExtnId.ReadFrom(c, d);
    if (! this.ExtnId.IsComplete)
      return d;
    // The critical flag's presence is decided once, from the byte after the OID; it needs that
    // byte to be in the buffer.
    if (! this.criticalChecked) {
      if (! (d < c.Length))
        return d;
      this.CheckCritical(c, d);
    }
    // The critical node's completeness is not checked here before the value is read.
    if (this.Critical.IsDecoded())
      d = this.Critical.ReadFrom(c, d);
    d = this.ExtnValue.ReadFrom(c, d);
    if (! this.ExtnValue.IsComplete)
      return d;
    d = this.ReadEndOfContents(c, d);
    return d;
  }

  /// <summary>
  /// A byte other than 1 means the BOOLEAN is absent and the next element is taken to be the
  /// extension value.
  /// </summary>
  private void
  CheckCritical(byte[] c, int d) {
      if (this.ReadByte(c, d) == 1)
        this.Critical.SetDecoded(true);
      else
        this.Critical.SetDecoded(false);
    this.criticalChecked = true;
  }
}

/// <summary>
/// A SEQUENCE of Extension elements; encoding throws error 222 for any other child type.
/// </summary>
internal sealed class ExtensionSet : Asn1ConstructedNode { // Extensions
  public ExtensionSet() {
      this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
      Asn1Builder f = new Asn1Builder();
      for (int g = 0; g < this.children.Count; g++) {
        if (! (this.children[g] is Extension))
            throw new CryptoException(222, "Type validation error in Extensions.");
        ((Extension)this.children[g]).Encode(f);
      }
      f.WrapWithTag(this.Tag);
      c.Append(f.ToArray());
  }

  protected internal override Asn1Node
  CreateChild() {
    return new Extension();
  }
}

/// <summary>
/// A SEQUENCE of GeneralName2 elements; encoding throws error 222 for any other child type.
/// </summary>
internal sealed class GeneralNames2 : Asn1ConstructedNode { // GeneralNames
  public GeneralNames2() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder f = new Asn1Builder();
    for (int g = 0; g < this.children.Count; g++) {
      if (! (this.children[g] is GeneralName2))
        throw new CryptoException(222, "Type validation error in Extensions.");
      ((GeneralName2)this.children[g]).Encode(f);
    }
    f.WrapWithTag(this.Tag);
    c.Append(f.ToArray());
  }

  protected internal override Asn1Node
  CreateChild() {
    return new GeneralName2();
  }
}

/// <summary>
/// One general name, stored as a string together with the low four bits of its context tag. On
/// read, the choice number picks the inner node type, and the decoded value is turned into text.
/// </summary>
internal sealed class GeneralName2 : Asn1Node {
  internal string Value = ""; // name
  /// <summary>
  /// Holds the low four bits of the tag byte, which ReadFrom and Encode use to pick a case.
  /// </summary>
  internal int TagNumber = 0; // type

  public GeneralName2() {
    this.Tag = 160;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    d.WrapWithTag(this.Tag);
    // Only the low four bits of the tag select the encoding, so a tag of 0x82 and a tag of 0xa2
    // both take case 2.
    this.TagNumber = this.Tag & 15;
    switch (this.Tag & 15) {
      case 1 :
	d.AppendRaw(ByteArrayHelper.GetBytes(this.Value));
	break;
      case 2 :
	d.AppendRaw(ByteArrayHelper.GetBytes(this.Value));
	break;
      case 6 :
	d.AppendRaw(ByteArrayHelper.GetBytes(this.Value));
	break;
      case 7 :
        string[] h = ByteArrayHelper.Split(this.Value, ".");
        if (h.Length != 4) 
          throw new CryptoException(this.Value + " not supported");
	byte[] m = new byte[4];
	m[0] = (byte)((int.Parse(h[0])) & 0xff);
	m[1] = (byte)((int.Parse(h[1])) & 0xff);
	m[2] = (byte)((int.Parse(h[2])) & 0xff);
	m[3] = (byte)((int.Parse(h[3])) & 0xff);
	d.AppendRaw(m);
	break;
      // Cases 0 and 8, and any other number, throw rather than encode.
      case 0 :
      case 8 :
      default :
	throw new CryptoException("SubjectAltName:" + this.Tag + " not supported.");
    }
    c.Append(d.ToArray());
  }

  public override int
  ReadFrom(byte[] c, int d) {
    // With no byte left, nothing is read and the offset is returned unchanged.
    if (! (d < c.Length))
      return d;
    int f = d;
    Asn1Node g = null;
    // The choice number is the low four bits of the first byte, so a byte of 0xa0 gives 0 and a
    // byte of 0x87 gives 7.
    int h = (this.ReadByte(c, d) & 15);
    this.TagNumber = h;
    switch (h) {
      case 0 : g = new ContentAttribute();
               break;
      case 1 : g = new Asn1Ia5String2();
               break;
      case 2 : g = new Asn1Ia5String2();
               break;
      case 6 : g = new Asn1Ia5String2();
               break;
      case 7 :
      default : g = new Asn1OctetString3();
               break;
    }
    // The stored tag is rebuilt as 0x80 plus the choice number, which drops the constructed bit of
    // the input tag.
    this.Tag = h | 128;
    // The inner node takes on the exact input tag byte, so its own tag check matches whatever form
    // the input used.
    g.SetTag(this.ReadByte(c, d));
    d = g.ReadFrom(c, d);
    // On partial input this returns the starting offset, not the partial position, so the caller
    // can retry the whole name later.
    if (! g.IsComplete)
      return f;
    // For choice 0 with this specific OID, the text is taken from the wrapped value's content up
    // to its first zero byte, or the whole content when it has no zero.
    if ((h == 0) && (((ContentAttribute)g).Oid.Oid.Equals("1.3.6.1.4.1.311.20.2.3"))) {
	byte[] x = ((ContentAttribute)g).Values.wrappedValue.Content;
    int aa = 0;
    for (aa = 0; ((aa < x.Length) && (x[aa] != 0)); aa++) ;
	this.Value = ByteArrayHelper.GetString(x, 0, aa);
    } else if (h == 7) {
	if (g.Content.Length != 4)
	    throw new CryptoException(446, "Error decoding.");
	this.Value = (g.Content[0] & 0xff) + "." +
	         (g.Content[1] & 0xff) + "." +
		 (g.Content[2] & 0xff) + "." +
		 (g.Content[3] & 0xff);
    } else
      this.Value = ByteArrayHelper.DecodeString(g.Content);
    // This node reports the inner node's header length and length, because the inner node did the
    // actual parsing.
    this.HeaderLength = g.HeaderLength;
    this.Length = g.Length;
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A SEQUENCE of an OID followed by an explicit [0] value. The value's inner type is chosen from
/// the OID, and values under other OIDs are not read.
/// </summary>
internal sealed class ContentAttribute : Asn1Node { // GeneralName with PrincipalName
  internal Asn1ObjectIdentifier2 Oid = new Asn1ObjectIdentifier2(); // uPNName, DerObjectIdentifier
  internal ExplicitWrapper Values = new ExplicitWrapper(0xa0); // [0] uPNValue

  public ContentAttribute() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.Oid.Encode(d);
    this.Values.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.Oid.ReadFrom(c, d);
    if (! this.Oid.IsComplete)
      return d;
    // The first listed OID reads its value as a UTF-8 string and the second as an octet string;
    // any other OID goes straight to the end-of-contents step.
    if (this.Oid.Oid.Equals("1.3.6.1.4.1.311.20.2.3")) {
      d = this.Values.ReadWrapped(c, d, new Asn1Utf8String2());
      if (! this.Values.IsComplete)
	return d;
    } else if (this.Oid.Oid.Equals("1.3.6.1.4.1.311.25.1")) {
      d = this.Values.ReadWrapped(c, d, new Asn1OctetString3());
      if (! this.Values.IsComplete)
	return d;
    }
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A SEQUENCE of object identifiers; encoding throws error 222 for any other child type.
/// </summary>
internal sealed class KeyPurposeSet : Asn1ConstructedNode {
  public KeyPurposeSet() {
    this.Tag = 48;
  }
  
  public override void
  Encode(Asn1Builder c) {
      Asn1Builder f = new Asn1Builder();
      for (int g = 0; g < this.children.Count; g++) {
        if (! (this.children[g] is Asn1ObjectIdentifier2))
	    throw new CryptoException(222, "Type validation error in ExtKeyUsage.");
        ((Asn1ObjectIdentifier2)this.children[g]).Encode(f);
      }
      f.WrapWithTag(this.Tag);
      c.Append(f.ToArray());
  }

  protected internal override Asn1Node
  CreateChild() {
    return new Asn1ObjectIdentifier2();
  }
}

/// <summary>
/// A node with tag 4 whose content is parsed as a CertificateBody, after which the body's content
/// bytes are taken from the input buffer.
/// </summary>
internal sealed class SignatureBlock : Asn1Node {
  internal CertificateBody Certificate = new CertificateBody();
  private byte[] certificateBytes = null;

  public SignatureBlock() {
    this.Tag = 4; // implicit
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.Certificate.ReadFrom(c, d);
    d = this.ReadEndOfContents(c, d);
    // Reading continues through end of contents even if the body is incomplete, since no
    // IsComplete check is made between these calls.
    this.certificateBytes = Certificate.GetContentBytes(c);
    return d;
  }
}

/// <summary>
/// A certificate-like SEQUENCE: five fixed fields read in order, then a series of optional trailing
/// elements, each recognised by its first byte and read only while content remains.
/// </summary>
internal sealed class CertificateBody : Asn1Node {
  internal CertificateOptions Optionals;
  internal Asn1BigInteger Serial; // serialnumber, optional
  internal ExplicitVersion VersionTag; // [0], optional
  internal ExplicitExtensions ExtensionsTag; // [1], optional
  internal Asn1Integer2 VersionNumber = new Asn1Integer2(); // version
  internal Asn1ObjectIdentifier2 Issuer = new Asn1ObjectIdentifier2();
  internal ValidityPeriod2 Validity = new ValidityPeriod2(); // validity period
  internal Asn1BigInteger Subject = new Asn1BigInteger(); // subject
  internal Asn1Time2 PublicKeyInfo = new Asn1Time2();

  internal bool hasVersion = false;

  public CertificateBody() {
    this.Tag = 48;
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // The fixed fields are read without IsComplete checks, so this reader expects the whole
    // element to be in the buffer.
    d = this.VersionNumber.ReadFrom(c, d);
    d = this.Issuer.ReadFrom(c, d);
    d = this.Validity.ReadFrom(c, d);
    d = this.Subject.ReadFrom(c, d);
    d = this.PublicKeyInfo.ReadFrom(c, d);
    // A nested SEQUENCE (48) after the fixed fields is read as CertificateOptions.
    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 48)) {
      this.Optionals = new CertificateOptions();
      d = this.Optionals.ReadFrom(c, d);
    }
    // A BOOLEAN (tag 1) is handled by hand: the offset steps over the tag and length bytes, and
    // the next byte is the value, where 255 sets hasVersion. The offset then moves one more byte,
    // three in all.
    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 1)) {
	d = d + 2;
	if (c[d] == 255)
	  this.hasVersion = true;
	else
	  this.hasVersion = false;
	d = d + 1;
    }
    // The remaining optional elements are tried in a fixed order, INTEGER (2), then [0], then [1];
    // an element appearing out of that order is not picked up.
    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 2)) {
      this.Serial = new Asn1BigInteger();
      d = this.Serial.ReadFrom(c, d);
    }

    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 0xa0)) {
      this.VersionTag = new ExplicitVersion();
      d = this.VersionTag.ReadFrom(c, d);
    }

    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 0xa1)) {
      this.ExtensionsTag = new ExplicitExtensions();
      d = this.ExtensionsTag.ReadFrom(c, d);
    }
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A SEQUENCE of an algorithm identifier followed by an octet string. ReadContent reads both with
/// no completeness checks.
/// </summary>
internal sealed class ValidityPeriod2 : Asn1Node { // validity
  internal AlgorithmIdentifier Algorithm = new AlgorithmIdentifier();
  internal Asn1OctetString3 Parameters = new Asn1OctetString3();

  public ValidityPeriod2() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.Algorithm.Encode(d);
    this.Parameters.Encode(d);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    d = this.Algorithm.ReadFrom(c, d);
    d = this.Parameters.ReadFrom(c, d);
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A SEQUENCE holding an INTEGER and two optional implicitly tagged integers, [0] as 128 and [1] as
/// 129; a unique-id field is non-null only when it was read or assigned.
/// </summary>
internal sealed class CertificateOptions : Asn1Node {
  internal Asn1Integer2 IssuerUniqueId;
  internal Asn1Integer2 SubjectUniqueId;
  internal Asn1Integer2 ExplicitSerial = new Asn1Integer2();

  public CertificateOptions() {
    this.Tag = 48;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.ExplicitSerial.Encode(d);
    if (this.IssuerUniqueId != null) {
      this.IssuerUniqueId.SetTag(128);
      this.IssuerUniqueId.Encode(d);
    }
    if (this.SubjectUniqueId != null) {
      this.SubjectUniqueId.SetTag(129);
      this.SubjectUniqueId.Encode(d);
    }
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // Each element is read only if content remains and its tag byte matches, so the elements must
    // appear in the order INTEGER, 128, 129.
    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 2))
      d = this.ExplicitSerial.ReadFrom(c, d);
    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 128)) {
      this.IssuerUniqueId = new Asn1Integer2();
      this.IssuerUniqueId.SetTag(128);
      d = this.IssuerUniqueId.ReadFrom(c, d);
    }
    if (this.HasMoreContent(c, d) && (this.ReadByte(c, d) == 129)) {
      this.SubjectUniqueId = new Asn1Integer2();
      this.SubjectUniqueId.SetTag(129);
      d = this.SubjectUniqueId.ReadFrom(c, d);
    }
    d = this.ReadEndOfContents(c, d);
    return d;
  }
}

/// <summary>
/// A bare node with tag 160; it parses no structure beyond what Asn1Node gives it.
/// </summary>
internal sealed class ExplicitVersion : Asn1Node {
  public ExplicitVersion() {
    this.Tag = 160;
  }
}

/// <summary>
/// A bare node with tag 161; it parses no structure beyond what Asn1Node gives it.
/// </summary>
internal sealed class ExplicitExtensions : Asn1Node {
  public ExplicitExtensions() {
    this.Tag = 161;
  }
}

/// <summary>
/// A SEQUENCE of three fixed fields, an optional [0] extension set, and any leftover bytes up to
/// the element's end. The leftover bytes are kept raw so that Encode writes them back after the
/// extensions.
/// </summary>
internal class CertificateRequest : Asn1Node {
  internal VersionInteger Version = new VersionInteger(); // version
  internal SignatureParameters SignatureAlgorithm = new SignatureParameters();
  internal SignatureValue Signature = new SignatureValue();

  internal RawAttributeSet Extensions = new RawAttributeSet();
  /// <summary>
  /// Unparsed bytes between the end of the known fields and the end of the element; Encode writes
  /// them last and unchanged.
  /// </summary>
  internal byte[] TrailingBytes = null;

  private bool extensionsChecked = false;
  
  public CertificateRequest() {
    this.Tag = 48;
    this.Extensions.SetDecoded(false);
    this.Extensions.Tag = 160;
  }

  public override void
  Encode(Asn1Builder c) {
    Asn1Builder d = new Asn1Builder();
    this.Version.Encode(d);
    this.SignatureAlgorithm.Encode(d);
    this.Signature.Encode(d);
    if (this.Extensions.IsDecoded()) {
      this.Extensions.SetTag(160);
      this.Extensions.Encode(d);
    }
    if (this.TrailingBytes != null)
      d.AppendRaw(this.TrailingBytes);
    d.WrapWithTag(this.Tag);
    c.Append(d.ToArray());
  }

  protected internal override int
  ReadContent(byte[] c, int d) {
    // f is the end offset of this element's content. For example, d = 4 with Length 100 gives f =
    // 104, the limit used below.
    int f = d + this.Length;
    d = this.Version.ReadFrom(c, d);
    if (! this.Version.IsComplete)
      return d;
    d = this.SignatureAlgorithm.ReadFrom(c, d);
    if (! this.SignatureAlgorithm.IsComplete)
      return d;
    d = this.Signature.ReadFrom(c, d);
    if (! this.Signature.IsComplete)
      return d;
    // When the three fixed fields exactly fill the content, there are no extensions or trailing
    // bytes to look for.
    if (d == f) {
      d = this.ReadEndOfContents(c, d);
      return d;
    }
    // The extension check needs a byte to peek at. If the buffer ends, the flag stays false and
    // the check repeats on a later call.
    if (! this.extensionsChecked) {
      if (! (d < c.Length))
	return d;
      this.CheckExtensions(c, d);
    }
    if (this.Extensions.IsDecoded()) {
      d = this.Extensions.ReadFrom(c, d);
    }
    // Bytes are captured only when the fields stopped short of f and the whole element is in the
    // buffer. For example, d = 90 with f = 104 copies 14 bytes and moves d to 104.
    if ((d < f) && (! (f > c.Length))) {
      this.TrailingBytes = ByteArrayHelper.CopyRange(c, d, f - d);
      d = f;
    }
    d = this.ReadEndOfContents(c, d);
    return d;
  }

  private void
  CheckExtensions(byte[] c, int d) {
    // Only a byte of 0xa0 marks extensions as present. Otherwise the constructor's false stays in
    // place, and the flag records that the check was made.
    if (this.ReadByte(c, d) == 0xa0)
      this.Extensions.SetDecoded(true);
    this.extensionsChecked = true;
  }
}

/// <summary>
/// Behaves as Asn1OctetString3. SymbolTable is a static field, so it is shared by all instances.
/// </summary>
internal sealed class SignatureValue : Asn1OctetString3 {
  internal static char[] SymbolTable;
  public SignatureValue() { }
}

/// <summary>
/// Adds nothing to AlgorithmIdentifier; it is the type of CertificateRequest's signature algorithm
/// field.
/// </summary>
internal sealed class SignatureParameters : AlgorithmIdentifier {
  public SignatureParameters() {
  }
}

#endregion Auxiliary classes
}
