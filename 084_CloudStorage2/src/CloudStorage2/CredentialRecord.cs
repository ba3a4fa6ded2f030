/*
 * Holds one parsed credential entry: realm, name components, timing values, key type and data
 * bytes.
 */
namespace CloudStorage2 {
    internal sealed class CredentialRecord {
        public int Version;
        public int ComponentCount;
        public int Number;
        public int Timestamp;
        public int Lifetime;
        public int Expiry;
        public int KeyType;
        public TextBuilder3 Realm = new TextBuilder3();
        public StringList ComponentList = new StringList();
        public ByteBuffer4 Data = new ByteBuffer4();
        public CredentialRecord() {
            Version = 0;
            ComponentCount = 0;
            Number = 0;
            this.Timestamp = 0;
            Lifetime = 0;
            this.Expiry = 0;
            KeyType = 0;
        }
        /// <summary>
        /// The first int32 is a length for the rest of the record. After the fixed fields, an
        /// Expiry is read only when at least 4 bytes of that length remain. Example: length 40 with
        /// 36 bytes consumed since start reads Expiry; with 38 consumed it does not.
        /// </summary>
        public void ReadFrom(int fileVersion, PacketBuffer buffer) {
            Version = buffer.ReadInt32();
            int start = buffer.GetPosition();
            ComponentCount = buffer.ReadInt16();
            // Realm, each name component and the data are each preceded by a 16-bit length.
            Realm.SetToBytes(buffer.ReadBytes(buffer.ReadInt16()));
            int dataLength;
            for (int i = 0; i < ComponentCount; i++) {
                ComponentList.Append(StringUtil.FromUtf8(buffer.ReadBytes(buffer.ReadInt16())));
            }
            // Number is present only when the version argument differs from 1.
            if (!(fileVersion == 1)) Number = buffer.ReadInt32();
            this.Timestamp = buffer.ReadInt32();
            Lifetime = buffer.ReadByte();
            KeyType = buffer.ReadInt16();
            dataLength = buffer.ReadInt16();
            Data.AppendBytes(buffer.ReadBytes(dataLength), dataLength);
            if (!(Version - buffer.GetPosition() + start < 4)) {
                this.Expiry = buffer.ReadInt32();
            }
        }
    }
}
