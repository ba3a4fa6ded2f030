/*
 * Presets an algorithm identifier whose parameters node is a nested digest identifier, with the
 * nested identifier's own parameters marked absent.
 */
namespace CloudStorage2 {
internal sealed class MaskGenAlgorithm2 : AlgorithmIdentifierSequence
{
  internal DigestAlgorithmIdentifier2 DigestInfo = new DigestAlgorithmIdentifier2();
  
  public MaskGenAlgorithm2() 
  { 
    algorithmIdentifier.oid = "1.2.840.113549.1.1.8"; // id-mgf1
    parametersNode = DigestInfo; // Parameters
    DigestInfo.parametersNode.SetConstructed(false);
    
    DigestInfo.algorithmIdentifier.oid = "1.3.14.3.2.26"; // SHA-1
  }
}
}
