/*
 * Wraps an EdDSA algorithm id that must be 3, 4, 5 or 6. Construction throws CodecException 280
 * for any other id, so an instance holds only one of those four ids.
 */
namespace CloudStorage2
{
    internal sealed class EdDsaAlgorithm
    {
        private int algorithmId;

        public EdDsaAlgorithm(int id)
        {
            bool invalid = !(id == 3 || id == 4 || id == 5 || id == 6);
            if (invalid)
            {
                throw new CodecException(280, "Invalid EdDSA algorithm.");
            }
            this.algorithmId = id;
        }

        public int GetAlgorithmId()
        {
            return this.algorithmId;
        }

        public int AlgorithmId() { return GetAlgorithmId(); }
    }
}
