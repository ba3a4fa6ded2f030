/*
 * Encodes and decodes one attribute: a SEQUENCE of an OID and a SET of values. Each value is kept
 * as its complete encoded element bytes, so WriteValue can copy it back unchanged with WriteRaw
 * without knowing its type.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class AttributeValue {
        public string Value = "";
        public List<byte[]> Items = new List<byte[]>();

        #region Public methods
        public void ReadValue(AsnParser parser) {
            parser.BeginSequence();
            Value = parser.ReadOid();
            parser.BeginSet();
            // Items is never cleared here, so calling ReadValue twice on one instance collects the
            // values from both reads.
            while (parser.HasMoreChildren()) {
                    byte[] item = parser.ReadElementBytes();
                    Items.Add(item);

            }

            parser.EndSet();
            parser.EndSequence();
        }
        #endregion
        #region Public methods
        public void WriteValue(AsnBuilder builder) {
            builder.BeginSequence();
            builder.WriteOid(Value);
            builder.BeginSet();
            for (int index = 0; (index < Items.Count); index++) {
                    byte[] item = Items[index];
                    builder.WriteRaw(item);

            }

            builder.EndSet();
            builder.EndSequence();
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Only the OID is returned; the values are not part of the text.
        /// </summary>
        public override string ToString() {
            return (Value);
        }
        #endregion
    }
}
