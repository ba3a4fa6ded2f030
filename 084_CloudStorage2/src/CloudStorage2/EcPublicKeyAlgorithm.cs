/*
 * Encode builds an inner SEQUENCE from a fixed algorithm OID and CurveOid, nests it as the first
 * item of an outer SEQUENCE, and then appends Parameters with tag 3 as a bit string.
 */
namespace CloudStorage2 {
internal sealed class EcPublicKeyAlgorithm : Asn1Element
{
  internal string CurveOid;
  internal byte[] Parameters;

  public EcPublicKeyAlgorithm() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec algorithm = new AsnCodec(); // Algorithm identifier
    algorithm.SetSequenceTag();
    algorithm.WriteOidString("1.2.840.10045.2.1");

    algorithm.WriteOidString(this.CurveOid); // named curve

    AsnCodec info = new AsnCodec();
    info.SetSequenceTag();
    info.WriteBlock(algorithm.BuildEncoded());
    info.WriteUnsignedInteger(Parameters, 3); // as BIT STRING

    output.WriteBlock(info.BuildEncoded());
  }
}
}
