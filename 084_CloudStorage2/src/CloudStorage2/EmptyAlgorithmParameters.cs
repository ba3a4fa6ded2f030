/*
 * A distinct type whose behaviour all comes from AlgorithmIdentifierSequence.
 */
namespace CloudStorage2 {
internal sealed class EmptyAlgorithmParameters : AlgorithmIdentifierSequence
{
  public EmptyAlgorithmParameters() { }
}
}
