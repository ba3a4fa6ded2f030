/*
 * Holds a list of attribute values inside one tagged element and converts it both ways. ReadAll
 * replaces the list with what it decodes, and WriteAll emits the items in list order under the
 * same tag. ToBytes runs WriteAll on a fresh builder to get the encoding. The tag defaults to 49,
 * the universal SET tag; callers pass a context tag such as [0] (160) or [1] (161) when the set is
 * implicitly tagged.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class AttributeGroup {
        public AttributeGroup() : this(49) {
        }

        private List<AttributeValue> values = new List<AttributeValue>();
        public int Tag = 49;

        #region Public constructors
        public AttributeGroup(int tag) {
            Tag = tag;
        }
        #endregion

        #region Public methods
        public void ReadAll(AsnParser parser) {
            // Clearing first makes a second ReadAll replace the earlier entries rather than append
            // to them.
            values.Clear();
            parser.BeginElement(Tag);
            while (parser.HasMoreChildren()) {
                    AttributeValue value = new AttributeValue();
                    value.ReadValue(parser);
                    values.Add(value);

            }

            parser.EndElement();
        }
        #endregion
        #region Public methods
        public void WriteAll(AsnBuilder builder) {
            builder.BeginElement(Tag);
            for (int index = 0; (index < values.Count); index++) {
                    AttributeValue value = values[index];
                    value.WriteValue(builder);

            }

            builder.EndElement();
        }
        #endregion
        #region Public methods
        public byte[] ToBytes() {
            AsnBuilder builder = new AsnBuilder();
            this.WriteAll(builder);
            return builder.GetEncoded();

        }
        #endregion
    }
}
