/*
 * A distinct octet-string type whose behaviour all comes from Asn1OctetString.
 */
namespace CloudStorage2 {
internal sealed class EmptyPrimitive2 : Asn1OctetString // OCTET_STRING
{
  public EmptyPrimitive2() { }
}
}
