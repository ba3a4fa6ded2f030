/*
 * Decodes a SEQUENCE holding an algorithm identifier and then a content value, storing them in
 * Algorithm and Digest in that order.
 */
namespace CloudStorage2 {
    internal sealed class ContentData
    {
        public void Decode(AsnReader reader)
        {
            reader.BeginSequence();
            Algorithm.ReadAlgorithmIdentifier(reader);
            Digest = reader.ReadContentBytes();
            reader.EndSequence();
        }

        public AlgorithmIdentifier4 Algorithm = new AlgorithmIdentifier4();
        public byte[] Digest = new byte[0];
    }
}
