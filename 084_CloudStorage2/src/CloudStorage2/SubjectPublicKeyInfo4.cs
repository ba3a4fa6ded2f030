/*
 * Decodes a SEQUENCE of an algorithm identifier and a bit string, then turns the bit string into
 * Key according to the algorithm OID. The RSA OIDs give a two-value sequence, DSA gives an
 * octet-string element, and the EC, Ed and X OIDs give a bit string. Encode writes only the
 * algorithm and the original bits, never Key.
 */
namespace CloudStorage2 {
using System;

internal sealed class SubjectPublicKeyInfo4 : Asn1Element
{
  internal AlgorithmIdentifierSequence Algorithm = new AlgorithmIdentifierSequence();
  internal Asn1BitString KeyBits = new Asn1BitString();
  /// <summary>
  /// Null until a full decode. Any OID outside the listed ones throws code 225 before Key is
  /// assigned.
  /// </summary>
  internal Asn1Element Key = null;
  
  public SubjectPublicKeyInfo4() { tagNumber = 48; }


  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    this.Algorithm.Encode(codec);
    KeyBits.Encode(codec);

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    offset = this.Algorithm.DecodeFrom(data, offset);
    if (!this.Algorithm.complete) return offset;
    
    offset = KeyBits.DecodeFrom(data, offset);
    if (!KeyBits.complete) return offset;
    
    // Decode the key in the form of its algorithm.
    byte[] bits = KeyBits.content;
    
    // The first bit-string byte counts the unused bits. Only 0 is accepted, because the key bytes
    // are taken whole.
    if (bits[0] != 0) throw new CodecException(225, "Unrecognized public key format.");
    
    // For example, a bit string of 271 bytes gives a keyData of 270 bytes once the unused-bits
    // byte is dropped.
    byte[] keyData = new byte[bits.Length - 1];
    System.Array.Copy(bits, 1, keyData, 0, keyData.Length); // leaving out the unused bits field
    
    if (this.Algorithm.algorithmIdentifier.oid.Equals("1.2.840.113549.1.1.1") || this.Algorithm.algorithmIdentifier.oid.Equals("1.2.840.113549.1.1.10")) // rsaEncryption, rsaPSS
    {
      Key = new PublicKeyPairSequence(); // SEQUENCE (modulus, publicExponent)
      // Key parses from its own buffer starting at 0, so its offsets never mix with those of data.
      Key.DecodeFrom(keyData, 0);
    }
    else if (this.Algorithm.algorithmIdentifier.oid.Equals("1.2.840.10040.4.1")) // id_dsa (RFC3279.2.3.2)
    {
      Key = new Asn1OctetString2();
      Key.DecodeFrom(keyData, 0);
    }
    else if (this.Algorithm.algorithmIdentifier.oid.Equals("1.2.840.10045.2.1")) // id_ecPublicKey (RFC3279.2.3.5)
    {
      Key = new Asn1BitString(keyData);
    }
    else if (this.Algorithm.algorithmIdentifier.oid.Equals("1.3.101.112") || (this.Algorithm.algorithmIdentifier.oid.Equals("1.3.101.113"))) // Ed25519, Ed448
    {
      Key = new Asn1BitString(keyData);
    }
    else if (this.Algorithm.algorithmIdentifier.oid.Equals("1.3.101.110") || (this.Algorithm.algorithmIdentifier.oid.Equals("1.3.101.111"))) // X25519, X448
    {
      Key = new Asn1BitString(keyData);
    }
    else
      throw new CodecException(225, "Unrecognized public key format (algorithm: " + this.Algorithm.algorithmIdentifier.oid + ").");
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
