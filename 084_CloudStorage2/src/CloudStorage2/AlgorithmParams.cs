/*
 * Decodes a SEQUENCE of three optional integers, each recognized by its tag. A universal INTEGER
 * (2) fills Algorithm, a context [0] primitive (128) fills Code and a [1] primitive (129) fills
 * Flags. The fields are only matched in that order, and any absent field keeps its default of 0.
 */
namespace CloudStorage2 {

    internal sealed class AlgorithmParams {
        public int Algorithm = 0;
        public int Code = 0;
        public int Flags = 0;

        #region Public methods
        public void Read(AsnParser parser) {
            parser.BeginSequence();
            if ((parser.HasMoreChildren() && (parser.PeekTag() == 2))) {
                    Algorithm = parser.ReadInt32();

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 128))) {
                    Code = parser.ReadInt32();

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 129))) {
                    this.Flags = parser.ReadInt32();

            }

            parser.EndSequence();
        }
        #endregion
    }
}
