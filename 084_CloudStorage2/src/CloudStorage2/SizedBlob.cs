/*
 * Decodes a SEQUENCE of one element of any type, whose content goes to Data, followed by a
 * required integer stored in Count.
 */
namespace CloudStorage2 {

    internal sealed class SizedBlob {
        public byte[] Data = new byte[0];
        public int Count = 0;

        internal static char[] Delimiters;

        #region Public methods
        public void ReadFields(AsnParser parser) {
            parser.BeginSequence();
            Data = parser.ReadAnyContent();
            Count = parser.ReadInt32();
            parser.EndSequence();
        }
        #endregion
    }
}
