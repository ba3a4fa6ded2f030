/*
 * Encode writes a SEQUENCE holding an algorithm SEQUENCE that contains only Oid, then Payload with
 * tag 3. It builds this with the codec's Begin/EndSequence pairs instead of SetOuterTag.
 */
namespace CloudStorage2 {
internal sealed class ParameterizedAlgorithm : Asn1Element
{
  internal string Oid;
  internal byte[] Payload;

  public ParameterizedAlgorithm() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    codec.BeginSequence(); // outer sequence
    codec.BeginSequence(); // algorithm identifier
    codec.WriteOidString(this.Oid);
    
    codec.EndSequence();
    codec.WriteUnsignedInteger(Payload, 3);
    codec.EndSequence();

    output.WriteBlock(codec.BuildEncoded());
  }
}
}
