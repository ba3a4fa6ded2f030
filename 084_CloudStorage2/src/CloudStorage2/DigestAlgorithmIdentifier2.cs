/*
 * A distinct type whose behaviour all comes from AlgorithmIdentifierSequence.
 */
namespace CloudStorage2 {
internal sealed class DigestAlgorithmIdentifier2 : AlgorithmIdentifierSequence
{
  public DigestAlgorithmIdentifier2() { }
}
}
